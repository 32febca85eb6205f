/*
 * Turns WPF geometries into Telerik fixed-document geometries for the chart export.
 * ConvertGeometry keeps a square-cornered, untransformed rectangle as a rectangle. Any other
 * geometry is turned into figures, and AddSegment copies each segment with the geometry's
 * transform applied to every point. A segment kind that AddSegment does not match adds nothing.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.Graphics;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Converts WPF geometries into PDF geometries.
  /// </summary>
  internal static class PdfGeometryHelper
  {
    /// <summary>
    /// A plain rectangle stays a rectangle; any other geometry (line, ellipse, path, group) becomes a
    /// path of lines and Bezier curves with its transform applied. Arcs are flattened to lines.
    /// Returns null for a null geometry.
    /// </summary>
    internal static GeometryBase ConvertGeometry(Geometry geometry)
    {
      // Returning null lets callers such as SaveClip treat a missing clip as no change.
      if (geometry == null)
        return null;

      System.Windows.Media.RectangleGeometry rectangle = geometry as System.Windows.Media.RectangleGeometry;
      // Rounded corners or a non-identity transform send the rectangle down the path route, since
      // the PDF rectangle holds only the Rect; for example, RadiusX = 4 becomes a path.
      if (rectangle != null && rectangle.RadiusX == 0 && rectangle.RadiusY == 0 && (rectangle.Transform == null || rectangle.Transform.Value.IsIdentity))
        return new Telerik.Windows.Documents.Fixed.Model.Graphics.RectangleGeometry(rectangle.Rect);

      // Turns any geometry kind, such as an ellipse, line or group, into figures and segments,
      // with the transform carried on source.Transform.
      System.Windows.Media.PathGeometry source = System.Windows.Media.PathGeometry.CreateFromGeometry(geometry);
      // AddSegment has no branch for arcs, so when any figure holds one the whole geometry is
      // flattened into line pieces that it can copy.
      if (source.Figures.Any(f => f.Segments.Any(s => s is ArcSegment)))
        source = geometry.GetFlattenedPathGeometry();
      // The PDF path is given no transform, so the matrix is applied to each point below; no
      // transform means identity.
      Matrix matrix = source.Transform == null ? Matrix.Identity : source.Transform.Value;

      Telerik.Windows.Documents.Fixed.Model.Graphics.PathGeometry result = new Telerik.Windows.Documents.Fixed.Model.Graphics.PathGeometry();
      foreach (System.Windows.Media.PathFigure figure in source.Figures)
      {
        Telerik.Windows.Documents.Fixed.Model.Graphics.PathFigure target = new Telerik.Windows.Documents.Fixed.Model.Graphics.PathFigure();
        // The start point goes through the same matrix as the segment points, so the figure keeps
        // its shape.
        target.StartPoint = matrix.Transform(figure.StartPoint);
        // Carrying IsClosed over lets the PDF close the figure without an added line segment.
        target.IsClosed = figure.IsClosed;
        foreach (System.Windows.Media.PathSegment segment in figure.Segments)
          AddSegment(target, segment, matrix);
        result.Figures.Add(target);
      }

      return result;
    }

    /// <summary>
    /// Poly segments are split into one segment per line or curve.
    /// </summary>
    private static void AddSegment(Telerik.Windows.Documents.Fixed.Model.Graphics.PathFigure target, System.Windows.Media.PathSegment segment, Matrix m)
    {
      // Poly segments are read in whole groups, three points per cubic and two per quadratic, and
      // a trailing partial group is dropped; for example, 7 PolyBezier points give curves from
      // indices 0–2 and 3–5, and point 6 is ignored.
      if (segment is System.Windows.Media.LineSegment line)
        target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.LineSegment { Point = m.Transform(line.Point) });
      else if (segment is PolyLineSegment polyLine)
        foreach (Point p in polyLine.Points)
          target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.LineSegment { Point = m.Transform(p) });
      else if (segment is System.Windows.Media.BezierSegment bezier)
        target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.BezierSegment { Point1 = m.Transform(bezier.Point1), Point2 = m.Transform(bezier.Point2), Point3 = m.Transform(bezier.Point3) });
      else if (segment is PolyBezierSegment polyBezier)
        for (int i = 0; i + 2 < polyBezier.Points.Count; i += 3)
          target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.BezierSegment { Point1 = m.Transform(polyBezier.Points[i]), Point2 = m.Transform(polyBezier.Points[i + 1]), Point3 = m.Transform(polyBezier.Points[i + 2]) });
      else if (segment is System.Windows.Media.QuadraticBezierSegment quadratic)
        target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.QuadraticBezierSegment { Point1 = m.Transform(quadratic.Point1), Point2 = m.Transform(quadratic.Point2) });
      else if (segment is PolyQuadraticBezierSegment polyQuadratic)
        for (int i = 0; i + 1 < polyQuadratic.Points.Count; i += 2)
          target.Segments.Add(new Telerik.Windows.Documents.Fixed.Model.Graphics.QuadraticBezierSegment { Point1 = m.Transform(polyQuadratic.Points[i]), Point2 = m.Transform(polyQuadratic.Points[i + 1]) });
    }
  }
}
