/*
 * Makes sure a usable database file is present at the configured path by trying, in order, to back
 * up an existing valid file, copy the legacy file, restore from backup, and finally copy the
 * default file shipped beside the application. A file counts as valid only if it exists and is at
 * least 7000 bytes. Each try reports success by checking validity again rather than trusting its
 * own copy or restore result. Any failure ends in a message box shown from a background task, so
 * InstallDatabase never throws to its caller.
 */
using Belrador.MVVM.Utils.FileBackUp;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace SyreTro.Infrastructure.Directories
{
  using System.IO;

  internal sealed class Databases 
  {
    #region Fields

    private string _DatabasePath;
    private string _LegacyDatabasePath;
    private string _DefaultDatabasePath;

    #endregion

    #region Constructors & Destructors

    static Databases()
    {
    }

    public static Databases GetDatabases()
    {
      var _Databases = new Databases();
      return _Databases;
    }

    public Databases()
    {
      _DatabasePath = Paths.GetPaths().DatabaseFilePath;
      _LegacyDatabasePath = Paths.GetPaths().LegacyDatabaseFilePath;
      // Default file shipped under Database\SQL2015 beneath the application's base directory.
      _DefaultDatabasePath = string.Format("{0}\\Database\\SQL2015\\{1}", 
        AppDomain.CurrentDomain.BaseDirectory,
        "FPSQL2015.db");
    }

    #endregion

    #region Methods

    internal void InstallDatabase()
    {
      try
      {
        // Each step returns true once a valid database sits at the current path, and the chain
        // stops at the first success.
        if (TryToBackupValidDatabase()) return;
        if (TryToInstallFromLegacyDatabase()) return;
        if (TryToInstallFromBackupDatabase()) return;
        // Overwrites whatever file is at the current path and throws, into the catch below, if the
        // default file is missing.
        TryToInstallFromDefaultDatabase();

        // Last check after copying the default, because a default file under 7000 bytes would
        // still fail validation.
        if (!DoesValidDatabaseExist())
        {
          string _ExceptionDescription = "Flow Professor Database Installation failed";
          Exception _Exception = new Exception(_ExceptionDescription);
          throw _Exception;
        }
      }
      catch(Exception _Exception)
      {
        // The exception is shown on a thread-pool task, so InstallDatabase returns without waiting
        // for the user.
        Task.Run(() =>
        {
          MessageBoxResult _MessageBoxResult = MessageBox.Show(_Exception.Message, "Database Error", MessageBoxButton.OK, MessageBoxImage.Error);
          return _MessageBoxResult;
        });
      }
    }

    private void BackupDatabase()
    {
      FileBackUpHelper _FileBackUpHelper = new FileBackUpHelper(_DatabasePath);
      // A failed backup throws; because TryToBackupValidDatabase calls this, the failure reaches
      // InstallDatabase's catch even though the database itself is valid.
      bool _result = _FileBackUpHelper.BackUp();
      if (_result == false)
      {
        string _ExceptionDescription = "FP Database back up failed";
        Exception _Exception = new Exception(_ExceptionDescription);
        throw _Exception;
      }
    }

    private bool CopyLegacyDatabaseToCurrentLocation()
    {
      try
      {
        // This overload of File.Copy refuses to overwrite, so any file already at the current path
        // makes the copy fail and return false.
        File.Copy(_LegacyDatabasePath,_DatabasePath);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    private bool DoesDatabaseExist()
    {
      return DoesDatabasePathExist(_DatabasePath);
    }

    private bool DoesDatabasePathExist(string path)
    {
      bool _Result = File.Exists(path);
      if (_Result == true) return true;
      return false;
    }

    private bool DoesValidDatabaseExist()
    {
      if (!DoesDatabaseExist()) return false;
      // Validity means the file exists and is not below the 7000-byte threshold.
      if (GetIsDatabaseEmpty()) return false;
      return true;
    }

    private bool DoesValidLegacyDatabaseExist()
    {
      if (!DoesDatabasePathExist(_LegacyDatabasePath)) return false;
      if (GetIsLegacyDatabaseEmpty()) return false;
      return true;
    }

    private bool GetIsDatabaseEmpty()
    {
      try
      {
        var _Result = GetIsDatabasePathEmpty(_DatabasePath);
        return _Result;
      }
      catch (Exception)
      {
        // A read error here counts as not empty.
        return false;
      }
    }

    private bool GetIsDatabasePathEmpty(string path)
    {
      try
      {
        FileInfo _FileInfo = new FileInfo(path);
        long _FileLength = _FileInfo.Length;
        // Files of 6999 bytes or fewer count as empty, while 7000 bytes counts as filled.
        if (_FileLength < 7000) return true;
      }
      catch (Exception)
      {
        // A missing file makes the length read throw, which also yields not empty; callers check
        // existence first.
        return false;
      }
      return false;
    }

    private bool GetIsLegacyDatabaseEmpty()
    {
      try
      {
        var _Result = GetIsDatabasePathEmpty(_LegacyDatabasePath);
        return _Result;
      }
      catch (Exception)
      {
        return false;
      }
    }

    private bool RestoreDataBase()
    {
      try
      {
        FileBackUpHelper _FileBackUpHelper = new FileBackUpHelper(_DatabasePath);
        bool _Result = _FileBackUpHelper.Restore();
        if (_Result == true) return true;
      }
      catch (Exception)
      {
        return false;
      }
      return false;
    }

    private bool TryToBackupValidDatabase()
    {
      if (!DoesValidDatabaseExist()) return false;
      BackupDatabase();
      return true;
    }

    private bool TryToInstallFromBackupDatabase()
    {
      // The restore result is ignored, and success is judged only by whether a valid database is
      // now present.
      RestoreDataBase();
      return DoesValidDatabaseExist();
    }

    private void TryToInstallFromDefaultDatabase()
    {
      if (!DoesDatabasePathExist(_DefaultDatabasePath))
      {
        throw new Exception(string.Format("Default database file was not found at:\r{0}",_DefaultDatabasePath));
      }
      File.Copy(_DefaultDatabasePath, _DatabasePath, true);
    }

    private bool TryToInstallFromLegacyDatabase()
    {
      if (DoesValidLegacyDatabaseExist())
      {
        // The copy result is ignored; a small invalid file already at the current path blocks the
        // copy, and this step then fails.
        CopyLegacyDatabaseToCurrentLocation();
      }
      return DoesValidDatabaseExist();
    }

    #endregion
  }
}
