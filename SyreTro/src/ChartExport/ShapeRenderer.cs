/*
 * Draws any WPF Shape by reading its defining geometry through reflection, converting it to a PDF
 * geometry and drawing it as a path. Fill and stroke come from the shape and are scoped to this
 * one draw. When conversion yields null the method returns false, so later renderers can still
 * handle the element.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Graphics;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Shape renderer.
  /// </summary>
  internal class ShapeRenderer : UIElementRendererBase
  {
    internal override bool Render(UIElement element, PdfRenderContext context)
    {
      System.Windows.Shapes.Shape shape = element as System.Windows.Shapes.Shape;
      if (shape == null)
        return false;

      Type type = shape.GetType();
      // DefiningGeometry is a protected member of Shape, so non-public binding flags are needed to
      // reach it.
      PropertyInfo prop = type.GetProperty("DefiningGeometry", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      System.Windows.Media.Geometry definingGeometry = (System.Windows.Media.Geometry)prop.GetValue(shape, null);

      GeometryBase geometryBase = PdfGeometryHelper.ConvertGeometry(definingGeometry);
      if (geometryBase == null)
        return false;

      using (context.drawingSurface.SaveGraphicProperties())
      {
        SetFill(context, shape.Fill, shape.ActualWidth, shape.ActualHeight);
        SetStroke(context, shape.StrokeThickness, shape.Stroke, shape.ActualWidth, shape.ActualHeight);

        // The path is drawn only when a fill or a stroke was actually applied to the editor.
        if (context.drawingSurface.GraphicProperties.IsFilled || context.drawingSurface.GraphicProperties.IsStroked)
        {
          context.drawingSurface.DrawPath(geometryBase);
        }
      }

      return true;
    }
  }
}
