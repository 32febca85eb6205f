/*
 * Entity Framework database-first context over the Calibration and CalibrationData tables, with
 * helper queries that filter by calibration id and return the results as lists.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
namespace SyreTro.Database.SQL2015
{ 
  public class FPSQL2015Entities : DbContext
  {
    /// <summary>
    /// Uses the connection string named FPSQL2015Entities from the application configuration.
    /// </summary>
    public FPSQL2015Entities()
      : base("name=FPSQL2015Entities")
    {
    }

    public FPSQL2015Entities(string appconfigConnectionStringName)
      : base(appconfigConnectionStringName)
    {

    }

    public virtual DbSet<Calibration> Calibrations { get; set; }
    public virtual DbSet<CalibrationData> CalibrationDatas { get; set; }

    protected override void OnModelCreating(DbModelBuilder modelBuilder)
    {
      // The model comes from an existing mapping, so building it from code is refused with this
      // exception.
      throw new UnintentionalCodeFirstException();
    }

    /// <summary>
    /// The int argument is compared with the long key; an empty list is returned when nothing
    /// matches.
    /// </summary>
    public List<Calibration> GetCalibrations(int calibrationId)
    {
      return Calibrations
        .Where(item => item.CalibrationId == calibrationId)
        .ToList();
    }

    public List<CalibrationData> GetCalibrationDatas(int calibrationId)
    {
      return CalibrationDatas
        .Where(item => item.CalibrationId == calibrationId)
        .ToList();
    }
  }
}
