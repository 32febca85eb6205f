/*
 * Draws WPF Rectangle elements. A one-unit-wide or one-unit-tall rectangle with no stroke becomes
 * a one-unit line in its fill brush; any other rectangle goes through DrawRectangle. DrawRectangle
 * is static so other code can draw a filled and stroked box of a given size without having a
 * Rectangle.
 */
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Rectangle renderer.
  /// </summary>
  internal class RectangleRenderer : UIElementRendererBase
  {
    internal override bool Render(UIElement element, PdfRenderContext context)
    {
      System.Windows.Shapes.Rectangle r = element as System.Windows.Shapes.Rectangle;
      // Returning false lets the next renderer in the list try the element.
      if (r == null)
        return false;

      // A stroke counts only when there is both a brush and a nonzero thickness.
      bool hasStroke = r.Stroke != null && r.StrokeThickness != 0;
      bool isSmallRectangle = r.ActualWidth == 1 || r.ActualHeight == 1;
      if (isSmallRectangle && !hasStroke)
      {
        Point start, end;
        // With width 1 the line runs vertically at x 0.5 over the full height; otherwise, with
        // height 1 and width 10, it runs from (0.5, 0.5) to (10.5, 0.5).
        if (r.ActualWidth == 1)
        {
          start = new Point(0.5, 0);
          end = new Point(0.5, r.ActualHeight);
        }
        else
        {
          start = new Point(0.5, 0.5);
          end = new Point(0.5 + r.ActualWidth, 0.5);
        }

        LineRenderer.DrawLine(context, start.X, start.Y, end.X, end.Y, 1, r.Fill, null);
      }
      else
      {
        DrawRectangle(context, r.Fill, r.Stroke, r.StrokeThickness, r.ActualWidth, r.ActualHeight);
      }

      return true;
    }

    internal static void DrawRectangle(PdfRenderContext context, Brush fill, Brush stroke, double strokeThickness, double actualWidth, double actualHeight)
    {
      using (context.drawingSurface.SaveGraphicProperties())
      {
        SetFill(context, fill, actualWidth, actualHeight);
        SetStroke(context, strokeThickness, stroke, actualWidth, actualHeight);

        // Nothing is drawn when SetFill and SetStroke left neither fill nor stroke on the editor.
        if (context.drawingSurface.GraphicProperties.IsFilled || context.drawingSurface.GraphicProperties.IsStroked)
        {
          // The box is inset by half the stroke so the centred stroke stays within the element's
          // bounds: width 100 and thickness 4 give Rect(2, 2, 96, height - 4).
          double thickness = context.drawingSurface.GraphicProperties.IsStroked ? strokeThickness : 0;
          context.drawingSurface.DrawRectangle(new Rect(thickness / 2, thickness / 2, actualWidth - thickness, actualHeight - thickness));
        }
      }
    }
  }
}
