/*
 * Exports the chart view to PDF. A fixed-document page is sized to the chart's rendered size, and
 * the chart's visual tree is drawn onto it through a PdfRenderer that has per-element renderers
 * registered. The document is then written to the chosen file.
 */
using Microsoft.Win32;
using SyreTro.ChartExport;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;

namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for ChartView.xaml
    /// </summary>
    public partial class ChartView : UserControl
    {
        #region Public Constructors

        public ChartView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Draws the chart as shown onto a PDF page and saves it to the file the user picks.
        /// </summary>
        private void ExportPdf_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", DefaultExt = ".pdf" };
            // Cancelling the dialog returns before any file is created.
            if (dialog.ShowDialog() != true)
                return;
            var document = new RadFixedDocument();
            var page = document.Pages.AddPage();
            // Uses the chart's current rendered size, so the page matches what is on screen.
            page.Size = new Size(Chart.ActualWidth, Chart.ActualHeight);
            var renderer = new PdfRenderer();
            // Renderers are registered before Render is called, so each kind of element in the
            // chart has a handler when it is drawn.
            renderer.AddRenderer(new TextBlockRenderer());
            renderer.AddRenderer(new RectangleRenderer());
            renderer.AddRenderer(new ShapeRenderer());
            renderer.AddRenderer(new ChildrenRenderer());
            renderer.Render(Chart, new FixedContentEditor(page));
            // File.Create overwrites an existing file at the chosen path.
            using (var stream = File.Create(dialog.FileName))
            {
                new PdfFormatProvider().Export(document, stream);
            }
        }

        #endregion Public Constructors
    }
}
