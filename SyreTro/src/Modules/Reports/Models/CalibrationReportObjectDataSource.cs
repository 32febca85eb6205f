/*
 * Builds calibration data for reports from the live SQL 2015 entity context. The grouping methods
 * return newest-first trees of headers and items: one TreeHeader per report day and one TreeItem
 * per calibration. Each grouping query filters and sorts in the database, then groups by formatted
 * day in memory. ChartData() walks one of those trees and loads each calibration together with its
 * data rows. The other ChartData overload and ExtractFlowProfile load calibrations by id instead.
 * Every method opens and disposes its own context, so no state is shared between calls.
 */
using WelvoVel.Modules.FlowProfile;
using SyreTro.Database.SQL2015;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace SyreTro.Modules.Reports.Models
{
    using Calibration = SyreTro.Database.SQL2015.Calibration;
    /// <summary>
    /// Marked as a data object, so its Select methods can be bound by designer data-source tooling.
    /// </summary>
    [DataObject(true)]
    public class CalibrationReportObjectDataSource : IDisposable
    {
        public CalibrationReportObjectDataSource() { }

        public ObservableCollection<Calibration> ChartData()
        {
            var reportsData = new ObservableCollection<Calibration>();
            var data = GetDataGroupedByReportDateAndCalibrationDuration();
            foreach (var reportDate in data)
            {
                
                foreach (var report in reportDate.Collection)
                {
                    // A fresh context is opened for each tree item, so every report costs a
                    // separate connection and two lookups.
                    using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
                    {
                        var cal = context.GetCalibrations((int)report.Id);
                        if (cal.Count > 0)
                        {
                            // Only the first calibration returned for the id is used, and its data
                            // rows are appended to its CalibrationDatas.
                            var singleCal = cal.First();

                            var calData = context.GetCalibrationDatas((int)report.Id);

                            // A calibration with no data rows is left out of the result, so the
                            // chart only shows runs that have points.
                            if (calData.Count > 0)

                            {
                                foreach (var result in calData)
                                {
                                    singleCal.CalibrationDatas.Add(result);
                                }
                                reportsData.Add(singleCal);
                            }
                        }
                    }
                }
            }
            return reportsData;
        }

        /// <summary>
        /// Up to five ids are matched, and unused slots default to 0. For example, ChartData(7, 9)
        /// tests CalibrationId against 7, 9, 0, 0 and 0, so a record whose id is 0 also matches
        /// whenever a slot is left out.
        /// </summary>
        public ObservableCollection<Calibration> ChartData(int id0 = 0, int id1 = 0, int id2 = 0, int id3 = 0, int id4 = 0)
        {
            var reportsData = new ObservableCollection<Calibration>();

            using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                var data = context.Calibrations.Where(qry => qry.CalibrationId == id0 || qry.CalibrationId == id1 || qry.CalibrationId == id2 || qry.CalibrationId == id3 || qry.CalibrationId == id4);
                
                // Count() runs the query once, and the foreach below runs it again to enumerate
                // the rows.
                if (data.Count() > 0)
                {


                    foreach (var calibration in data)
                    {
                        var sCalibration = calibration;
                        var calData = context.GetCalibrationDatas((int)sCalibration.CalibrationId);

                        // As in the other overload, calibrations without data rows are dropped
                        // from the result.
                        if (calData.Count > 0)
                        {
                            foreach (var result in calData)
                            {
                                sCalibration.CalibrationDatas.Add(result);
                            }
                            reportsData.Add(sCalibration);
                        }
                    }
                }
            }
            return reportsData;
        }

        /// <summary>
        /// There is nothing to release, because each method creates and disposes its own context.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false with flowProfile null when no calibration has the id. Returns true with
        /// one entry per data row, which may be an empty collection. If an exception occurs after
        /// the collection is created, it returns false but flowProfile keeps the partly filled
        /// collection.
        /// </summary>
        public bool ExtractFlowProfile(long calibrationID, out FlowProfileCollection flowProfile)
        {
            flowProfile = null;
            try
            {
                using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
                {
                    var data = context.Calibrations.Where(qry => qry.CalibrationId == calibrationID);
                    if (!data.Any()) return false;
                    var reportData = data.First();
                    var sn = reportData.SerialNumber;
                    flowProfile = new FlowProfileCollection();
                    // CalibrationDatas is read inside the using block, while the context is still
                    // open.
                    var count = reportData.CalibrationDatas.Count();

                    foreach (var data1 in reportData.CalibrationDatas)
                    {
                        // Time is the row's own span, EndTime minus StartTime.
                        var timeDiff = data1.EndTime - data1.StartTime;

                        flowProfile.Add(new FlowProfileData()
                        {
                            StartTime = data1.StartTime,
                            EndTime = data1.EndTime,
                            SerialNumber = sn,
                            FlowRate = data1.FlowRate,
                            InHgVacuum = data1.InHgVacuum,
                            Time = timeDiff
                        });
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the rows only when at least one exists. An empty result and a caught exception
        /// both return null, never an empty list, so callers must check for null.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<CalibrationData> GetCalibrationDatas(int calibrationId)
        {
            // The context is created outside the try, so an exception from its constructor is not
            // caught here.
            using (var e = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var reports = e.GetCalibrationDatas(calibrationId);
                    if (reports.Count > 0)
                        return reports;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first calibration for the id, or null when none is found or the lookup
        /// throws. The exception is only traced.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public Calibration GetData(int calibrationId)
        {
            Calibration returnData = null;
            using (var e = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var reports = e.GetCalibrations(calibrationId);
                    if (reports.Count > 0)
                    {
                        returnData = reports.First();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    Trace.WriteLine(ex.StackTrace);
                }
            }
            return returnData;
        }

        /// <summary>
        /// Selects dated calibrations whose VerificationDuration exceeds 10 and groups them by day,
        /// newest first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TreeHeader> GetDataGroupedByCalibrationChartData()
        {
            var groupedReport = new ObservableCollection<TreeHeader>();

            using (var e = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var data = e.Calibrations
                        .Where(report => report.ReportDate != null && report.VerificationDuration > 10).OrderByDescending(report => report.ReportDate);


                    if (data.Any())
                    {
                        // ToList brings the rows into memory before grouping, so the grouping key
                        // is formatted by .NET and not translated into SQL. The key is the date in
                        // the current culture's short date pattern. GroupBy keeps the order in
                        // which keys first appear, so headers run newest day first and items
                        // within a day stay newest first.
                        var consolidatedReports =
                            data.ToList().GroupBy(p => string.Format("{0:d}", p.ReportDate));

                        foreach (var data1 in consolidatedReports)
                        {
                            var header = new TreeHeader();

                            // The key is already a string, so the "d" format has no effect and
                            // Date is the grouping key itself.
                            header.Date = string.Format("{0:d}", data1.Key.ToString());

                            foreach (var data2 in data1)
                            {
                                var item = new TreeItem();
                                item.Id = (int)data2.CalibrationId;
                                if (data2.ReportDate != null) item.Date = data2.ReportDate.Value;
                                item.Name = data2.SerialNumber;

                                header.Collection.Add(item);
                            }
                            groupedReport.Add(header);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            return groupedReport;
        }

        /// <summary>
        /// Null or blank input falls back to the unfiltered query. Otherwise, calibrations whose
        /// SerialNumber contains the text anywhere are kept, under the same date and duration
        /// filters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TreeHeader> GetDataGroupedByCalibrationChartDataFilteredBySerialNumber(string serialNumber)
        {
            if (string.IsNullOrWhiteSpace(serialNumber))
                return GetDataGroupedByCalibrationChartData();

            var groupedReport = new ObservableCollection<TreeHeader>();

            using (var e = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var data = e.Calibrations
                        .Where(report => report.SerialNumber.Contains(serialNumber) && report.ReportDate != null && report.VerificationDuration > 10)
                        .OrderByDescending(report => report.ReportDate);


                    if (data.Any())
                    {
                        var consolidatedReports =
                            data.ToList().GroupBy(p => string.Format("{0:d}", p.ReportDate));

                        foreach (var data1 in consolidatedReports)
                        {
                            var header = new TreeHeader();

                            header.Date = string.Format("{0:d}", data1.Key.ToString());

                            foreach (var data2 in data1)
                            {
                                var item = new TreeItem();
                                item.Id = (int)data2.CalibrationId;
                                if (data2.ReportDate != null) item.Date = data2.ReportDate.Value;
                                item.Name = data2.SerialNumber;

                                header.Collection.Add(item);
                            }
                            groupedReport.Add(header);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            return groupedReport;
        }

        /// <summary>
        /// Takes every calibration with a ReportDate and applies no duration filter, grouping them
        /// the same way as the other methods.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TreeHeader> GetDataGroupedByReportDate()
        {
            var groupedReport = new ObservableCollection<TreeHeader>();

            using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var data = from qry in context.Calibrations
                               where qry.ReportDate != null
                               orderby qry.ReportDate descending
                               select qry;

                    if (data.Count() > 0)
                    {
                        var list = data.ToList();
                        var repData = list.GroupBy(p => string.Format("{0:d}", p.ReportDate));

                        foreach (var data1 in repData)
                        {
                            var header = new TreeHeader();

                            header.Date = string.Format("{0:d}", data1.Key.ToString());

                            foreach (var data2 in data1)
                            {
                                var item = new TreeItem();
                                item.Id = (int)data2.CalibrationId;
                                if (data2.ReportDate != null) item.Date = data2.ReportDate.Value;
                                item.Name = data2.SerialNumber;

                                header.Collection.Add(item);
                            }
                            groupedReport.Add(header);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            return groupedReport;
        }

        /// <summary>
        /// Keeps dated calibrations with CalibrationDuration above 0. ChartData() uses this tree to
        /// choose which calibrations to load.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TreeHeader> GetDataGroupedByReportDateAndCalibrationDuration()
        {
            var groupedReport = new ObservableCollection<TreeHeader>();

            using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    var data = from qry in context.Calibrations
                               where qry.ReportDate != null && qry.CalibrationDuration > 0
                               orderby qry.ReportDate descending
                               select qry;

                    if (data.Count() > 0)
                    {
                        var list = data.ToList();
                        var repData = list.GroupBy(p => string.Format("{0:d}", p.ReportDate));

                        foreach (var data1 in repData)
                        {
                            var header = new TreeHeader();

                            header.Date = string.Format("{0:d}", data1.Key.ToString());

                            foreach (var data2 in data1)
                            {
                                var item = new TreeItem();
                                item.Id = (int)data2.CalibrationId;
                                if (data2.ReportDate != null) item.Date = data2.ReportDate.Value;
                                item.Name = data2.SerialNumber;

                                header.Collection.Add(item);
                            }
                            groupedReport.Add(header);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            return groupedReport;
        }

        /// <summary>
        /// Uses the same VerificationDuration filter as GetDataGroupedByCalibrationChartData, but
        /// limits it to today.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ObservableCollection<TreeHeader> GetDataGroupedByTodaysCalibrationChartData()
        {
            var groupedReport = new ObservableCollection<TreeHeader>();

            using (var context = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                try
                {
                    // Local time is used. The window is today: from 00:00 today inclusive to
                    // 00:00 tomorrow exclusive.
                    var dt = DateTime.Now.Date;
                    var maxdateRange = dt.AddDays(1);
                    var mindateRange = dt;

                    var data =
                        context.Calibrations.Where(
                            report =>
                            report.ReportDate != null &&
                            report.ReportDate.Value < maxdateRange && report.ReportDate.Value >= mindateRange
                            && report.VerificationDuration > 10).OrderByDescending(report => report.ReportDate);

                    if (data.Any())
                    {
                        // Every row falls within one local day, so this normally yields a single
                        // header, or none when nothing was recorded today.
                        var consolidatedReports =
                            data.ToList().GroupBy(p => string.Format("{0:d}", p.ReportDate));

                        foreach (var data1 in consolidatedReports)
                        {
                            var header = new TreeHeader();


                            header.Date = string.Format("{0:d}", data1.Key.ToString());

                            foreach (var data2 in data1)
                            {
                                var item = new TreeItem();
                                item.Id = (int)data2.CalibrationId;
                                if (data2.ReportDate != null) item.Date = data2.ReportDate.Value;
                                item.Name = data2.SerialNumber;

                                header.Collection.Add(item);
                            }
                            groupedReport.Add(header);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }

            return groupedReport;
        }
    }
}
