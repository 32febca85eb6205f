 
/*
 * Holds fixed names for the application folder and the database file, with and without extension,
 * plus a minimum database size.
 */
namespace SyreTro.Constants
{
    public static class AppConstants
    {
        public const long DATABASE_MINIMUM_SIZE = 7000;
        public const string APPLICATION_FOLDER_NAME = "FlowProfessor";
        public const string DATABASE_NAME = "FPSQL2015.db";
        public const string DATABASE_NAME_NO_EXT = "FPSQL2015";
    }
}
