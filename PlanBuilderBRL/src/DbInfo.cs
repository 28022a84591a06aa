/*
 * Builds a list of text lines: the database path joined from the ApplicationData folder and
 * SysInfo's subfolder and file names, followed by either its size and last write time or a single
 * line saying the file does not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Describes the self-assessment database file kept in the per-user folder, for the System
    /// Information window.
    /// </summary>
    public class DbInfo
    {
        public List<string> GetDatabaseInfo()
        {
            List<string> infoList = new List<string>();
            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dbFile = Path.Combine(localAppDataFolder, SysInfo._subfolder, SysInfo._selfAssessmentDbFile);

            infoList.Add("Database: " + dbFile);
            if (File.Exists(dbFile))
            {
                FileInfo info = new FileInfo(dbFile);
                infoList.Add("Size: " + info.Length + " bytes");
                // LastWriteTime is local time, turned into text with the current culture's default
                // date format.
                infoList.Add("Last Modified: " + info.LastWriteTime);
            }
            else
            {
                infoList.Add("(Does not exist)");
            }
            return infoList;
        }
    }
}
