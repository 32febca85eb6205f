/*
 * Holds the state shared while one element tree is drawn to a PDF page: the editor that receives
 * drawing calls, the dispatching renderer, and an opacity value.
 */
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  internal class PdfRenderContext
  {
    internal FixedContentEditor drawingSurface;
    internal PdfRenderer facade;
    internal double opacity;

    internal PdfRenderContext(FixedContentEditor drawingSurface, PdfRenderer facade)
    {
      this.drawingSurface = drawingSurface;
      this.facade = facade;
      // Starts fully opaque; PdfRenderer.Render passes this value times each element's Opacity to
      // SaveOpacity.
      this.opacity = 1.0;
    }
  }
}
