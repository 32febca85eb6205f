/*
 * Appends lines to a text file, creating the file if needed, and writes any failure's message and
 * stack trace to Trace instead of throwing; the two constants are marker lines for report text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace WelvoVel.Utils
{
    public static class ReportLogHelper
    {
        public const string END_OF_REPORT = @"======================END OF REPORT========================";
        public const string SECTION_SEPARATOR = @"====================================================================================";

        public static void WriteLogToFile(string path, IEnumerable<string> linesToWrite)
        {
            try
            {
                // Lines written before a failure stay in the file, and exceptions raised while
                // enumerating linesToWrite are caught too.
                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    foreach (string line in linesToWrite)
                    {
                        sw.WriteLine(line);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
            }
        }
    }
}
