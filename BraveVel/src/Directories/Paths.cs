using System.IO;

namespace BraveVel.Directories
{
    /// <summary>
    /// Base paths class
    /// </summary>
    public abstract class Paths
    {
        #region Data...

        /// <summary>
        /// Subdirectory path for calibration
        /// </summary>
        protected const string CALIBRATION = @"Calibration\";

        /// <summary>
        /// Subdirectory path for configuration
        /// </summary>
        protected const string CONFIGURATION = @"Configuration\";

        /// <summary>
        /// Subdirectory path for methods
        /// </summary>
        protected const string METHODS = @"Methods\";

        /// <summary>
        /// Subdirectory path for sequences
        /// </summary>
        protected const string SEQUENCES = @"Sequences\";

        /// <summary>
        /// Subdirectory path for applications
        /// </summary>
        private const string APPLICATIONS = @"Applications\";

        /// <summary>
        /// Subdirectory path for data
        /// </summary>
        private const string DATA = @"Data\";

        /// <summary>
        /// Subdirectory path for database
        /// </summary>
        private const string DATABASE = @"Database\";

        /// <summary>
        /// Subdirectory path for SmartLabs
        /// </summary>
        private const string SMARTLABS = @"SmartLabs\";

        /// <summary>
        /// Access to the application data directory
        /// </summary>
        public abstract string ApplicationData { get; }

        /// <summary>
        /// This default is always replaced by the constructor, which sets the field in every case.
        /// </summary>
        private readonly string _InstallDisk = @"C:\";

        #endregion

        #region ctors...

        /// <summary>
        /// Initializes a new instance of the <see cref="Paths"/> class.
        /// </summary>
        /// <param name="installDisk">Drive where the software and application data is housed</param>
        public Paths(string installDisk = @"C:\")
        {
            // The disk must end with a separator, because paths are joined by plain concatenation.
            // For example, "D:" would produce "D:SmartLabs\".
            _InstallDisk = installDisk;
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Combined path of ApplicationData and Database
        /// </summary>
        public string Database
        {
            // Every subfolder constant ends with a backslash, so results can be joined again or
            // have a file name appended directly.
            get { return Combine(ApplicationData, DATABASE); }
        }

        /// <summary>
        /// Combined path of SmartLabs and Applications
        /// </summary>
        public string Applications
        {
            // For example, the default disk gives @"C:\SmartLabs\Applications\".
            get { return Combine(SmartLabs, APPLICATIONS); }
        }

        /// <summary>
        /// Combined path of ApplicationData and Calibration
        /// </summary>
        public string Calibration
        {
            get { return Combine(ApplicationData, CALIBRATION); }
        }

        /// <summary>
        /// Combined path of ApplicationData and Configuration
        /// </summary>
        public string Configuration
        {
            get { return Combine(ApplicationData, CONFIGURATION); }
        }

        /// <summary>
        /// Combined path of SmartLabs and Data
        /// </summary>
        public string Data
        {
            get { return Combine(SmartLabs, DATA); }
        }

        /// <summary>
        /// Combined path of ApplicationData and Method
        /// </summary>
        public string Methods
        {
            get { return Combine(ApplicationData, METHODS); }
        }

        /// <summary>
        /// SmartLab path based on the InstallDisk and SmartLabs constant subdirectry
        /// </summary>
        public string SmartLabs
        {
            get { return DiskCombine(SMARTLABS); }
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Base set of directories to create. <br/>
        /// Override and call as base to expand as needed
        /// </summary>
        public virtual void CreateDirectories()
        {
            // Parents are created before children. ApplicationData comes before Methods,
            // Calibration, Configuration and Database, which sit inside it.
            // Directory.CreateDirectory would also create the parents anyway.
            CreateDirectory(SmartLabs);

            CreateDirectory(Applications);

            CreateDirectory(Data);

            CreateDirectory(ApplicationData);

            CreateDirectory(Methods);

            CreateDirectory(Calibration);

            CreateDirectory(Configuration);

            CreateDirectory(Database);
        }

        /// <summary>
        /// Helps to combine two strings into a single path string. <br/>
        /// Helps to eliminate code duplication, via prefix and suffix
        /// </summary>
        /// <param name="prefix">Starting portion of the string</param>
        /// <param name="suffix">Ending portion of the string</param>
        /// <returns>Combined path string</returns>
        protected string Combine(string prefix, string suffix)
        {
            // This is plain concatenation, not Path.Combine. No separator is added and an absolute
            // suffix does not reset the path.
            return string.Format("{0}{1}", prefix, suffix);
        }

        /// <summary>
        /// Reusable helper for creating directories where duplicated code can be eliminated
        /// </summary>
        /// <param name="path">Path to create if it doesn't exist</param>
        protected void CreateDirectory(string path)
        {
            // Creating an existing folder is harmless. Access or path errors still throw.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Prepends the InstallDisk to the path provided.
        /// <example>I.e.<br/>
        /// InstallDisk = @"C:\". <br/>
        /// Path = @"Data\"
        /// Return will be @"C:\Data\"
        /// </example>
        /// </summary>
        /// <param name="path">Path to side disk drive letter to</param>
        /// <returns>Formatted path</returns>
        protected string DiskCombine(string path)
        {
            // This is a simple prefix. The disk string must carry its own trailing backslash.
            return string.Format("{0}{1}", _InstallDisk, path);
        }

        #endregion
    }
}
