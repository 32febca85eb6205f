// Stand-in for Telerik.Windows.Documents.Fixed (the PDF document model), not served by our NuGet:
// a plain stand-in (no rendering, nothing is written to a page, clipping is not applied). The
// editor keeps its position and graphic/text properties; Save* scopes restore them when disposed.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.Graphics;
using Telerik.Windows.Documents.Fixed.Model.Resources;

namespace Telerik.Windows.Documents.Fixed.Model
{
    /// <summary>
    /// Only the size is kept; Telerik's page also has a Content collection that the editor's Draw
    /// calls fill, so nothing drawn here can be read back from the page.
    /// </summary>
    public class RadFixedPage
    {
        public Size Size { get; set; }
    }

    public class RadFixedDocument
    {
        public RadFixedPageCollection Pages { get; } = new RadFixedPageCollection();
    }

    public class RadFixedPageCollection : List<RadFixedPage>
    {
        public RadFixedPage AddPage()
        {
            var page = new RadFixedPage();
            Add(page);
            return page;
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    /// <summary>
    /// Plain stand-in: a PDF writer is not rebuilt, so Export writes nothing to the stream.
    /// </summary>
    public class PdfFormatProvider
    {
        public void Export(Telerik.Windows.Documents.Fixed.Model.RadFixedDocument document, System.IO.Stream output)
        {
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Resources
{
    public abstract class ColorBase { }

    public class RgbColor : ColorBase
    {
        public RgbColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Graphics
{
    public abstract class GeometryBase { }

    public class RectangleGeometry : GeometryBase
    {
        public RectangleGeometry(Rect rect) { Rect = rect; }
        public Rect Rect { get; set; }
    }

    public class PathGeometry : GeometryBase
    {
        public List<PathFigure> Figures { get; } = new List<PathFigure>();
    }

    public class PathFigure
    {
        public Point StartPoint { get; set; }
        public bool IsClosed { get; set; }
        public List<PathSegment> Segments { get; } = new List<PathSegment>();
    }

    public abstract class PathSegment { }

    public class LineSegment : PathSegment
    {
        public Point Point { get; set; }
    }

    public class QuadraticBezierSegment : PathSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
    }

    public class BezierSegment : PathSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
        public Point Point3 { get; set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing
{
    /// <summary>Where the next drawing goes: a transform from element to page coordinates.</summary>
    public class MatrixPosition
    {
        public MatrixPosition() : this(Matrix.Identity) { }
        public MatrixPosition(Matrix matrix) { Matrix = matrix; }
        public Matrix Matrix { get; set; }
    }

    public class GraphicProperties
    {
        public bool IsFilled { get; set; } = true;
        public bool IsStroked { get; set; } = true;
        public ColorBase FillColor { get; set; }
        public ColorBase StrokeColor { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public IEnumerable<double> StrokeDashArray { get; set; }

        internal GraphicProperties Clone() => (GraphicProperties)MemberwiseClone();
    }

    public class TextProperties
    {
        public double FontSize { get; set; } = 10;

        internal TextProperties Clone() => (TextProperties)MemberwiseClone();
    }

    public class FixedContentEditor
    {
        public FixedContentEditor(RadFixedPage page)
        {
            Page = page;
        }

        public RadFixedPage Page { get; }
        public MatrixPosition Position { get; set; } = new MatrixPosition();
        public GraphicProperties GraphicProperties { get; private set; } = new GraphicProperties();
        public TextProperties TextProperties { get; private set; } = new TextProperties();

        /// <summary>Restores the graphic properties when disposed.</summary>
        public IDisposable SaveGraphicProperties()
        {
            GraphicProperties saved = GraphicProperties.Clone();
            return new Scope(() => GraphicProperties = saved);
        }

        /// <summary>Restores the graphic and the text properties when disposed.</summary>
        public IDisposable SaveProperties()
        {
            GraphicProperties graphic = GraphicProperties.Clone();
            TextProperties text = TextProperties.Clone();
            return new Scope(() => { GraphicProperties = graphic; TextProperties = text; });
        }

        /// <summary>Clips later drawing to the rectangle until disposed.</summary>
        public IDisposable PushClipping(Rect clip) => new Scope(null);

        /// <summary>Clips later drawing to the geometry until disposed.</summary>
        public IDisposable PushClipping(GeometryBase clip) => new Scope(null);

        public void DrawLine(Point point1, Point point2) { }

        public void DrawRectangle(Rect rectangle) { }

        public void DrawPath(GeometryBase geometry) { }

        public void DrawText(string text) { }

        private sealed class Scope : IDisposable
        {
            private Action restore;

            public Scope(Action restore) { this.restore = restore; }

            public void Dispose()
            {
                restore?.Invoke();
                restore = null;
            }
        }
    }
}
