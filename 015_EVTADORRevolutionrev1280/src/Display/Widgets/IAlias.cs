/*
 * Contract for an object carrying a readable and writable Alias.
 */
namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public interface IAlias
    {
        string Alias { get; set; }
    }
}
