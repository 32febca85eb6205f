using System.Windows;
using System.Windows.Media;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Renderer of last resort: claims any element and renders each of its visual children through
  /// the facade, so the elements inside panels and controls reach their own renderers.
  /// </summary>
  internal class ChildrenRenderer : UIElementRendererBase
  {
    internal override bool Render(UIElement element, PdfRenderContext context)
    {
      int count = VisualTreeHelper.GetChildrenCount(element);
      for (int i = 0; i < count; i++)
      {
        // A child that is not a UIElement arrives as null and draws nothing.
        context.facade.Render(VisualTreeHelper.GetChild(element, i) as UIElement, context);
      }

      return true;
    }
  }
}
