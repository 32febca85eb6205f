/*
 * Draws a TextBlock's text using its foreground brush and font size. A TextBlock whose text is
 * null or empty still returns true, so no other renderer takes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Resources;
namespace SyreTro.ChartExport
{
  /// <summary>
  /// TextBlock renderer.
  /// </summary>
  internal class TextBlockRenderer : UIElementRendererBase
  {
    internal override bool Render(UIElement element, PdfRenderContext context)
    {
      TextBlock c = element as TextBlock;
      if (c == null)
        return false;

      if (!string.IsNullOrEmpty(c.Text))
      {
        // SaveProperties scopes both graphic and text properties, so the fill and font size revert
        // after this text is drawn.
        using (context.drawingSurface.SaveProperties())
        {
          SetFill(context, c.Foreground, c.ActualWidth, c.ActualHeight);
          this.SetFontFamily(context.drawingSurface, c.FontFamily);
          context.drawingSurface.TextProperties.FontSize = c.FontSize;
          context.drawingSurface.DrawText(c.Text);
        }
      }

      return true;
    }

    private void SetFontFamily(FixedContentEditor drawingSurface, FontFamily fontFamily)
    {
    }
  }
}
