/*
 * Keeps a copy of one file next to it, named with ".BackUp" appended, so "a.cfg" pairs with
 * "a.cfg.BackUp". BackUp copies the file to that name and Restore copies it back. Each call locks
 * the instance, so the two calls on one helper never overlap. Both return false when the source is
 * missing or empty, or when the copy throws; the exception is swallowed.
 */
using System.IO;

namespace Belrador.MVVM.Utils.FileBackUp
{
    public sealed class FileBackUpHelper
    {
        string _CurrentFilePath;

        string _BackUpFilePath;


        public FileBackUpHelper(string filePath)
        {
            _CurrentFilePath = filePath;
            _BackUpFilePath = filePath + ".BackUp";
        }

        public bool BackUp()
        {
            lock (this)
            {
                return TryMakeBackUpCopy();
            }
        }



        public bool Restore()
        {
            lock (this)
            {
                return TryRestoreFromBackUp();
            }
        }



        bool TryMakeBackUpCopy()
        {
            if (!File.Exists(_CurrentFilePath))
            {
                return false;
            }
            try
            {
                FileInfo fInfo = new FileInfo(_CurrentFilePath);

                // An empty file is not copied, so it can never overwrite an existing backup.
                if (fInfo.Length <= 0)
                {
                    return false;
                }
                // Overwrite is set to true, so each backup replaces the previous one.
                File.Copy(_CurrentFilePath, _BackUpFilePath, true);
                return true;
            }
            catch (System.Exception) { }

            return false;
        }



        private bool TryRestoreFromBackUp()
        {
            if (!File.Exists(_BackUpFilePath))
            {
                return false;

            }

            try
            {
                FileInfo fInfo = new FileInfo(_BackUpFilePath);
                // An empty backup is never restored over the current file.
                if (fInfo.Length <= 0)
                {
                    return false;
                }
                File.Copy(_BackUpFilePath, _CurrentFilePath, true);
                return true;
            }
            catch (System.Exception) { }

            return false;
        }


    }
}
