/*
 * Copies a blank database file from a default folder to an install folder, but only when the
 * install location has no usable database yet. Both CreateNewDatabase overloads first store the
 * folders and file name in static fields that every helper reads, so each call overwrites the
 * previous call's values. The first overload takes the default folder from the current working
 * directory.
 */
using System;
using System.IO;

namespace BraveVel.Data.Support
{
    public static class FileSupport
    {
        private static string _DefaultFilePath;
        private static string _InstallFilePath;
        private static string _FileName;

        public static bool CreateNewDatabase(string fileName, string installFilePath)
        {
            _DefaultFilePath = Directory.GetCurrentDirectory();
            _InstallFilePath = installFilePath;
            _FileName = fileName;
            return CanDefaultDatabaseBeInstalled() && InstallDatabaseAtLocation();
        }

        public static bool CreateNewDatabase(string fileName, string installFilePath, string defaultFilePath)
        {
            _DefaultFilePath = defaultFilePath;
            _InstallFilePath = installFilePath;
            _FileName = fileName;
            return CanDefaultDatabaseBeInstalled() && InstallDatabaseAtLocation();
        }

        /// <summary>
        /// Returns true only for a readable file shorter than minimumSize. The default of 1 makes a
        /// zero-byte file count as empty. Any exception, such as a missing file, yields false.
        /// </summary>
        private static bool GetIsDatabasePathEmpty(string path, long minimumSize = 1)
        {
            try
            {
                var file = new FileInfo(path);
                var length = file.Length;
                if (length < minimumSize) return true;
            }
            catch (Exception)
            { }
            return false;
        }

        private static bool CanDefaultDatabaseBeInstalled()
        {
            if (!DoesDatabaseExist() && DoesBlankDatabaseExist())
                return true;

            return false;
        }

        private static bool DoesDatabaseExist()
        {
            if (!File.Exists(GetDatabaseLocation()))
                return false;

            if (GetIsDatabasePathEmpty(GetDatabaseLocation()))
                return false;

            return true;
        }

        private static String GetDatabaseLocation()
        {
            // Joins the folder and file name with a backslash: "C:\Data" and "app.db" give
            // "C:\Data\app.db".
            return string.Format("{0}\\{1}", _InstallFilePath, _FileName);
        }

        private static bool DoesBlankDatabaseExist()
        {
            if (File.Exists(GetBlankDatabaseLocation()))
                return true;

            return false;
        }

        private static String GetBlankDatabaseLocation()
        {
            return string.Format("{0}\\{1}", _DefaultFilePath, _FileName); 
        }

        private static bool InstallDatabaseAtLocation()
        {
            try
            {
                // Overwrite is required because a zero-byte file may already sit at the target.
                // Any copy failure is swallowed and reported as false.
                File.Copy(GetBlankDatabaseLocation(), GetDatabaseLocation(), true);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
    }
}
