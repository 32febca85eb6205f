/*
 * Base view model that wraps a ConnectionModel and publishes its connection string, database file
 * path and directory as bindable properties, along with the file's size and a rough usage
 * percentage. The constructor and SetConnectionString both run Initialize, which rebuilds the
 * connection model, measures the file and raises change notifications. Report, Method and Samples
 * are set by derived classes through their protected setters.
 */
using BraveVel.Data.Connections;
using Belrador.MVVM.ViewModels.Base;
using Prism.Mvvm;
using System;
using System.IO;

namespace BraveVel.Data.Reporting
{
    public abstract class ReportViewModelBase : BelradorViewModelBase, IReportView, IGroupedTree
    {
        private ConnectionModel _ConnectionModel;
        private string _DatabasePercentage;
        private string _DatabaseSize;
        private Object _Report;
        private SampleModel _SampleModel;
        private Object _Method;

        protected ReportViewModelBase(string defaultConnectionStringName)
        {
            Initialize(defaultConnectionStringName);
        }

        /// <summary>
        /// These pass-through properties have no setter, so UpdateView raises their change
        /// notifications whenever the connection model is replaced.
        /// </summary>
        public string ConnectionString { get { return _ConnectionModel.ConnectionString; } }

        public string DatabaseFilePath { get { return _ConnectionModel.DatabaseFilePath; } }

        public string DatabaseDirectory { get { return _ConnectionModel.DatabaseDirectory; } }

        public string DatabasePercentage
        {
            get { return _DatabasePercentage; }

            private set { SetProperty(ref _DatabasePercentage, value, "DatabasePercentage"); }
        }

        public string DatabaseSize
        {
            get { return _DatabaseSize; }

            private set { SetProperty(ref _DatabaseSize, value, "DatabaseSize"); }
        }

        public string DefaultConnectionStringName { get { return _ConnectionModel.DefaultConnectionStringName; } }

        public Object Method
        {
            get { return _Method; }
            protected set { SetProperty(ref _Method, value, "Method"); }
        }

        public Object Report
        {
            get { return _Report; }
            protected set { SetProperty(ref _Report, value, "Report"); }
        }

        public SampleModel Samples
        {
            get { return _SampleModel; }
            protected set { SetProperty(ref _SampleModel, value, "Samples"); }
        }

        /// <summary>
        /// Returns empty when the model was built from a full connection string, because
        /// DefaultConnectionStringName is then never set. Otherwise it rereads the named
        /// configuration entry.
        /// </summary>
        public String GetDefaultConnectionString()
        {
            if (String.IsNullOrEmpty(_ConnectionModel.DefaultConnectionStringName))
                return string.Empty;

            return ConnectionSupport.GetConnectionStringFromConnectionName(_ConnectionModel.DefaultConnectionStringName);
        }

        private void GetDatabaseInfo()
        {
            if (File.Exists(DatabaseFilePath))
            {
                var info = new FileInfo(DatabaseFilePath);
                DatabaseSize = BytesToString(info.Length);
                // Must follow the size assignment, because the percentage is parsed from the
                // DatabaseSize text.
                DatabasePercentage = GetDatabasePercentage();
            }
            else
            {
                DatabaseSize = string.Empty;
                DatabasePercentage = string.Empty;
            }
        }

        private String BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if (byteCount == 0)
                return "0" + suf[0];

            long bytes = Math.Abs(byteCount);
            // The base-1024 logarithm picks the unit. Example: 1,536 bytes gives a log of 1.06, so
            // place is 1 and 1536 / 1024 = 1.5, returning "1.5KB". Zero is handled above because
            // Log(0) is negative infinity.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

        private String GetDatabasePercentage()
        {
            // Treats 1000 MB as 100 percent: "250MB" gives 250 / 1000 * 100 = "25.0". A KB size
            // returns "< 1", and any other suffix returns "> 100".
            if (DatabaseSize.EndsWith("KB"))
                return "< 1";
            else if (DatabaseSize.EndsWith("MB"))
            {
                var databaseSize = DatabaseSize.Replace("MB", "");
                var percentage = (Convert.ToDouble(databaseSize) / 1000) * 100;
                return percentage.ToString("N1");
            }

            return "> 100";
        }

        private void Initialize(string defaultConnectionStringName)
        {
            // The connection model must be created first, because GetDatabaseInfo reads
            // DatabaseFilePath from it.
            _ConnectionModel = new ConnectionModel(defaultConnectionStringName);
            GetDatabaseInfo();
            UpdateView();
        }

        /// <summary>
        /// Accepts either a configuration name or a full connection string, as the constructor
        /// does, and refreshes every derived value.
        /// </summary>
        protected void SetConnectionString(String connectionString)
        {
            Initialize(connectionString);
        }


        private void UpdateView()
        {
            OnPropertyChanged("ConnectionString");
            OnPropertyChanged("DatabaseFilePath");
            OnPropertyChanged("DatabaseDirectory");
        }
    }
}
