/*
 * Gathers diagnostic text lines about the user, machine, operating system, installed .NET
 * Framework versions, processors and the application's data folder, and checks whether two data
 * files are present there. GetSysInfo is the main entry: it appends lines to one list in a fixed
 * order and calls the registry-based .NET scan and the WMI processor query, which append to that
 * same list through their ref parameter. Every file check builds its path the same way, from the
 * ApplicationData folder, the constant subfolder and a file name constant. No state is kept
 * between calls, so each method reads the system afresh.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;

namespace PlanBuilderBRL
{
    public class SysInfo
    {
        /// <summary>
        /// Relative folder under the user's ApplicationData path that holds the three data files
        /// named below; every path in this class starts from it.
        /// </summary>
        public const string _subfolder = @"TORRIVAN\Food Safety Plan Builder\";
        public const string _guidanceFile = "Guidance.xml";
        public const string _configFile = "Config.xml";
        public const string _selfAssessmentDbFile = "FDPB.sqlite";

        public SysInfo()
        {
        }

        /// <summary>
        /// Returns true only when both the data folder and the guidance file inside it exist; a
        /// missing folder returns false without probing the file.
        /// </summary>
        public bool DoesGuidanceXmlExistInUserDirectory()
        {
            bool result = false;

            // ApplicationData is the roaming profile folder, whatever the local variable is
            // called.
            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string fileDestFolder = System.IO.Path.Combine(localAppDataFolder, SysInfo._subfolder);

            if (System.IO.Directory.Exists(fileDestFolder))
            {
                string xmlFile = System.IO.Path.Combine(fileDestFolder, _guidanceFile);
                if (System.IO.File.Exists(xmlFile))
                {
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Same two-step check as the guidance lookup, applied to the self-assessment SQLite
        /// database file.
        /// </summary>
        public bool DoesSelfAssessmentDbFileExistInUserDirectory()
        {
            bool result = false;

            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string fileDestFolder = System.IO.Path.Combine(localAppDataFolder, SysInfo._subfolder);

            if (System.IO.Directory.Exists(fileDestFolder))
            {
                string xmlFile = System.IO.Path.Combine(fileDestFolder, _selfAssessmentDbFile);
                if (System.IO.File.Exists(xmlFile))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// The report order is fixed: user and admin flag, machine and domain, OS, bitness, .NET
        /// versions, processors, a "---" separator, current directory, then the data folder and its
        /// three files.
        /// </summary>
        public List<string> GetSysInfo()
        {
            string infoItem = "";
            List<string> infoList = new List<string>();

            bool isAdmin = IsUserLocalAdministrator();

            infoItem = "User: " + Environment.UserName + " : Local Admin=" + isAdmin.ToString();
            infoList.Add(infoItem);

            infoItem = "Machine Name: " + Environment.MachineName + " Domain:" + Environment.UserDomainName;
            infoList.Add(infoItem);

            System.OperatingSystem osInfo = System.Environment.OSVersion;
            infoItem = "Operating System: " + osInfo.Platform.ToString() + " " + osInfo.Version + " " + osInfo.ServicePack;
            infoList.Add(infoItem);


            // Starts with the 32-bit label, replaces it on a 64-bit OS, then appends the process
            // bitness; for example, a 64-bit OS running this as a 32-bit process yields " 64 bit
            // OS : 32 bit process.".
            infoItem = "  32 bit OS";
            if (Environment.Is64BitOperatingSystem)
            {
                infoItem = " 64 bit OS";
            }
            if (Environment.Is64BitProcess)
            {
                infoItem += " : 64 bit process.";
            }
            else
            {
                infoItem += " : 32 bit process.";
            }
            infoList.Add(infoItem);


            // Both helpers add their lines in place, so their output sits between the bitness line
            // and the separator.
            GetDotNetVersionsInstalled(ref infoList);
            GetProcessorInfo(ref infoList);

            infoList.Add("---");

            infoItem = "Current Directory: " + Environment.CurrentDirectory;
            infoList.Add(infoItem);

            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string fileDestFolder = System.IO.Path.Combine(localAppDataFolder, SysInfo._subfolder);

            // If the folder is missing, only one line is added and none of the three file lines
            // appear.
            if(System.IO.Directory.Exists(fileDestFolder))
            {
                infoList.Add(fileDestFolder + " (Exists)");
                string xmlFile = System.IO.Path.Combine(fileDestFolder, _configFile);
                if (System.IO.File.Exists(xmlFile))
                {
                    infoList.Add(xmlFile + " (Exists)");
                }
                else
                {
                    infoList.Add(xmlFile + " (Does not exist)");
                }
                xmlFile = System.IO.Path.Combine(fileDestFolder, _guidanceFile);
                if (System.IO.File.Exists(xmlFile))
                {
                    infoList.Add(xmlFile + " (Exists)");
                }
                else
                {
                    infoList.Add(xmlFile + " (Does not exist)");
                }
                xmlFile = System.IO.Path.Combine(fileDestFolder, _selfAssessmentDbFile);
                if (System.IO.File.Exists(xmlFile))
                {
                    infoList.Add(xmlFile + " (Exists)");
                }
                else
                {
                    infoList.Add(xmlFile + " (Does not exist)");
                }
            }
            else
            {
                infoList.Add(fileDestFolder + " (Does not exist)");
            }

            return infoList;
        }

        /// <summary>
        /// Adds a ".NET Versions" header, then one line per installed version found under the NDP
        /// registry key.
        /// </summary>
        public void GetDotNetVersionsInstalled(ref List<string> infoList)
        {


            infoList.Add(".NET Versions");

            // The 32-bit registry view is requested explicitly, so the same NDP key is read
            // whether this runs as a 32- or 64-bit process.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).
              OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                // Mono has no such key: the versions are reported as not available.
                if (ndpKey == null)
                {
                    infoList.Add(" Not available");
                    return;
                }
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    // Only subkeys whose names start with "v" are treated as versions; all other
                    // subkeys under NDP are skipped.
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string version = (string)versionKey.GetValue("Version", "");
                        string spValue = versionKey.GetValue("SP", "").ToString();
                        string sValue = versionKey.GetValue("Install", "").ToString();
                        // With no Install value, the name and version are listed without indent.
                        // With Install "1" and an SP, a line with an SP suffix is listed; for
                        // example, v3.0 with Version 3.0.1 and SP 2 gives " v3.0  3.0.1  SP2".
                        // Install "1" without an SP adds nothing at this level.
                        if (sValue == "")
                        {
                            infoList.Add(versionKeyName + "  " + version);
                        }
                        else
                        {
                            if (spValue != "" && sValue == "1")
                            {
                                infoList.Add(" " + versionKeyName + "  " + version + "  SP" + spValue);
                            }
                        }

                        // A version key with its own Version value is complete; only keys without
                        // one are searched one level deeper.
                        if (version != "")
                            continue;

                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            version = (string)subKey.GetValue("Version", "");
                            // spValue is refreshed only when the subkey has a Version, so a subkey
                            // without one keeps the SP value read earlier.
                            if (version != "")
                            {
                                spValue = subKey.GetValue("SP", "").ToString();
                            }
                            sValue = subKey.GetValue("Install", "").ToString();
                            // Subkeys without an Install value are labelled with the parent
                            // version key name. Installed ones use their own name, indented
                            // further, with or without an SP suffix, and any other Install value
                            // is left out.
                            if (sValue == "")
                            {
                                infoList.Add(" " + versionKeyName + "  " + version);
                            }
                            else
                            {
                                if (spValue != "" && sValue == "1")
                                {
                                    infoList.Add("    " + subKeyName + "  " + version + "  SP" + spValue);
                                }
                                else if (sValue == "1")
                                {
                                    infoList.Add("    " + subKeyName + "  " + version);
                                }
                            }
                        }
                    }
                }
            }

        }
        public void GetProcessorInfo(ref List<string> infoList)
        {
            // A ManagementException leaves the list as it is, keeping any lines already added; a
            // NotImplementedException adds one not-available line instead.
            try
            {
                System.Management.ManagementObjectSearcher searcher;
                searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2",
                                "SELECT * FROM Win32_Processor");
                // Each processor instance gets a banner followed by its raw Architecture, Caption,
                // Family and ProcessorId values.
                foreach (System.Management.ManagementObject queryObj in searcher.Get())
                {
                    infoList.Add("-----------------------------------");
                    infoList.Add("Win32_Processor instance");
                    infoList.Add("-----------------------------------");
                    infoList.Add(string.Format("Architecture: {0}", queryObj["Architecture"]));
                    infoList.Add(string.Format("Caption: {0}", queryObj["Caption"]));
                    infoList.Add(string.Format("Family: {0}", queryObj["Family"]));
                    infoList.Add(string.Format("ProcessorId: {0}", queryObj["ProcessorId"]));

                }
            }
            catch (System.Management.ManagementException)
            {
            }
            catch (NotImplementedException)
            {
                infoList.Add("Processor information: Not available");
            }
        }
        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role; any
        /// exception, including access denial, yields false instead of propagating.
        /// </summary>
        public bool IsUserLocalAdministrator()
        {
            bool result;

            try
            {
                //get the currently logged in user
                System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new
                        System.Security.Principal.WindowsPrincipal(user);
                // Under a filtered, non-elevated token this reports false even for a member of
                // Administrators.
                result = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            catch (System.UnauthorizedAccessException)
            {
                result = false;
            }
            catch (System.Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
