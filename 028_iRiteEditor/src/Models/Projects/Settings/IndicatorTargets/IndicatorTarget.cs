using System.IO;

namespace iRiteEditor.Models.Projects.Settings.IndicatorTargets
{
    /// <summary>
    /// The compiler of one indicator model: &lt;program folder&gt;\&lt;model&gt;Compiler\compile.exe (the
    /// layout the iRite preprocessor also expects) and the switches that model's programs are
    /// compiled with.
    /// </summary>
    public class IndicatorTarget : IIndicatorTarget
    {
        public IndicatorTarget(Indicator indicator)
        {
            Target = (int)indicator;
            switch (indicator)
            {
                case Indicator.Indicator920:
                    Name = "920";
                    AdditionalSwitches = "-V2.0";
                    break;
                case Indicator.Indicator820:
                    Name = "820";
                    AdditionalSwitches = "-V2.0 -x -E";
                    break;
                case Indicator.Indicator880:
                    Name = "880";
                    AdditionalSwitches = "-V5.0";
                    break;
                case Indicator.Indicator882D:
                    Name = "882D";
                    AdditionalSwitches = "-V5.0";
                    break;
                default:
                    Name = "1280";
                    AdditionalSwitches = "";
                    break;
            }
            CompilerPath = Path.Combine(CompilerRoot, Name + "Compiler", "compile.exe");
        }

        /// <summary>
        /// The folder the model compilers are in: the program's own.
        /// </summary>
        public static string CompilerRoot
        {
            get { return Path.GetDirectoryName(typeof(IndicatorTarget).Assembly.Location); }
        }

        public string Name { get; private set; }

        public int Target { get; private set; }

        public string CompilerPath { get; private set; }

        public string AdditionalSwitches { get; private set; }
    }
}
