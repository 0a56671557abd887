/*
 * Extends IWidget with resize state flags, a width and height, a selection flag, and one Boolean
 * query for each of eight anchor positions. It also adds a point hit test for the middle-left
 * anchor only.
 */
using System;
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public interface IResizableWidget : IWidget, ICloneable
    {
        bool IsResizing { get; set; }
        bool IsPreparingForResize { get; set; }
        int Height{ get; set; }
        int Width{ get; set; }
        Boolean IsTopCenterResize();
        Boolean IsTopLeftResize();
        Boolean IsTopRightResize();
        Boolean IsMiddleLeftResize();
        Boolean IsMiddleRightResize();
        Boolean IsBottomLeftResize();
        Boolean IsBottomCenterResize();
        Boolean IsBottomRightResize();
        Boolean IsSelected { get; set; }
        Boolean IsPointInMiddleLeftResizeAnchor(Point p);
    }
}
