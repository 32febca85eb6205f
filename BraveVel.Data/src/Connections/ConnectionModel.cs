/*
 * Resolves the database connection for a caller that passes either a configuration entry name or a
 * full connection string. The constructor classifies the input and fills ConnectionString, either
 * directly or from the named configuration entry. It then derives the database file path and
 * directory from that string, so those two must be computed after ConnectionString is set.
 */
using BraveVel.Data.Reporting;
using System;

namespace BraveVel.Data.Connections
{
    public class ConnectionModel
    {
        public ConnectionModel(string nameOrConnectionString)
        {
            IsConnectionString = GetIsNameOrConnectionString(nameOrConnectionString);

            if (IsConnectionString)
            {
                ConnectionString = nameOrConnectionString;
            }
            else
            {
                DefaultConnectionStringName = nameOrConnectionString;
                ConnectionString = GetDefaultConnectionString();
            }
            DatabaseFilePath = GetDatabaseFilePath();
            DatabaseDirectory = GetDatabaseDirectory();
        }

        public string ConnectionString { get; private set; }
        public string DatabaseFilePath { get; private set; }
        public string DatabaseDirectory { get; private set; }
        public string DefaultConnectionStringName { get; private set; }
        public bool IsConnectionString { get; private set; }

        private string GetDefaultConnectionString()
        {
            return ConnectionSupport.GetConnectionStringFromConnectionName(DefaultConnectionStringName);
        }

        private string GetDatabaseFilePath()
        {
            return ConnectionSupport.GetDatabaseFilePath(ConnectionString);
        }

        private string GetDatabaseDirectory()
        {
            return ConnectionSupport.GetDatabaseDirectory(ConnectionString);
        }

        /// <summary>
        /// Returns true only when the input, lowercased with spaces removed, begins with
        /// "metadata"; anything else is treated as a configuration name. A null input throws on
        /// ToLower.
        /// </summary>
        private bool GetIsNameOrConnectionString(string nameOrConnectionString)
        {
            if (nameOrConnectionString.ToLower().Replace(" ", string.Empty).StartsWith("metadata"))
            {
                return true;
            }
            return false;
        }
    }
}
