using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.Editing;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Draws straight lines for the other renderers.
  /// </summary>
  internal static class LineRenderer
  {
    /// <summary>
    /// Draws a line from (x1, y1) to (x2, y2) in element coordinates with the stroke brush; nothing is
    /// drawn when the brush gives no stroke. A null dash array draws a solid line.
    /// </summary>
    internal static void DrawLine(PdfRenderContext context, double x1, double y1, double x2, double y2, double thickness, Brush stroke, DoubleCollection strokeDashArray)
    {
      using (context.drawingSurface.SaveGraphicProperties())
      {
        UIElementRendererBase.SetStroke(context, thickness, stroke, System.Math.Abs(x2 - x1), System.Math.Abs(y2 - y1));
        if (!context.drawingSurface.GraphicProperties.IsStroked)
          return;

        context.drawingSurface.GraphicProperties.StrokeDashArray = strokeDashArray;
        context.drawingSurface.DrawLine(new Point(x1, y1), new Point(x2, y2));
      }
    }
  }
}
