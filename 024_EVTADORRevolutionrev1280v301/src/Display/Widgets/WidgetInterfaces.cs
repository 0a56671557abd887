/*
 * Declares the contracts for designer widgets: their kind, the delegate signatures for mouse,
 * drag, hover and property-change events, and a chain of interfaces in which IResizableWidget
 * extends ISelectableWidget, which extends IWidget. IWidget combines drawing, event handling,
 * placement and print data, and inherits ICloneable. Separate interfaces add an alias and
 * data-source bindings, and a widget can implement them independently.
 */
using System.Collections.Generic;
using System;
using System.Drawing;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Display.Widgets {
    /// <summary>
    /// Each widget reports one of these kinds through IWidget.Type.
    /// </summary>
    public enum WidgetType {
        ScaleWidget,
        BitmapWidget,
        BargraphWidget,
        LabelWidget,
        NumericWidget,
        SymbolWidget,
        ImageWidget
    }

    /// <summary>
    /// All except the property-change handler carry WidgetEventArgs; the property-change handler
    /// takes plain EventArgs.
    /// </summary>
    public delegate void DragHandler(object sender, WidgetEventArgs e);
    public delegate void HoverHandler(object sender, WidgetEventArgs e);
    public delegate void PropertyChangedHandler(object sender, EventArgs e);
    public delegate void MouseDownHandler(object sender, WidgetEventArgs e);
    public delegate void MouseUpHandler(object sender, WidgetEventArgs e);

    /// <summary>
    /// Its handler methods have the same signatures as the delegates above, so they can be
    /// subscribed to events of those delegate types.
    /// </summary>
    public interface IWidget: ICloneable  {
        event PropertyChangedHandler OnPropertyChanged;
        void Draw(Graphics graphics);

        /// <summary>
        /// Selection is handled differently on the Designer.  
        /// The behavior used to only be only know to the Container and Canvas.  
        /// Now the widgets also talk with each other localizing the logic for when an widget is selected
        /// Within each widgets event handlers.
        /// </summary>
        void WidgetMouseDown(object sender, WidgetEventArgs e);
        void WidgetMouseUp(object sender, WidgetEventArgs e);
        void WidgetDragged(object sender, WidgetEventArgs e);
        void WidgetHovered(object sender, WidgetEventArgs e);
        void WidgetPropertyChanged(object sender, EventArgs e);

        WidgetType Type { get;}
        int Index { get; }

        int Left { get; set; }
        int Top { get; set; }
        /// <summary>
        /// Screen, Right, Bottom and Position are read-only; of the placement values, only Left and
        /// Top can be set.
        /// </summary>
        int Screen { get;  }
        int Right { get; }
        int Bottom { get; }

        Point Position { get;  }
        void RevertToPreviousPosition();

        Rectangle DrawBounds { get; }
        /// <summary>
        /// Drawing and collision testing use two separate rectangles.
        /// </summary>
        Rectangle CollisionBounds { get; } 
        String GetPrintData(IPrintController pc);
        bool Moving { get; }

        string Data { get; }
    }

    /// <summary>
    /// Adds selection drawing and a settable selected state to the base widget contract.
    /// </summary>
    public interface ISelectableWidget : IWidget {
        void DrawSelection(Graphics graphics);
        bool Selected { get; set; }
    }

    public interface IResizableWidget : ISelectableWidget {
        bool IsResizing  { get; }
        bool IsPreparingForResize { get; }
    }

    public interface IAlias {
        string Alias { get; set; }
    }

    /// <summary>
    /// The three lookups map integers to names, alongside integer properties for the chosen source,
    /// field and subfield.
    /// </summary>
    public interface IDataBinding {
        void DataSourceChanged();

        Dictionary<int, string> DataSources { get; }
        Dictionary<int, string> DataFields { get; }
        Dictionary<int, string> DataSubFields { get; }

        int DataSource { get; set; }
        int DataField { get; set; }
        int DataSubField { get; set; }
    }

    public interface IDataFieldBinding {
        void DataFieldChanged();
    }
}
