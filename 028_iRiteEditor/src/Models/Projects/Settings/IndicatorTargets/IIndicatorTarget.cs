/*
 * Describes a build target: its name, numeric target, compiler path and extra switches.
 */
namespace iRiteEditor.Models.Projects.Settings.IndicatorTargets
{
    public interface IIndicatorTarget
    {
        string Name { get; }

        int Target { get; }

        string CompilerPath { get; }

        string AdditionalSwitches { get; }
    }
}
