using System;
using System.Windows.Forms;
using PlanBuilder.Forms;
using System.Reflection;
using System.Configuration;
using System.IO;

namespace PlanBuilder
{
    static class Program
    {

       

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool trialVersion = true;
          

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string configfile = "Guidance.xml";
            string userName = "";
            // Relies on the working directory, not the executable path; if it holds no "AppData"
            // segment the guidance file is not copied at all.
            string originalAppDir = System.Environment.CurrentDirectory;
            //check if AppData is in the originalAppDir
            if (originalAppDir.Contains("AppData"))
            { 
              //get the first index of the AppData position
                userName= originalAppDir.Substring(0, originalAppDir.IndexOf("AppData"));
                // The prefix kept before "AppData" still ends in a separator, so plain
                // concatenation yields a valid path.
                string sCompanyDataDir = userName + @"AppData\Roaming\TORRIVAN\";
                string sProductNameDataDir = Path.Combine(sCompanyDataDir, "Food Safety Plan Builder");
                if (!Directory.Exists(sProductNameDataDir))
                {
                    Directory.CreateDirectory(sProductNameDataDir);
                }
                string sourceDir = userName+@"AppData\Roaming\TORRIVAN\Food Safety Plan Builder";
                string sourceFile = System.IO.Path.Combine(originalAppDir, configfile);
                string destFile = System.IO.Path.Combine(sourceDir, configfile);
                // Overwrites any existing copy, so the user's roaming copy is replaced by the
                // installed file on every start; without a source file there is nothing to copy.
                if (File.Exists(sourceFile))
                    System.IO.File.Copy(sourceFile, destFile, true);
                
            }
            SplashForm.ShowSplashScreen();
     
            MainForm mainForm = new MainForm();
            // The main window is fully constructed before the splash closes, so the splash covers
            // its load time.
            SplashForm.CloseForm();
            System.Threading.Thread.Sleep(1000);
            if (!trialVersion)
            {
                Application.Run(mainForm);
            }
            else
            {
                // Only evaluation builds reach the expiry check; a full build runs the window
                // unconditionally.
                if (!IsExpired())
                {
                    mainForm.Text = mainForm.Text + " - Evaluation Version";
                    Application.Run(mainForm);
                }
                else
                {
                    // On expiry the already constructed main window is never shown and the process
                    // ends after this dialog closes.
                    MessageB m = new MessageB("Food Safety Plan Builder has expired!", "Information", "OK", "Error");
                    m.ShowDialog();
                }
            }
        }

        private static bool IsExpired()
        {
            const int major = 1;
            const int minor = 1;
            const int build = 8;
            bool isExpired = false;
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            DateTime expireDate = new DateTime(2099, 2, 25);
            // Expiry applies only when the assembly version is exactly 1.1.8; any other build
            // never expires regardless of date.
            if (version.Major == major && version.Minor == minor && version.Build == build && DateTime.Now > expireDate)
                isExpired = true;
            return isExpired;
        }

        /// <summary>
        /// Falls back to the application's base folder unless the configured subfolder already
        /// exists under roaming data; it never creates the folder.
        /// </summary>
        private static void SetDataDirectory()
        {
            // Initialize the AppDomain path
            AppDomain appDomain = AppDomain.CurrentDomain;

            // By default the AppDomain path points to the application's BIN folder
            string dataDirectory = appDomain.BaseDirectory;

            // Read the user specified folder name from the *.config file
            string userDefinedFolder = ConfigurationManager.AppSettings["DataDirectory"];

            // If DataDirectory exists in the config file then use it
            if (!String.IsNullOrEmpty(userDefinedFolder)) {
                string systemAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Generate full path to the user specified data folder located in the Application Data folder
                string appDataFolder = Path.Combine(systemAppDataDir, userDefinedFolder);

                // Now check if the folder 'exists' on the file system
                if (Directory.Exists(appDataFolder)) {
                    // If the folder exists then set it as a value for the DataDirectory key
                    dataDirectory = appDataFolder;
                }
            }

            // Set the value for the DataDirectory key
            appDomain.SetData("DataDirectory", dataDirectory);
        }

    }

    
}
