/*
 * Declares the widget contract for a drawing surface: delegates for mouse down, up, drag, hover
 * and property change, the list of widget kinds, and IWidget. That interface combines drawing onto
 * a System.Drawing Graphics, those handlers, a property-changed event, position, bounds, print
 * text and cloning through ICloneable.
 */
using System;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    /// <summary>
    /// The four mouse delegates share one signature carrying WidgetEventArgs, while
    /// PropertyChangedHandler takes plain EventArgs.
    /// </summary>
    public delegate void MouseDownHandler(object sender, WidgetEventArgs e);
    public delegate void MouseUpHandler(object sender, WidgetEventArgs e);
    public delegate void DragHandler(object sender, WidgetEventArgs e);
    public delegate void HoverHandler(object sender, WidgetEventArgs e);
    public delegate void PropertyChangedHandler(object sender, EventArgs e);

    /// <summary>
    /// Numbered by declaration order from ScaleWidget at 0 to ImageWidget at 6, so inserting or
    /// reordering members changes their numbers.
    /// </summary>
    public enum WidgetType
    {
        ScaleWidget,
        BitmapWidget,
        BargraphWidget,
        LabelWidget,
        NumericWidget,
        SymbolWidget,
        ImageWidget
    }

    public interface IWidget : ICloneable
    {
        #region Events

        event PropertyChangedHandler OnPropertyChanged;

        #endregion

        #region Events Handlers

        void Draw(Graphics graphics);
        void WidgetMouseDown(object sender, WidgetEventArgs e);
        void WidgetMouseUp(object sender, WidgetEventArgs e);
        void WidgetDragged(object sender, WidgetEventArgs e);
        void WidgetHovered(object sender, WidgetEventArgs e);
        void WidgetPropertyChanged(object sender, EventArgs e);
        string GetPrintData(IPrintController pc);
        #endregion

        #region Properties

        WidgetType Type { get; }
        int Index { get; }
        int Left { get; set; }
        int Top { get; set; }
        int Screen { get; }
        int Right { get; }
        int Bottom { get; }
        Point Position { get; }

        void RevertToPreviousPosition();
        Rectangle DrawBounds { get; }
        Rectangle CollisionBounds { get; }

        bool Moving { get; }
        #endregion


        string Data { get; }
    }
}
