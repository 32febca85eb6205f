using System.IO;
using System.Resources;

namespace BraveVel.Directories
{
    /// <summary>
    /// Base directory Files class
    /// </summary>
    /// <typeparam name="TPaths">Type of <see cref="Paths"/></typeparam>
    public abstract class Files<TPaths>
        where TPaths : Paths
    {
        #region Data...

        private TPaths _Paths;

        /// <summary>
        /// Required ResourceManager as set in the subclass
        /// </summary>
        protected abstract ResourceManager ResourceManager { get; }

        #endregion

        #region ctors...

        /// <summary>
        /// Initializes a new instance of the <see cref="Files{TPaths}"/> class.
        /// </summary>
        /// <param name="paths">Paths object</param>
        public Files(TPaths paths)
        {
            // The paths object is kept without a null check. A null here fails later, on the first
            // use of Calibration.
            _Paths = paths;
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Access to the paths Property on the files directory
        /// </summary>
        protected TPaths Paths
        {
            get { return _Paths; }
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Helper method for verifying and/or installing a unicard
        /// </summary>
        /// <param name="filename">Filename of unicard</param>
        protected bool DoesUnicardModelExist(string filename)
        {
            // Calibration already ends with a backslash, so only the name is appended, without an
            // extension. For example, "Cal1" becomes "...\Calibration\Cal1.xml".
            string filenameWithPath = string.Format("{0}{1}.xml", _Paths.Calibration, filename);

            // check if it exists!
            if (File.Exists(filenameWithPath))
                return true;

            return false;
        }

        /// <summary>
        /// Helper method for verifying and/or installing a unicard
        /// </summary>
        /// <param name="filename">Filename of unicard</param>
        protected void InstallUnicard(string filename)
        {
            // An existing file is never overwritten, so edits made on disk to a unicard survive
            // reinstalls.
            if (!DoesUnicardModelExist(filename))
            {
                CopyUnicardModel(filename);
            }
        }

        /// <summary>
        /// Helper method for creating unicard xml files
        /// </summary>
        /// <param name="filename">File name to copy to calibration folder</param>
        private void CopyUnicardModel(string filename)
        {
            string filenameWithPath = string.Format("{0}{1}.xml", _Paths.Calibration, filename);

            // The resource key is the bare file name. If the resource is missing, GetString
            // returns null and WriteAllText writes an empty file. The Calibration folder must
            // already exist, or this throws.
            File.WriteAllText(filenameWithPath, ResourceManager.GetString(filename));
        }

        /// <summary>
        /// Helper method to verify a file exists and write resources as needed
        /// </summary>
        /// <param name="filepath">Full path and file name</param>
        /// <param name="resourcename">Resourcename to use as contents</param>
        /// <param name="overwriteExisting">Flag to overwrite existing file, default false</param>
        protected void InstallFile(string filepath, string resourcename, bool overwriteExisting = false)
        {
            // With overwrite set, any local changes in the file are replaced by the resource
            // contents.
            if (overwriteExisting)
            {
                File.WriteAllText(filepath, ResourceManager.GetString(resourcename));
            }
            else
            {
                if (!File.Exists(filepath))
                    File.WriteAllText(filepath, ResourceManager.GetString(resourcename));
            }
        }

        #endregion
    }
}
