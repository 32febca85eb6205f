/*
 * Defines the application's folder layout on top of the library Paths base. Application data lives
 * in a FlowProfessor folder inside Data, with FlowProfiles and Logs subfolders. The current
 * database file lives under Database, while the legacy copy sits directly in the application data
 * folder. Databases reads both file paths, and the install disk defaults to C:\.
 */
using System.IO;
using System.Runtime.CompilerServices;
using BraveVel.Directories;
namespace SyreTro.Infrastructure.Directories
{
  using Properties;
  using System.IO;

  internal sealed class Paths : BraveVel.Directories.Paths
  {
    #region Constructors & Destructors

    static Paths()
    {
    }

    public Paths(string installDisk = "C:\\") : base(installDisk)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the path to the total application data folder.
    /// </summary>
    public override string ApplicationData
    {
      get
      {
        // Folder names are given a trailing backslash so the combined path names a directory.
        var _Path = base.Combine(this.Data, string.Format("{0}\\", "FlowProfessor"));
        return _Path;
      }
    }

    public string DatabaseFilePath
    {
      get
      {
        var _Path = base.Combine(this.Database, "FPSQL2015.db");
        return _Path;
      }
    }

    public string FlowProfiles
    {
      get
      {
        var _Path = base.Combine(this.ApplicationData, string.Format("{0}\\", "FlowProfiles"));
        return _Path;
      }
    }

    public string Logs
    {
      get
      {
        var _Path = base.Combine(this.ApplicationData, string.Format("{0}\\", "Logs"));
        return _Path;
      }
    }

    public string LegacyDatabaseFilePath
    {
      get
      {
        // Same file name as DatabaseFilePath but in a different folder; Databases copies from here
        // when no valid current database exists.
        var _Path = base.Combine(this.ApplicationData, "FPSQL2015.db");
        return _Path;
      }
    }

    #endregion

    #region Methods

    public static Paths GetPaths(string installDisk = "C:\\")
    {
      var _Paths = new Paths(installDisk);
      return _Paths;
    }

    /// <summary>
    /// Creates the FlowProfiles and Logs folders first, then the base class creates its own
    /// directories.
    /// </summary>
    public override void CreateDirectories()
    {
      base.CreateDirectory(this.FlowProfiles);
      base.CreateDirectory(this.Logs);
      base.CreateDirectories();
    }

    #endregion
  }
}
