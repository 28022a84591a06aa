/*
 * Runs the application window: a menu strip over two tabs, each holding a section control, and
 * both driven by the shared GuidanceManager and ViewManager instances. Every New, Open,
 * recent-file and window-close path first passes through ConfirmDiscardChanges. Saving runs
 * SavePlan, then SavePlanAs, then SavePlanTo, and SavePlanTo copies the plan's folder when the
 * name changes. Option menu items carry their setting key in Tag, so one opening handler and one
 * click handler serve every option.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using PlanBuilder.Properties;
using PlanBuilderBRL;
using PlanBuilderBRL.Forms;
using PlanBuilderDAL;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// The main window: the plan's file, options, reports and help menus over the section tabs.
    /// On start it puts the shipped guidance in the per-user folder, reads the settings and
    /// begins a new plan.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Shared by the open and save dialogs. The first pair in the filter is the one selected
        /// when a dialog opens.
        /// </summary>
        private const string PlanFileFilter = "Plan files (*.xml)|*.xml|All files (*.*)|*.*";

        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem recentFilesToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem reportHeaderToolStripMenuItem;
        private ToolStripMenuItem includeAllCommentsToolStripMenuItem;
        private ToolStripMenuItem includeImportantContactsToolStripMenuItem;
        private ToolStripMenuItem printCheckListsToolStripMenuItem;
        private ToolStripMenuItem printProductStepsToolStripMenuItem;
        private ToolStripMenuItem printGMPToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem foodSafetyPlanToolStripMenuItem;
        private ToolStripMenuItem processPreventiveToolStripMenuItem;
        private ToolStripMenuItem recallPlanToolStripMenuItem;
        private ToolStripMenuItem recordKeepingToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem systemInformationToolStripMenuItem;
        private TabControl tabControlMain;
        private TabPage tabPageSupplyChain;
        private PlanBuilder.Controls.BasicPlan2 basicPlan2;
        private TabPage tabPageHazardAnalysis;
        private PlanBuilder.Controls.HazardAnalysis hazardAnalysis;

        public MainForm()
        {
            InitializeComponent();
            this.Icon = Resources.Icon;
            ViewManager.Instance.MainForm = this;

            GuidanceManager.Instance.CopyBackupGuidanceXmlToUserDirectory();
            // Reading the settings creates Config.xml with its defaults when there is none.
            ConfigXML config = GuidanceManager.Instance.Config;
            // New plans come from the standard guidance: a custom guidance file holds only the
            // supply-chain section.
            GuidanceManager.Instance.CreateNewResponse(false);
            // The section controls show the blank plan, and the Recent Files menu is filled from
            // the settings just read.
            LoadSections();
            UpdateRecentFilesMenu();
        }

        /// <summary>
        /// Asks whether to save unsaved changes. False means the user cancelled.
        /// </summary>
        internal bool ConfirmDiscardChanges()
        {
            // When ResponseUpdated is false, no box is shown and the caller may go on.
            if (!GuidanceManager.Instance.ResponseUpdated)
                return true;

            // MessageB takes its buttons and icon as names. YesNoCancel gives the three outcomes
            // handled below.
            MessageB box = new MessageB("The plan has unsaved changes. Do you want to save them?", "Save Changes", "YesNoCancel", "Question");
            switch (box.ShowDialog(this))
            {
                // Yes saves first, and the caller goes on only if a save happened. For example, a
                // cancelled Save As dialog makes SavePlan return false here.
                case DialogResult.Yes:
                    return SavePlan();
                case DialogResult.No:
                    return true;
                // Cancel, or closing the box any other way, stops the caller.
                default:
                    return false;
            }
        }

        internal void NewPlan()
        {
            if (!ConfirmDiscardChanges())
                return;
            // The same call as in the constructor, so a new plan starts like the one at launch.
            GuidanceManager.Instance.CreateNewResponse(false);
            LoadSections();
        }

        /// <summary>
        /// Asks nothing about unsaved changes, since every caller here does that first. The file
        /// joins the settings' recent list and the menu is rebuilt from it.
        /// </summary>
        internal void OpenPlan(string fileName)
        {
            GuidanceManager.Instance.LoadResponseFromFile(fileName);
            LoadSections();
            GuidanceManager.Instance.UpdateRecentFileList(fileName);
            UpdateRecentFilesMenu();
        }

        /// <summary>
        /// Shows the open plan in the section tabs.
        /// </summary>
        private void LoadSections()
        {
            // Both section controls rebuild their trees from the plan GuidanceManager now holds,
            // so this follows every create or load.
            this.basicPlan2.Close();
            this.basicPlan2.LoadTreeNodes(true);
            this.hazardAnalysis.LoadTreeViewNodes(true, "0");
        }

        private void ShowTab(int tab)
        {
            // An index at or past the tab count, such as 2 with the two tabs here, is ignored.
            if (tab < this.tabControlMain.TabCount)
                this.tabControlMain.SelectedIndex = tab;
        }

        /// <summary>
        /// Lets either section control switch the visible tab through its TabChangeRequest event.
        /// </summary>
        private void section_TabChangeRequest(object sender, PlanBuilder.Controls.BasicPlan2.TabChangeEventArgs e)
        {
            ShowTab(e.TabIndex);
        }

        private void hazardAnalysis_TabChangeRequest(object sender, PlanBuilder.Controls.HazardAnalysis.TabChangeEventArgs e)
        {
            ShowTab(e.TabIndex);
        }

        /// <summary>
        /// Saves the plan under its name, or asks for one. A signed plan first asks whether to
        /// continue editing, which removes the signature, or to save a copy under a new name.
        /// </summary>
        internal bool SavePlan()
        {
            // A null name means the plan has not been saved yet, so Save becomes Save As.
            string fileName = GuidanceManager.Instance.ResponseFileName;
            if (fileName == null)
                return SavePlanAs();

            SignatureXML signature = GuidanceManager.Instance.Response.signature;
            // A signature counts only when its sign text is non-empty.
            if (signature != null && !string.IsNullOrEmpty(signature.sign))
            {
                SignDialogForm form = new SignDialogForm(signature.sign, signature.date, signature.name);
                // Any result but OK leaves the signed file untouched and saves a copy under a new
                // name instead. The result of that Save As is returned.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return SavePlanAs();
                // Cleared in memory before writing, so the file saved under the same name carries
                // no signature.
                GuidanceManager.Instance.ClearSignatureInfo();
            }
            SavePlanTo(fileName);
            return true;
        }

        internal bool SavePlanAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = PlanFileFilter;
                dialog.DefaultExt = "xml";
                // Cancelling returns false, and ConfirmDiscardChanges passes that on to stop a
                // close, open or new.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                SavePlanTo(dialog.FileName);
            }
            return true;
        }

        /// <summary>
        /// Writes the plan, and the plan's folder with its Documents folder beside it. Under a new
        /// name the old plan's folder is copied first.
        /// </summary>
        internal void SavePlanTo(string fileName)
        {
            // The name held before this save. It is null for a plan not saved yet, and then
            // nothing is copied.
            string oldFileName = GuidanceManager.Instance.ResponseFileName;
            // Full paths are compared so that a relative and an absolute form of the same file are
            // not taken as a new name. The comparison is case-sensitive, so names differing only
            // in case count as different.
            if (oldFileName != null && !string.Equals(Path.GetFullPath(oldFileName), Path.GetFullPath(fileName)))
                GuidanceManager.Instance.CopyDirectories(oldFileName, fileName);
            GuidanceManager.Instance.SaveResponseToFile(fileName);
            GuidanceManager.Instance.MakePlanDocumentsDirectory();
            // Only rebuilds the menu from the settings; this path itself adds nothing to the
            // recent list.
            UpdateRecentFilesMenu();
        }

        private void UpdateRecentFilesMenu()
        {
            // Cleared first so the items do not double on each call. Each item's text is the full
            // path, which the click handler opens.
            this.recentFilesToolStripMenuItem.DropDownItems.Clear();
            foreach (string fileName in GuidanceManager.Instance.Config.recentFiles)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(fileName);
                item.Click += new EventHandler(this.recentFileToolStripMenuItem_Click);
                this.recentFilesToolStripMenuItem.DropDownItems.Add(item);
            }
            // Disabled when the list is empty, so an empty submenu never opens.
            this.recentFilesToolStripMenuItem.Enabled = this.recentFilesToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewPlan();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asked before the file dialog, so cancelling the save prompt never shows that dialog.
            if (!ConfirmDiscardChanges())
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = PlanFileFilter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenPlan(dialog.FileName);
            }
        }

        private void recentFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item's text is the path exactly as stored in the settings list.
            string fileName = ((ToolStripMenuItem)sender).Text;
            if (!ConfirmDiscardChanges())
                return;
            // Checked after the save prompt. A missing file only shows an error; nothing here
            // changes the recent list.
            if (!File.Exists(fileName))
            {
                new MessageB("The plan " + fileName + " was not found.", "Error", "OK", "Error").ShowDialog(this);
                return;
            }
            OpenPlan(fileName);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SavePlan();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SavePlanAs();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Covers Exit, the window's close box and any other close. The window stays open when the
        /// user cancels or the save does not happen.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ConfirmDiscardChanges())
                e.Cancel = true;
        }

        private void reportHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GuidanceManager gm = GuidanceManager.Instance;
            // The dialog starts from the stored header text and its print option. Both are written
            // back only on OK.
            ReportHeaderForm form = new ReportHeaderForm(gm.ConfigItemValue(ConfigXML.REPORT_HEADER), gm.OptionItemEnabled(ConfigXML.PRINT_REPORT_HEADER));
            if (form.ShowDialog(this) != DialogResult.OK)
                return;
            gm.UpdateConfigItem(ConfigXML.REPORT_HEADER, form.ReportHeader);
            gm.UpdateOptionItem(ConfigXML.PRINT_REPORT_HEADER, form.IncludeReportHeader);
        }

        /// <summary>
        /// Checks are refreshed from the settings each time the menu opens. Separators and items
        /// without a Tag, such as Report Header, are skipped.
        /// </summary>
        private void optionsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in this.optionsToolStripMenuItem.DropDownItems)
            {
                ToolStripMenuItem option = item as ToolStripMenuItem;
                if (option != null && option.Tag != null)
                    option.Checked = GuidanceManager.Instance.OptionItemEnabled((string)option.Tag);
            }
        }

        private void optionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, Checked is already flipped when Click fires, so the new state is
            // the one stored.
            ToolStripMenuItem option = (ToolStripMenuItem)sender;
            GuidanceManager.Instance.UpdateOptionItem((string)option.Tag, option.Checked);
        }

        /// <summary>
        /// The plan report is one shared window; shown as a dialog it is only hidden when closed,
        /// so it opens again the next time.
        /// </summary>
        private void foodSafetyPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewManager.Instance.FoodSafetyPlanForm.ShowDialog(this);
        }

        private void processPreventiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of these reports gets a new form, disposed when its dialog closes, unlike the
            // shared plan report.
            using (ProcessPreventivePlanSpreadsheetForm form = new ProcessPreventivePlanSpreadsheetForm())
            {
                form.ShowDialog(this);
            }
        }

        private void recallPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (RecallPlanSpreadsheetForm form = new RecallPlanSpreadsheetForm())
            {
                form.ShowDialog(this);
            }
        }

        private void recordKeepingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (RecordKeepingSpreadsheetForm form = new RecordKeepingSpreadsheetForm())
            {
                form.ShowDialog(this);
            }
        }

        private void systemInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SystemInfoForm form = new SystemInfoForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Builds a checkable item whose Tag holds its setting key. Both the Options opening
        /// handler and the option click handler depend on that Tag.
        /// </summary>
        private ToolStripMenuItem NewOption(string text, string option)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.CheckOnClick = true;
            item.Tag = option;
            item.Click += new EventHandler(this.optionToolStripMenuItem_Click);
            return item;
        }

        /// <summary>
        /// The five option items get their text, key and handler from NewOption here, not in the
        /// sections below. The tab control is added before the top-docked menu strip, so the tabs
        /// fill the space left below the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStripMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.reportHeaderToolStripMenuItem = new ToolStripMenuItem();
            this.includeAllCommentsToolStripMenuItem = NewOption("Include All Comments in Plan", ConfigXML.INCLUDE_ALL_COMMENTS_IN_PLAN);
            this.includeImportantContactsToolStripMenuItem = NewOption("Include Important Contacts in Plan", ConfigXML.INCLUDE_IMPORTANT_CONTACTS_IN_PLAN);
            this.printCheckListsToolStripMenuItem = NewOption("Print Checklists", ConfigXML.PRINT_CHECKLISTS);
            this.printProductStepsToolStripMenuItem = NewOption("Print Product Steps", ConfigXML.PRINT_PS);
            this.printGMPToolStripMenuItem = NewOption("Print GMP", ConfigXML.PRINT_GMP);
            this.reportsToolStripMenuItem = new ToolStripMenuItem();
            this.foodSafetyPlanToolStripMenuItem = new ToolStripMenuItem();
            this.processPreventiveToolStripMenuItem = new ToolStripMenuItem();
            this.recallPlanToolStripMenuItem = new ToolStripMenuItem();
            this.recordKeepingToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.systemInformationToolStripMenuItem = new ToolStripMenuItem();
            this.tabControlMain = new TabControl();
            this.tabPageSupplyChain = new TabPage();
            this.basicPlan2 = new PlanBuilder.Controls.BasicPlan2();
            this.tabPageHazardAnalysis = new TabPage();
            this.hazardAnalysis = new PlanBuilder.Controls.HazardAnalysis();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStripMain
            //
            this.menuStripMain.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Name = "menuStripMain";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            new ToolStripSeparator(),
            this.recentFilesToolStripMenuItem,
            new ToolStripSeparator(),
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "&File";
            this.newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            this.openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            this.saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            this.recentFilesToolStripMenuItem.Text = "&Recent Files";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            //
            // optionsToolStripMenuItem
            //
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.reportHeaderToolStripMenuItem,
            new ToolStripSeparator(),
            this.includeAllCommentsToolStripMenuItem,
            this.includeImportantContactsToolStripMenuItem,
            this.printCheckListsToolStripMenuItem,
            this.printProductStepsToolStripMenuItem,
            this.printGMPToolStripMenuItem});
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.DropDownOpening += new EventHandler(this.optionsToolStripMenuItem_DropDownOpening);
            this.reportHeaderToolStripMenuItem.Text = "Report &Header...";
            this.reportHeaderToolStripMenuItem.Click += new EventHandler(this.reportHeaderToolStripMenuItem_Click);
            //
            // reportsToolStripMenuItem
            //
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.foodSafetyPlanToolStripMenuItem,
            this.processPreventiveToolStripMenuItem,
            this.recallPlanToolStripMenuItem,
            this.recordKeepingToolStripMenuItem});
            this.reportsToolStripMenuItem.Text = "&Reports";
            this.foodSafetyPlanToolStripMenuItem.Text = "&Food Safety Plan...";
            this.foodSafetyPlanToolStripMenuItem.Click += new EventHandler(this.foodSafetyPlanToolStripMenuItem_Click);
            this.processPreventiveToolStripMenuItem.Text = "&Process Preventive Controls...";
            this.processPreventiveToolStripMenuItem.Click += new EventHandler(this.processPreventiveToolStripMenuItem_Click);
            this.recallPlanToolStripMenuItem.Text = "Re&call Plan...";
            this.recallPlanToolStripMenuItem.Click += new EventHandler(this.recallPlanToolStripMenuItem_Click);
            this.recordKeepingToolStripMenuItem.Text = "Record &Keeping...";
            this.recordKeepingToolStripMenuItem.Click += new EventHandler(this.recordKeepingToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.systemInformationToolStripMenuItem});
            this.helpToolStripMenuItem.Text = "&Help";
            this.systemInformationToolStripMenuItem.Text = "&System Information...";
            this.systemInformationToolStripMenuItem.Click += new EventHandler(this.systemInformationToolStripMenuItem_Click);
            //
            // tabControlMain
            //
            this.tabControlMain.Controls.Add(this.tabPageSupplyChain);
            this.tabControlMain.Controls.Add(this.tabPageHazardAnalysis);
            this.tabControlMain.Dock = DockStyle.Fill;
            this.tabControlMain.Name = "tabControlMain";
            //
            // tabPageSupplyChain
            //
            this.tabPageSupplyChain.Controls.Add(this.basicPlan2);
            this.tabPageSupplyChain.Name = "tabPageSupplyChain";
            this.tabPageSupplyChain.Text = "Supply-Chain Program";
            //
            // basicPlan2
            //
            this.basicPlan2.Dock = DockStyle.Fill;
            this.basicPlan2.Name = "basicPlan2";
            this.basicPlan2.TabChangeRequest += new PlanBuilder.Controls.BasicPlan2.TabChangeRequestEventHandler(this.section_TabChangeRequest);
            //
            // tabPageHazardAnalysis
            //
            this.tabPageHazardAnalysis.Controls.Add(this.hazardAnalysis);
            this.tabPageHazardAnalysis.Name = "tabPageHazardAnalysis";
            this.tabPageHazardAnalysis.Text = "Hazard Analysis";
            //
            // hazardAnalysis
            //
            this.hazardAnalysis.Dock = DockStyle.Fill;
            this.hazardAnalysis.Name = "hazardAnalysis";
            this.hazardAnalysis.TabChangeRequest += new PlanBuilder.Controls.HazardAnalysis.TabChangeRequestEventHandler(this.hazardAnalysis_TabChangeRequest);
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Plan Builder";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
