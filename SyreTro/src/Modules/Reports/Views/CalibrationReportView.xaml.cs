/*
 * Shows a Telerik calibration report for the id held in the DataContext. The report is built when
 * the view loads or its DataContext changes, but only while the view is visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for CalibrationReportView.xaml
    /// </summary>
    public partial class CalibrationReportView : UserControl
    {
        #region Public Constructors

        public CalibrationReportView()
        {
            InitializeComponent();
            this.Loaded += CalibrationReportView_Loaded;
            this.DataContextChanged += CalibrationReportView_DataContextChanged;
        }

        /// <summary>
        /// Rebinding to a new id reloads the report without waiting for another Loaded event.
        /// </summary>
        private void CalibrationReportView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                LoadReport();
            }
        }

        private void CalibrationReportView_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsVisible)
            {
                LoadReport();
            }
        }

        private void LoadReport()
        {
            try
            {
                if (this.DataContext == null)
                {
                    return;
                }
                int id = 0;
                // The DataContext's text must parse to a positive integer; for example "12" gives
                // id 12. Anything else leaves the viewer as it was.
                if (!int.TryParse(this.DataContext.ToString(), out id))
                {
                    return;
                }
                if (id <= 0)
                {
                    return;
                }

                var reportInstance = new Models.CalibrationReport();
                reportInstance.ReportParameters["CalibrationId"].Value = id;
                // Both report parameters receive the same id value.
                reportInstance.ReportParameters["SerialNumber"].Value = id;
                var instanceReportSource = new Telerik.Reporting.InstanceReportSource();
                instanceReportSource.ReportDocument = reportInstance;
                this.ReportViewer1.ReportSource = instanceReportSource;
            }
            catch (Exception ex)
            {
                // Failures while building the report are only written to the console, and the
                // viewer keeps its previous source.
                System.Console.WriteLine("Reporting Error: {0}", ex.Message);
            }
        }

        #endregion Public Constructors
    }
}
