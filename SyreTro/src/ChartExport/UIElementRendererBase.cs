using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Graphics;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Base of the element renderers, with the helpers that move, clip and colour the drawing surface.
  /// </summary>
  internal abstract class UIElementRendererBase
  {
    /// <summary>
    /// Draws the element and returns true when this renderer handles it.
    /// </summary>
    internal abstract bool Render(UIElement element, PdfRenderContext context);

    /// <summary>
    /// Moves the position into the element's own coordinates: its render/layout transform, then its
    /// offset in the parent. Disposing puts the previous position back. A null element moves nothing.
    /// </summary>
    internal static IDisposable SaveMatrixPosition(FixedContentEditor drawingSurface, FrameworkElement element)
    {
      MatrixPosition saved = drawingSurface.Position;
      if (element == null)
        return new CompositeDisposableObject();

      Transform transform = VisualTreeHelper.GetTransform(element);
      Matrix local = transform == null ? Matrix.Identity : transform.Value;
      Vector offset = VisualTreeHelper.GetOffset(element);
      local.Translate(offset.X, offset.Y);

      drawingSurface.Position = new MatrixPosition(Matrix.Multiply(local, saved.Matrix));
      return new RestoreScope(() => drawingSurface.Position = saved);
    }

    /// <summary>
    /// Clips to the element's clip (its Clip and layout clip) until disposed; no clip, no change.
    /// </summary>
    internal static IDisposable SaveClip(FixedContentEditor drawingSurface, UIElement element)
    {
      GeometryBase clip = PdfGeometryHelper.ConvertGeometry(VisualTreeHelper.GetClip(element));
      if (clip == null)
        return new CompositeDisposableObject();
      return drawingSurface.PushClipping(clip);
    }

    /// <summary>
    /// Sets the opacity that fill and stroke colours are drawn with until disposed.
    /// </summary>
    internal static IDisposable SaveOpacity(PdfRenderContext context, double opacity)
    {
      double saved = context.opacity;
      context.opacity = opacity;
      return new RestoreScope(() => context.opacity = saved);
    }

    /// <summary>
    /// Fills with the brush colour; no brush, or a brush without a colour, leaves the surface unfilled.
    /// </summary>
    internal static void SetFill(PdfRenderContext context, Brush fill, double width, double height)
    {
      ColorBase color = ToColor(context, fill);
      context.drawingSurface.GraphicProperties.IsFilled = color != null;
      if (color != null)
        context.drawingSurface.GraphicProperties.FillColor = color;
    }

    /// <summary>
    /// Strokes with the brush colour and thickness; no brush or a zero thickness leaves it unstroked.
    /// </summary>
    internal static void SetStroke(PdfRenderContext context, double thickness, Brush stroke, double width, double height)
    {
      ColorBase color = ToColor(context, stroke);
      context.drawingSurface.GraphicProperties.IsStroked = color != null && thickness > 0;
      if (context.drawingSurface.GraphicProperties.IsStroked)
      {
        context.drawingSurface.GraphicProperties.StrokeColor = color;
        context.drawingSurface.GraphicProperties.StrokeThickness = thickness;
      }
    }

    /// <summary>
    /// A solid brush gives its colour, a gradient its first stop's colour, anything else none. The
    /// alpha takes in the brush opacity and the inherited opacity.
    /// </summary>
    private static ColorBase ToColor(PdfRenderContext context, Brush brush)
    {
      Color color;
      if (brush is SolidColorBrush solid)
        color = solid.Color;
      else if (brush is GradientBrush gradient && gradient.GradientStops.Count > 0)
        color = gradient.GradientStops.OrderBy(s => s.Offset).First().Color;
      else
        return null;

      byte alpha = (byte)Math.Round(color.A * brush.Opacity * context.opacity);
      return new RgbColor(alpha, color.R, color.G, color.B);
    }

    private sealed class RestoreScope : IDisposable
    {
      private Action restore;

      internal RestoreScope(Action restore)
      {
        this.restore = restore;
      }

      public void Dispose()
      {
        this.restore?.Invoke();
        this.restore = null;
      }
    }
  }
}
