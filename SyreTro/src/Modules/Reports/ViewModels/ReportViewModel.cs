/*
 * Backs the calibration report screens. Each loader clears Items, empties the chart and the
 * selection, then fills Items with TreeHeader groups from a new CalibrationReportObjectDataSource.
 * Items_CollectionChanged hooks every added item's PropertyChanged. item_PropertyChanged reads a
 * selection message from the property name and adds or removes a calibration id. Up to five
 * selected ids are kept in insertion order and passed to LoadChartData, which replaces ChartData
 * and raises its change. In design mode the constructor returns early, so no commands exist and
 * every loader returns at once.
 */
using Belrador.MVVM.Commands;
using SyreTro.Database.SQL2015;
using SyreTro.Modules.Reports.Models;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace SyreTro.Modules.Reports.ViewModels
{
    using Calibration = SyreTro.Database.SQL2015.Calibration;
    public class ReportViewModel : BindableBase, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Upper bound on selected ids. RefreshChart and LoadChartData have exactly five id slots,
        /// so this must stay at 5 unless both of them change.
        /// </summary>
        private const int MAX_LIST_SIZE = 5;
        private ObservableCollection<Calibration> _ChartData;
        private string _Error;
        private bool _IsDesignTime;
        private ObservableCollection<TreeHeader> _Items;
        /// <summary>
        /// Selected calibration ids, oldest first. AddSelectedId evicts from the front once
        /// MAX_LIST_SIZE is reached.
        /// </summary>
        private List<int> _SelectedIds = new List<int>();

        #endregion Private Fields

        #region Public Constructors

        public ReportViewModel()
        {
            _Items = new ObservableCollection<TreeHeader>();
            _ChartData = new ObservableCollection<Calibration>();

            // A throwaway DependencyObject is enough to query the designer flag.
            _IsDesignTime = DesignerProperties.GetIsInDesignMode(new DependencyObject());
            if (_IsDesignTime)
            {
                return;
            }
            else
            {
                // Hooked before any loader runs, so every item added later gets its
                // PropertyChanged handler.
                Items.CollectionChanged += Items_CollectionChanged;
                GetDataGroupedByReportDateCommand = new BelradorCommand(GetDataGroupedByReportDateExecute, GetDataGroupedByReportDateCanExecute, true);
                GetDataGroupedByReportDateAndCalibrationDurationCommand = new BelradorCommand(GetDataGroupedByReportDateAndCalibrationDurationExecute, GetDataGroupedByReportDateAndCalibrationDurationCanExecute, true);
                GetDataGroupedByCalibrationChartDataCommand = new BelradorCommand(GetDataGroupedByCalibrationChartDataExecute, GetDataGroupedByCalibrationChartDataCanExecute, true);
                // The today and serial-number commands reuse the chart-data CanExecute, which
                // always returns true.
                GetDataGroupedByTodaysCalibrationChartDataCommand = new BelradorCommand(GetDataGroupedByTodaysCalibrationChartDataExecute, GetDataGroupedByCalibrationChartDataCanExecute, true);
                GetDataGroupedByCalibrationChartDataFilteredBySerialNumberCommand = new BelradorCommand(GetDataGroupedByCalibrationChartDataSerialNumberExecute, GetDataGroupedByCalibrationChartDataCanExecute, true);
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public ObservableCollection<Calibration> ChartData
        {
            get
            {
                return _ChartData;
            }
        }

        public string Error
        {
            get
            {
                return _Error;
            }
            set
            {
                SetProperty(ref _Error, value);
            }
        }

        public BelradorCommand GetDataGroupedByCalibrationChartDataCommand { get; private set; }

        public BelradorCommand GetDataGroupedByCalibrationChartDataFilteredBySerialNumberCommand { get; private set; }

        public BelradorCommand GetDataGroupedByReportDateAndCalibrationDurationCommand { get; private set; }

        public BelradorCommand GetDataGroupedByReportDateCommand { get; private set; }

        public BelradorCommand GetDataGroupedByTodaysCalibrationChartDataCommand { get; private set; }

        public ObservableCollection<TreeHeader> Items
        {
            get
            {
                return _Items;
            }
        }

        /// <summary>
        /// Recomputed on each read. Items_CollectionChanged raises its change notification, because
        /// nothing else does.
        /// </summary>
        public bool NoItems
        {
            get
            {
                if (Items.Any())
                {
                    return false;
                }
                return true;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Clears first so the collection-changed handler still runs and raises NoItems, then
        /// detaches the handler.
        /// </summary>
        public void Dispose()
        {
            if (Items != null)
            {
                Items.Clear();
                Items.CollectionChanged -= Items_CollectionChanged;
            }
        }

        /// <summary>
        /// Resets the tree, the chart (LoadChartData with no ids empties it) and the selection
        /// before loading, so no earlier selection carries over to the new groups.
        /// </summary>
        public void GetDataGroupedByCalibrationChartData()
        {
            if (_IsDesignTime)
            {
                return;
            }

            ResetItems();
            LoadChartData();
            _SelectedIds.Clear();

            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                // Items are added one at a time, which fires CollectionChanged per item and
                // attaches item_PropertyChanged. An empty result leaves Items empty.
                ObservableCollection<TreeHeader> items = ds.GetDataGroupedByCalibrationChartData();
                if (items.Count > 0)
                {
                    foreach (TreeHeader item in items)
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        public void GetDataGroupedByReportDate()
        {
            if (_IsDesignTime)
            {
                return;
            }

            ResetItems();
            LoadChartData();
            _SelectedIds.Clear();

            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                ObservableCollection<TreeHeader> items = ds.GetDataGroupedByReportDate();
                if (items.Count > 0)
                {
                    foreach (TreeHeader item in items)
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other loaders, this one leaves ChartData and the selected ids as they are.
        /// </summary>
        public void GetDataGroupedByReportDateAndCalibrationDuration()
        {
            if (_IsDesignTime)
            {
                return;
            }

            ResetItems();
            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                ObservableCollection<TreeHeader> items = ds.GetDataGroupedByReportDateAndCalibrationDuration();
                if (items.Count > 0)
                {
                    foreach (TreeHeader item in items)
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        public void GetDataGroupedByTodaysCalibrationChartData()
        {
            if (_IsDesignTime)
            {
                return;
            }

            ResetItems();
            LoadChartData();
            _SelectedIds.Clear();

            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                ObservableCollection<TreeHeader> items = ds.GetDataGroupedByTodaysCalibrationChartData();
                if (items.Count > 0)
                {
                    foreach (TreeHeader item in items)
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts flow profiles for the given id. Only when extraction succeeds does it build a
        /// CalibrationVerifierTest from them; nothing is returned or stored.
        /// </summary>
        public void TestFlowProfile(long id)
        {
            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                WelvoVel.Modules.FlowProfile.FlowProfileCollection flowProfiles = null;
                if (ds.ExtractFlowProfile(id, out flowProfiles))
                {
                    WelvoVel.Modules.CS1200Calibration.Verification.CalibrationVerifierTest telerikTest = new WelvoVel.Modules.CS1200Calibration.Verification.CalibrationVerifierTest(flowProfiles);
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Ignores an id that is already present; otherwise it drops the oldest ids until there is
        /// room. Example: with 1,2,3,4,5 selected, adding 6 removes 1 and leaves 2,3,4,5,6.
        /// </summary>
        private void AddSelectedId(int newId)
        {
            if (_SelectedIds.Contains(newId))
            {
                return;
            }
            while (_SelectedIds.Count >= MAX_LIST_SIZE)
            {
                int firstId = _SelectedIds.First();
                _SelectedIds.Remove(firstId);
            }
            _SelectedIds.Add(newId);
        }

        private bool GetDataGroupedByCalibrationChartDataCanExecute(object o)
        {
            return true;
        }

        private void GetDataGroupedByCalibrationChartDataExecute(object o)
        {
            GetDataGroupedByCalibrationChartData();
        }

        private void GetDataGroupedByCalibrationChartDataSerialNumberExecute(object o)
        {
            // The command parameter must be non-null; its text is used as the serial number.
            var serialNumber = o.ToString();
            GetDataGroupedByChartDataFilteredBySerialNumber(serialNumber);
        }

        private void GetDataGroupedByChartDataFilteredBySerialNumber(string serialNumber)
        {
            if (_IsDesignTime)
            {
                return;
            }

            ResetItems();
            LoadChartData();
            _SelectedIds.Clear();

            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                ObservableCollection<TreeHeader> items = ds.GetDataGroupedByCalibrationChartDataFilteredBySerialNumber(serialNumber);
                if (items.Count > 0)
                {
                    foreach (TreeHeader item in items)
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        private bool GetDataGroupedByReportDateAndCalibrationDurationCanExecute(object o)
        {
            return true;
        }

        private void GetDataGroupedByReportDateAndCalibrationDurationExecute(object o)
        {
            GetDataGroupedByReportDateAndCalibrationDuration();
        }

        private bool GetDataGroupedByReportDateCanExecute(object o)
        {
            return true;
        }

        private void GetDataGroupedByReportDateExecute(object o)
        {
            GetDataGroupedByReportDate();
        }

        private void GetDataGroupedByTodaysCalibrationChartDataExecute(object o)
        {
            GetDataGroupedByTodaysCalibrationChartData();
        }

        /// <summary>
        /// Items signal selection through the property name as three comma-separated parts: an id,
        /// a part this method ignores, and a bool. Example: "42,x,True" adds 42 and redraws, while
        /// "42,x,False" removes it and redraws. A name with a different part count, a non-positive
        /// or unparsable id, or an unparsable bool is ignored.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName))
            {
                string pName = e.PropertyName;
                string[] pName1 = pName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (pName1.Length == 3)
                {
                    int id = 0;
                    bool selected = false;
                    if (int.TryParse(pName1[0], out id))
                    {
                        if ((id > 0) && bool.TryParse(pName1[2], out selected))
                        {
                            if (selected)
                            {
                                AddSelectedId(id);
                                RefreshChart();
                            }
                            else
                            {
                                RemoveSelectedId(id);
                                RefreshChart();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps PropertyChanged subscriptions in step with the items removed and added, then
        /// raises NoItems, since any change may flip it.
        /// </summary>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged item in e.OldItems)
                {
                    item.PropertyChanged -= item_PropertyChanged;
                }
            }
            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged item in e.NewItems)
                {
                    item.PropertyChanged += item_PropertyChanged;
                }
            }
            OnPropertyChanged(() => NoItems);
        }

        /// <summary>
        /// Zero marks an empty slot, which is why item_PropertyChanged accepts only ids above 0.
        /// All-zero ids mean no selection, and the existing collection is cleared in place.
        /// Otherwise the data source returns a new collection that replaces the field, so the
        /// ChartData notification is needed for bindings to pick up the new instance.
        /// </summary>
        private void LoadChartData(int id0 = 0, int id1 = 0, int id2 = 0, int id3 = 0, int id4 = 0)
        {
            using (CalibrationReportObjectDataSource ds = new CalibrationReportObjectDataSource())
            {
                if (id1 == 0 && id2 == 0 && id3 == 0 && id4 == 0 && id0 == 0)
                {
                    _ChartData.Clear();
                }
                else
                {
                    _ChartData = ds.ChartData(id0, id1, id2, id3, id4);
                }
            }
            OnPropertyChanged(() => ChartData);
        }

        private void RefreshChart()
        {
            int id0 = 0;
            int id1 = 0;
            int id2 = 0;
            int id3 = 0;
            int id4 = 0;
            if (!_SelectedIds.Any())
            {
                LoadChartData();
                return;
            }
            // Copies the ids in order into the positional slots. Slots past the count stay 0,
            // which LoadChartData treats as unused. Example: ids 7,9 give 7,9,0,0,0.
            switch (_SelectedIds.Count)
            {
                case 1:
                    id0 = _SelectedIds[0];
                    break;

                case 2:
                    id0 = _SelectedIds[0];
                    id1 = _SelectedIds[1];
                    break;

                case 3:
                    id0 = _SelectedIds[0];
                    id1 = _SelectedIds[1];
                    id2 = _SelectedIds[2];
                    break;

                case 4:
                    id0 = _SelectedIds[0];
                    id1 = _SelectedIds[1];
                    id2 = _SelectedIds[2];
                    id3 = _SelectedIds[3];
                    break;

                case 5:
                    id0 = _SelectedIds[0];
                    id1 = _SelectedIds[1];
                    id2 = _SelectedIds[2];
                    id3 = _SelectedIds[3];
                    id4 = _SelectedIds[4];
                    break;
            }

            LoadChartData(id0, id1, id2, id3, id4);
        }

        /// <summary>
        /// Removing an absent id does nothing; the remaining ids keep their order.
        /// </summary>
        private void RemoveSelectedId(int idToRemove)
        {
            if (!_SelectedIds.Contains(idToRemove))
            {
                return;
            }
            _SelectedIds.Remove(idToRemove);
        }

        /// <summary>
        /// Clearing fires CollectionChanged, which raises NoItems.
        /// </summary>
        private void ResetItems()
        {
            if (Items != null)
            {
                Items.Clear();
            }
        }

        #endregion Private Methods
    }
}
