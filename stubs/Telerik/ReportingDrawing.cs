// Stand-in for Telerik.Reporting.Drawing (not served by our NuGet): a plain stand-in (no rendering)
// for the units, sizes and styles the report designer code sets.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Pixel, Point, Inch, Cm }

    /// <summary>
    /// Only holds a number and its type, with no operators or conversion between types as in
    /// Telerik's Unit, so Inch(1) and Cm(2.54) stay different values.
    /// </summary>
    public struct Unit
    {
        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Pixel(double value) => new Unit(value, UnitType.Pixel);
        public static Unit Point(double value) => new Unit(value, UnitType.Point);
        public static Unit Inch(double value) => new Unit(value, UnitType.Inch);
        public static Unit Cm(double value) => new Unit(value, UnitType.Cm);
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            Width = width;
            Height = height;
        }
        public Unit Width { get; }
        public Unit Height { get; }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }
        public Unit X { get; }
        public Unit Y { get; }
    }

    public struct MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
        public Unit Left { get; }
        public Unit Right { get; }
        public Unit Top { get; }
        public Unit Bottom { get; }
    }

    public enum BorderType { None, Solid, Dashed }

    public enum HorizontalAlign { Left, Center, Right }

    public enum VerticalAlign { Top, Middle, Bottom }

    public class BorderStyle
    {
        /// <summary>
        /// Default is independent here: setting it leaves the four sides at None, while in Telerik
        /// it applies to every side not set on its own.
        /// </summary>
        public BorderType Default { get; set; }
        public BorderType Left { get; set; }
        public BorderType Right { get; set; }
        public BorderType Top { get; set; }
        public BorderType Bottom { get; set; }
    }

    public class Padding
    {
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    public class Font
    {
        public string Name { get; set; }
        public Unit Size { get; set; }
        public bool Bold { get; set; }
    }

    public class Style
    {
        public bool Visible { get; set; } = true;
        public System.Drawing.Color BackgroundColor { get; set; }
        public System.Drawing.Color LineColor { get; set; }
        public Unit LineWidth { get; set; }
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public Padding Padding { get; } = new Padding();
        public Font Font { get; } = new Font();
    }

    public interface ISelector { }

    /// <summary>Selects the report items of the given type (and types derived from it).</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type) { Type = type; }
        public Type Type { get; }
    }

    public class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();
        public Style Style { get; } = new Style();
    }
}
