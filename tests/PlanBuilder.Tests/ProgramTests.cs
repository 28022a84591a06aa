/*
 * Exercises the main window and its dialogs end to end, checking the plan, settings and dirty flag
 * held by the GuidanceManager singleton. Each test builds a MainForm through Start, then calls its
 * plan methods or clicks its menu items, and answers any dialog that appears through the handler
 * passed to Ui.Answer. GuidanceManager.Instance outlives each form, so recent files and settings
 * written by one step are seen by the next. Plan files are written under TestSetup.TempDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PlanBuilder.Forms;
using PlanBuilderBRL;
using PlanBuilderBRL.Forms;
using PlanBuilderDAL;
using Xunit;

namespace PlanBuilder.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Sets the process-wide working directory to the test output folder, so relative files
        /// resolve there. It then clears ResponseUpdated after the form is built, so later NewPlan
        /// calls go ahead without the unsaved-changes question.
        /// </summary>
        static MainForm Start()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            MainForm form = new MainForm();
            GuidanceManager.Instance.ResponseUpdated = false;
            return form;
        }

        [Fact]
        public void MainFormStartsWithANewPlanFromTheShippedGuidance()
        {
            using (MainForm form = Start())
            {
                GuidanceManager gm = GuidanceManager.Instance;
                Assert.Null(gm.ResponseFileName);
                // A fresh plan comes from the guidance beside the binaries, so its first heading
                // and the report header setting already exist, while ResponseFileName stays null
                // until a save or open.
                Assert.Equal("Supply-Chain Preventive Controls", gm.Response.items[0].label);
                Assert.NotNull(gm.Config.configItems.FirstOrDefault(i => i.itemName == ConfigXML.REPORT_HEADER));
                Assert.Equal("Plan Builder", form.Text);
                Assert.NotNull(PlanBuilder.Properties.Resources.Icon);
            }
        }

        [Fact]
        public void StartsFromAFolderUnderAppDataWithoutTheGuidanceFile()
        {
            // Start runs once from the test output folder, touching GuidanceManager.Instance
            // there, before the working directory moves to an AppData folder that lacks the
            // guidance file.
            Start().Dispose();
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(TestSetup.TempDir(), "AppData")).FullName;
            string title = null;
            // Program.Main runs the window synchronously on this thread, so the test cannot close
            // it directly. A Windows Forms timer ticks on that message loop every 100 ms, records
            // each visible MainForm's title, clears the dirty flag so closing is not held up by a
            // save question, and closes the form so the invoked Main can return.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a copy because closing a form removes it from Application.OpenForms
                // during the loop; the Visible filter skips forms not yet shown.
                foreach (MainForm f in Application.OpenForms.OfType<MainForm>().Where(f => f.Visible).ToList())
                {
                    title = f.Text;
                    GuidanceManager.Instance.ResponseUpdated = false;
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                // Main is non-public, static and takes no parameters, so it is invoked with no
                // target and no arguments.
                typeof(MainForm).Assembly.GetType("PlanBuilder.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                // Runs even when Main throws, so the timer stops and later tests again start from
                // the test output folder.
                timer.Dispose();
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }
            Assert.Equal("Plan Builder - Evaluation Version", title);
        }

        [Fact]
        public void PlanIsSavedAndReopenedThroughTheMainForm()
        {
            using (MainForm form = Start())
            {
                // SavePlanTo also creates a documents folder named after the plan file without its
                // extension: saving TempDir/Dairy.xml creates TempDir/Dairy/Documents.
                string file = Path.Combine(TestSetup.TempDir(), "Dairy.xml");
                GuidanceManager.Instance.Company.companyName = "Dairy Farm";
                form.SavePlanTo(file);
                Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(file), "Dairy", "Documents")));

                form.NewPlan();
                Assert.Null(GuidanceManager.Instance.ResponseFileName);
                form.OpenPlan(file);
                Assert.Equal("Dairy Farm", GuidanceManager.Instance.Response.company.companyName);
                // Reopening puts the file at the top of the recent-files menu.
                var recent = Ui.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                Assert.Equal(file, recent.DropDownItems[0].Text);

                string copy = Path.Combine(Path.GetDirectoryName(file), "DairyCopy.xml");
                form.SavePlanTo(copy);
                Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(file), "DairyCopy", "Documents")));
                string third = Path.Combine(Path.GetDirectoryName(file), "DairyThird.xml");
                form.SavePlanTo(third);
                // Recent files are kept newest first: saving Dairy.xml, DairyCopy.xml, then
                // DairyThird.xml leaves third, copy, file at the top.
                Assert.Equal(new[] { third, copy, file }, GuidanceManager.Instance.Config.recentFiles.Take(3));

                // The documents folder follows the plan's current file: Moved.xml, a copy of
                // Dairy.xml, resolves to Moved/Documents once saved under its own name.
                string moved = Path.Combine(TestSetup.TempDir(), "Moved.xml");
                File.Copy(file, moved);
                form.OpenPlan(moved);
                form.SavePlanTo(moved);
                Assert.Equal(Path.Combine(Path.GetDirectoryName(moved), "Moved", "Documents"), GuidanceManager.Instance.PlanDocumentsDirectory);
                Assert.True(Directory.Exists(GuidanceManager.Instance.PlanDocumentsDirectory));
            }
        }

        [Fact]
        public void UnsavedChangesAreAskedAbout()
        {
            using (MainForm form = Start())
            {
                // With ResponseUpdated clear the call returns true without any dialog; it is not
                // wrapped in Ui.Answer.
                Assert.True(form.ConfirmDiscardChanges());
                GuidanceManager.Instance.ResponseUpdated = true;
                ResponseXML plan = GuidanceManager.Instance.Response;
                // Cancel on the save question abandons NewPlan and keeps the same Response object;
                // No discards the changes and NewPlan replaces it.
                Ui.Answer(f => Ui.Click(f, "Cancel"), () => form.NewPlan());
                Assert.Same(plan, GuidanceManager.Instance.Response);
                Ui.Answer(f => Ui.Click(f, "No"), () => form.NewPlan());
                Assert.NotSame(plan, GuidanceManager.Instance.Response);

                GuidanceManager.Instance.ResponseUpdated = true;
                string file = Path.Combine(TestSetup.TempDir(), "Asked.xml");
                // The plan is first given a file, then marked changed again; answering Yes must
                // return true and leave ResponseUpdated false.
                GuidanceManager.Instance.SaveResponseToFile(file);
                GuidanceManager.Instance.ResponseUpdated = true;
                Ui.Answer(f => Ui.Click(f, "Yes"), () => Assert.True(form.ConfirmDiscardChanges()));
                Assert.False(GuidanceManager.Instance.ResponseUpdated);
            }
        }

        /// <summary>
        /// Fills sign, date and name on the current plan's signature, which the tests below treat
        /// as a signed plan.
        /// </summary>
        static void Sign()
        {
            SignatureXML signature = GuidanceManager.Instance.Signature;
            signature.sign = "J. Smith";
            signature.date = "2026-12-01";
            signature.name = "John Smith";
        }

        [Fact]
        public void SignedPlanAsksToContinueEditingOrCopy()
        {
            using (MainForm form = Start())
            {
                string file = Path.Combine(TestSetup.TempDir(), "Signed.xml");
                form.SavePlanTo(file);
                Sign();

                var seen = new List<string>();
                // The handler cancels every form it sees. Two forms appear, the first a
                // SignDialogForm; SavePlan then returns false and the signature is kept.
                Ui.Answer(f => { seen.Add(f.GetType().Name); f.DialogResult = DialogResult.Cancel; }, () => Assert.False(form.SavePlan()));
                Assert.Equal(typeof(SignDialogForm).Name, seen[0]);
                Assert.Equal(2, seen.Count);
                Assert.Equal("J. Smith", GuidanceManager.Instance.Response.signature.sign);

                // Continue Editing lets the save go ahead and clears the signature both in memory
                // and in the file written.
                Ui.Answer(f => Ui.Click(f, "Continue Editing"), () => Assert.True(form.SavePlan()));
                Assert.True(string.IsNullOrEmpty(GuidanceManager.Instance.Response.signature.sign));
                Assert.True(string.IsNullOrEmpty(ResponseXML.LoadFromFile(file).signature.sign));
            }
        }

        [Fact]
        public void LookingAtASignedPlanChangesNothingAndHazardEditsAreChanges()
        {
            // Builds one hazard-analysis step with three boxes ticked and a hazard, signs and
            // saves it, then reopens it. Moving between questions must leave ResponseUpdated false
            // and the signature intact, while a grid edit and a delete each set the flag.
            using (MainForm form = HazardAnalysisTests.Start())
            {
                HazardAnalysisTests.AddStep(form, "Milk: Step01: Receiving");
                HazardAnalysisTests.Select(form, "1a.");
                foreach (string box in new[] { "checkBox1", "checkBox4", "checkBox6" })
                    Ui.Click(HazardAnalysisTests.Part<CheckBox>(form, box));
                HazardAnalysisTests.AddHazard(form, "Biological", "Salmonella");
                Sign();
                string file = Path.Combine(TestSetup.TempDir(), "Looked.xml");
                GuidanceManager.Instance.SaveResponseToFile(file);

                form.OpenPlan(file);
                foreach (string question in new[] { "1a.", "2a.", "1a." })
                    HazardAnalysisTests.Select(form, question);
                Assert.False(GuidanceManager.Instance.ResponseUpdated);
                Assert.Equal("J. Smith", GuidanceManager.Instance.Response.signature.sign);

                DataGridView grid = HazardAnalysisTests.Part<DataGridView>(form, "dataGridView1");
                // Setting Value raises the grid's CellValueChanged event, which is enough to mark
                // the plan changed.
                grid.Rows[0].Cells["HazardName"].Value = "Listeria";
                Assert.True(GuidanceManager.Instance.ResponseUpdated);
                // Cleared so the next assertion shows that the delete alone sets the flag.
                GuidanceManager.Instance.ResponseUpdated = false;
                HazardAnalysisTests.Answering(() => HazardAnalysisTests.Part<Button>(form, "buttonDeleteNumber").PerformClick());
                Assert.Empty(GuidanceManager.Instance.Response.items1[1].CheckList);
                Assert.True(GuidanceManager.Instance.ResponseUpdated);
            }
        }

        [Fact]
        public void ReportHeaderAndPlanOptionsAreStoredInTheSettings()
        {
            using (MainForm form = Start())
            {
                // OK stores both the header text and the print-header option; the later Cancel
                // leaves "Plant 7" in place.
                Ui.Answer(f =>
                {
                    Ui.Field<TextBox>(f, "textBoxReportHeader").Text = "Plant 7";
                    Ui.Field<CheckBox>(f, "checkBoxPrintReportHeader").Checked = false;
                    Ui.Click(f, "OK");
                }, () => Ui.Field<ToolStripMenuItem>(form, "reportHeaderToolStripMenuItem").PerformClick());
                GuidanceManager gm = GuidanceManager.Instance;
                Assert.Equal("Plant 7", gm.ConfigItemValue(ConfigXML.REPORT_HEADER));
                Assert.False(gm.OptionItemEnabled(ConfigXML.PRINT_REPORT_HEADER));

                Ui.Answer(f => Ui.Click(f, "Cancel"), () => Ui.Field<ToolStripMenuItem>(form, "reportHeaderToolStripMenuItem").PerformClick());
                Assert.Equal("Plant 7", gm.ConfigItemValue(ConfigXML.REPORT_HEADER));

                var printGmp = Ui.Field<ToolStripMenuItem>(form, "printGMPToolStripMenuItem");
                bool before = gm.OptionItemEnabled(ConfigXML.PRINT_GMP);
                // After the Options drop-down opens, the GMP item's Checked state matches the
                // stored option. Clicking it flips the option both in memory and in Config.xml
                // beside the master self-assessment file, for example from false to true.
                Ui.Field<ToolStripMenuItem>(form, "optionsToolStripMenuItem").ShowDropDown();
                Assert.Equal(before, printGmp.Checked);
                printGmp.PerformClick();
                Assert.Equal(!before, gm.OptionItemEnabled(ConfigXML.PRINT_GMP));
                Assert.Equal(!before, ConfigXML.LoadFromFile(Path.Combine(Path.GetDirectoryName(gm.MasterSelfAssessmentFileName), "Config.xml")).optionItems.Single(o => o.optionName == ConfigXML.PRINT_GMP).enabled);
            }
        }

        [Fact]
        public void SystemInformationFillsBothBoxes()
        {
            using (MainForm form = Start())
            {
                string db = "", sys = "";
                // Both boxes are read before the window is closed; the first names the SQLite
                // database file and the second lists .NET versions and whether Config.xml exists.
                Ui.Answer(f =>
                {
                    db = Ui.Field<TextBox>(f, "textBoxDbInfo").Text;
                    sys = Ui.Field<TextBox>(f, "textBoxSysInfo").Text;
                    f.Close();
                }, () => Ui.Field<ToolStripMenuItem>(form, "systemInformationToolStripMenuItem").PerformClick());
                Assert.Contains("FDPB.sqlite", db);
                Assert.Contains(".NET Versions", sys);
                Assert.Contains("Config.xml (Exists)", sys);
            }
        }

        [Fact]
        public void MessageBoxReturnsThePressedButton()
        {
            // MessageB takes its text, caption, button set and icon as strings. ShowDialog returns
            // the DialogResult named after the button clicked, so clicking "No" gives
            // DialogResult.No.
            foreach (var answer in new[] { "Yes", "No", "Cancel" })
            {
                DialogResult result = DialogResult.None;
                Ui.Answer(f => Ui.Click(f, answer), () => result = new MessageB("Save?", "Question", "YesNoCancel", "Question").ShowDialog());
                Assert.Equal(answer, result.ToString());
            }
            DialogResult ok = DialogResult.None;
            Ui.Answer(f => Ui.Click(f, "OK"), () => ok = new MessageB("Done", "Information", "OK", "Information").ShowDialog());
            Assert.Equal(DialogResult.OK, ok);
            DialogResult yes = DialogResult.None;
            Ui.Answer(f => Ui.Click(f, "Yes"), () => yes = new MessageB("Delete?", "Warning", "YesCancel", "Warning").ShowDialog());
            Assert.Equal(DialogResult.Yes, yes);
        }

        [Fact]
        public void NameDialogRefusesABlankName()
        {
            // The dialog is titled Ingredient and offered a single empty name; OK with the name
            // blank brings up an Error message box.
            var dialog = new DialogForm("Ingredient", new List<string> { "" });
            var titles = new List<string>();
            DialogResult result = DialogResult.None;
            // The handler runs once for each form. For the dialog it only presses OK, which opens
            // the Error box. For the box it presses OK, types Sugar into the name combo, and
            // presses the dialog's OK again, which now closes it with DialogResult.OK.
            Ui.Answer(f =>
            {
                titles.Add(f.Text);
                if (f is MessageB)
                {
                    Ui.Click(f, "OK");
                    Ui.Field<ComboBox>(dialog, "comboBoxName").Text = "Sugar";
                }
                Ui.Click(dialog, "OK");
            }, () => result = dialog.ShowDialog());
            Assert.Equal(new[] { "Ingredient", "Error" }, titles);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Sugar", dialog.AnswerName);
        }
    }
}
