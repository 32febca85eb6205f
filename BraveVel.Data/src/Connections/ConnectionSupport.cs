/*
 * Static helpers that read a named connection string from application configuration and pull the
 * database file path out of a connection string. The directory lookup and the path-replacement
 * helper both build on that path lookup.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;

namespace BraveVel.Data.Connections
{
    public static class ConnectionSupport
    {
        public static string GetConnectionStringFromConnectionName(string connectionStringName)
        {
            // A name with no configuration entry makes the indexer return null, so reading
            // ConnectionString throws.
            string connectionstring = ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder();
            connectionStringBuilder.ConnectionString = connectionstring;
            return connectionStringBuilder.ConnectionString;
        }

        public static string ChangeConnectionStringDatabaseFile(string connectionstring, string filepath)
        {
            string newconnectionstring = string.Empty;
            string oldfilepath = GetDatabaseFilePath(connectionstring);
            // Replaces every occurrence of the old path text. An empty old path, as returned when
            // no data source is found, makes Replace throw.
            newconnectionstring = connectionstring.Replace(oldfilepath, filepath);
            return newconnectionstring;
        }

        public static string GetDatabaseFilePath(string connectionstring)
        {
            string[] delim1 = { ";" };
            string[] delim2 = { "=" };
            string datasource = string.Empty;

            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder();
            connectionStringBuilder.ConnectionString = connectionstring;
            // Searches the parsed values rather than the keys, so the data source is found inside
            // a nested value that is itself a connection string. Example: the value "data
            // source=C:\db\app.db;Persist Security Info=False" splits on ";" and then on "=" to
            // give "C:\db\app.db". With no match the result is empty.
            foreach (string value in connectionStringBuilder.Values)
            {
                if (value.ToLower().Replace(" ", string.Empty).StartsWith("datasource="))
                {
                    string[] keys = value.Split(delim1, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string key in keys)
                    {
                        if (key.ToLower().Replace(" ", string.Empty).StartsWith("datasource="))
                        {
                            string[] attribs = key.Split(delim2, StringSplitOptions.RemoveEmptyEntries);
                            datasource = attribs[1];
                            return datasource;
                        }
                    }
                }
            }
            return string.Empty;
        }

        public static string GetDatabaseDirectory(string connectionstring)
        {
            return Path.GetDirectoryName(GetDatabaseFilePath(connectionstring));
        }
    }
}
