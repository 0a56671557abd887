// Stand-in for the Lassalle.Flow (AddFlow for .NET, not served) enums. The parts name the same styles
// differently; every name any part uses is here, and names that mean the same share a value.
namespace Lassalle.Flow
{
    /// <summary>The outline a node is drawn with.</summary>
    public enum ShapeStyle
    {
        Rectangle = 0,
        Box = 0,
        RoundedRectangle = 1,
        RoundedBox = 1,
        RoundSquare = 1,
        Ellipse = 2,
        Circle = 3,
        Card = 4,
        Database = 5,
        Hexagon2 = 6,
        Trapezoid = 7,
        Trapezoid3 = 8,
        Parallelogram = 9,
        RightArrow = 10,
        UpThickArrow = 11,
    }

    /// <summary>A node's shadow; every name the parts use means no shadow.</summary>
    public enum ShadowStyle
    {
        None = 0,
        NoShadow = 0,
        Off = 0,
    }

    /// <summary>The path a link takes between its nodes.</summary>
    public enum LineStyle
    {
        Straight = 0,
        Point2Point = 0,
        LStraight = 0,
        NoneOppFlip = 0,
        Dot = 1,
        Orthogonal = 2,
        DoubleOrtho = 3,
        Spline = 4,
        cfsQuad = 4,
    }

    /// <summary>The head drawn at a link's destination.</summary>
    public enum ArrowStyle
    {
        None = 0,
        ArrowNone = 0,
        ASClear = 0,
        Arrow = 1,
        ASDefault = 1,
        cfsNotFilled = 1,
        Triangle = 2,
        Closed = 2,
        ArrowFilled = 2,
        Solid = 2,
        cfsFilled = 2,
        Big = 3,
    }

    /// <summary>The opening angle of an arrow head; the value is the angle in degrees.</summary>
    public enum ArrowAngle
    {
        ANormal = 30,
        Angle30 = 30,
        cfa30 = 30,
        Height_2_3 = 37,
        Angular = 45,
        Deg60 = 60,
        An90 = 90,
    }
}
