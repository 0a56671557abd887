/*
 * Selectable widget contract adding read-only resizing and resize-preparation flags.
 */
namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public interface IResizableWidget : ISelectableWidget
    {
        bool IsResizing { get; }
        bool IsPreparingForResize { get; }
    }
}
