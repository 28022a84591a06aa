using System;
using System.IO;
using PlanBuilderBRL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlanBuilder.Tests
{
    static class TestSetup
    {
        /// <summary>
        /// Starts a new plan from the shipped Guidance.xml, copied to the per-user folder the way
        /// the program does at start.
        /// </summary>
        public static GuidanceManager NewPlan()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            GuidanceManager gm = GuidanceManager.Instance;
            gm.CopyBackupGuidanceXmlToUserDirectory(true);
            gm.CreateNewResponse(false);
            return gm;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pbtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
