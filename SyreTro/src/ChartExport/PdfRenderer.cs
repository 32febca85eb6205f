/*
 * Draws a WPF element onto a PDF page by offering it to registered renderers in the order they
 * were added, stopping at the first one that reports it handled the element. Before dispatch, the
 * editor's matrix position, clip and opacity for that element are saved into one composite
 * disposable, which is disposed once the renderers have run. Every renderer receives the same
 * context, and the context carries a reference back to this renderer.
 */
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// Helps to render chart to a Pdf page.
  /// </summary>
  internal class PdfRenderer
  {
    /// <summary>
    /// Order matters because the first renderer returning true wins: a Rectangle is also a Shape,
    /// so RectangleRenderer must be added before ShapeRenderer to be used.
    /// </summary>
    private readonly List<UIElementRendererBase> renderers = new List<UIElementRendererBase>();

    internal void AddRenderer(UIElementRendererBase renderer)
    {
      this.renderers.Add(renderer);
    }

    internal void Render(UIElement element, FixedContentEditor drawingSurface)
    {
      // A top-level call always gets a fresh context with opacity 1.0.
      PdfRenderContext context = new PdfRenderContext(drawingSurface, this);
      Render(element, context);
    }

    internal void Render(UIElement element, PdfRenderContext context)
    {
      // Null, hidden or collapsed elements and fully transparent ones are skipped before any state
      // is saved or any renderer runs.
      if (element == null || element.Visibility != Visibility.Visible || element.Opacity == 0)
        return;

      CompositeDisposableObject composite = new CompositeDisposableObject();

      FrameworkElement fe = element as FrameworkElement;
      composite.Add(UIElementRendererBase.SaveMatrixPosition(context.drawingSurface, fe));
      composite.Add(UIElementRendererBase.SaveClip(context.drawingSurface, element));
      // Opacity multiplies down the tree, for example a context value of 0.5 and an element
      // opacity of 0.4 give 0.2.
      composite.Add(UIElementRendererBase.SaveOpacity(context, context.opacity * element.Opacity));

      // Disposing the composite after the loop puts back the saved matrix, clip and opacity, even
      // if no renderer handled the element.
      using (composite)
      {
        foreach (UIElementRendererBase renderer in this.renderers)
        {
          // If every renderer returns false, the element draws nothing.
          bool result = renderer.Render(element, context);
          if (result == true)
            break;
        }
      }
    }
  }
}
