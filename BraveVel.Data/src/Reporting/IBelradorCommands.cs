/*
 * Exposes the seven command properties a report view model offers, from choosing or creating a
 * database to loading, exporting and printing data.
 */
using Belrador.MVVM.Commands;

namespace BraveVel.Data.Reporting
{
    public interface IBelradorCommands
    {
        BelradorCommand DefaultDatabaseCommand { get; }
        BelradorCommand ExportDataCommand { get; }
        BelradorCommand LoadByInjectTimeCommand { get; }
        BelradorCommand LoadByStartTimeCommand { get; }
        BelradorCommand LoadDatabaseCommand { get; }
        BelradorCommand NewDatabaseCommand { get; }
        BelradorCommand PrintDayCommand { get; }

    }
}
