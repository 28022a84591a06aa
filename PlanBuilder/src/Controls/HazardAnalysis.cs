using PlanBuilder.Forms;
using PlanBuilder.Properties;
using PlanBuilderBRL;
using PlanBuilderDAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using System.Drawing.Printing;
using System.Data;
using System.Linq.Expressions;
using static PlanBuilder.Controls.TreeViewScroll;

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : UserControl
    {
        #region private methods

        /// <summary>
        /// Shows the panel for whatever object a tree node carries: null clears the record filter,
        /// a HeadingXML1 or SubHeadingXML1 filters the records to that id, and anything else is
        /// taken as a ContentItemRecord1. treeViewMain_AfterSelect calls this first and then
        /// overrides many of the same Visible flags, so a change here can be undone by that
        /// handler.
        /// </summary>
        private void TreeNodeSelected(object item)
        {
            // A null tag resets the filter to an empty string, so the binding source shows every
            // record again.
            if (item == null)
            {
                // clear display
                contentItemRecordBindingSource.Filter = "";
            }
            else if (item.GetType() == typeof(PlanBuilderDAL.HeadingXML1))
            {
                var heading = item as PlanBuilderDAL.HeadingXML1;
                // The top "Hazard Analysis" heading has no 1a answers, so the cached flags are
                // only read for step headings.
                if (heading.label != "Hazard Analysis")
                {
                    // The path is heading, then first subheading, then first question, then its
                    // first item, which is where the 1a record sits. The heading must have at
                    // least one subheading with a question and an item, or the indexing throws.
                    checkBH = heading.items[0].items[0].items[0].checkBox1;
                    checkCH = heading.items[0].items[0].items[0].checkBox3;
                    checkPH = heading.items[0].items[0].items[0].checkBox5;
                    // The second set of flags is only refreshed when a second subheading exists.
                    // Otherwise checkBH1, checkCH1 and checkPH1 keep whatever they held for the
                    // step shown before.
                    if (heading.items.Count > 1)
                    {
                        checkBH1 = heading.items[1].items[0].items[0].checkBox1;
                        checkCH1 = heading.items[1].items[0].items[0].checkBox3;
                        checkPH1 = heading.items[1].items[0].items[0].checkBox5;
                    }
                }


                // Limits contentItemRecordBindingSource to records whose headingID matches this
                // heading, with the id passed through ConvertUtil.QuoteIt to form the filter text.
                contentItemRecordBindingSource.Filter = "headingID = " + ConvertUtil.QuoteIt(heading.id);
                var frm = new PlanBuilder.Forms.HintDialog();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.checkBoxHide.Visible = false;
                var records = this.contentItemRecordBindingSource.DataSource as List<ContentItemRecord1>;
                if (records != null)
                {
                }
                // The heading view shows only the title label and the checkbox panel. The add and
                // import controls, the three category panels and the hint labels are hidden, and
                // the top heading turns some of them back on below.
                labelheading1.Visible = true;
                tableLayoutPanelCheckBoxes.Visible = true;
                textBoxProductName.Visible = false;
                tableLayoutPanel1.Visible = false;
                labelHeading.Visible = false;
                buttonAddProduct.Visible = false;
                buttonImportStep.Visible = false;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                labelWhyStatement.Visible = false;
                label10.Visible = false;
                // On the top heading, GetHazardAnalysisCheck decides which entry control appears:
                // "import" shows the import button, and any other value shows the manual Add
                // button.
                if (heading.label == "Hazard Analysis")
                {
                    labelheading1.Text = "Hazard Analysis";
                    if (PlanBuilderBRL.GuidanceManager.Instance.GetHazardAnalysisCheck() == "import")
                        buttonImportStep.Visible = true;
                    else
                    {
                        buttonAddProduct.Visible = true;
                    }
                    labelHeading.Visible = true;
                    labelExplanation.Visible = true;
                }
                else
                {
                    // Removes the zero after "Step ", so a label such as "Step 01" shows as "Step
                    // 1" and "Step 012" as "Step 12". Labels without "Step 0" pass through
                    // unchanged.
                    labelheading1.Text = heading.label.Replace("Step 0", "Step ");
                    buttonAddProduct.Visible = false;
                    buttonImportStep.Visible = false;
                }
            }
            // hazard analysis sub-heading
            else if (item.GetType() == typeof(PlanBuilderDAL.SubHeadingXML1))
            {
                // FindHeading3 maps the subheading back to its step heading so that the 1a flags
                // can be cached the same way as for a heading.
                var subheading = item as PlanBuilderDAL.SubHeadingXML1;
                var heading = PlanBuilderBRL.GuidanceManager.Instance.FindHeading3(subheading);
                labelHeading.Visible = true;

                if (heading.label != "Hazard Analysis")
                {
                    checkBH = heading.items[0].items[0].items[0].checkBox1;
                    checkCH = heading.items[0].items[0].items[0].checkBox3;
                    checkPH = heading.items[0].items[0].items[0].checkBox5;
                    if (heading.items.Count > 1)
                    {
                        checkBH1 = heading.items[1].items[0].items[0].checkBox1;
                        checkCH1 = heading.items[1].items[0].items[0].checkBox3;
                        checkPH1 = heading.items[1].items[0].items[0].checkBox5;
                    }
                }


                // Limits the binding source to the records whose subHeadingID is this subheading's
                // id.
                this.contentItemRecordBindingSource.Filter = "subHeadingID = " + ConvertUtil.QuoteIt(subheading.id);
                var frm = new PlanBuilder.Forms.HintDialog();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.checkBoxHide.Visible = false;
                var records = this.contentItemRecordBindingSource.DataSource as List<ContentItemRecord1>;
                if (records != null)
                {
                }

                tableLayoutPanelCheckBoxes.Visible = true;
                tableLayoutPanel1.Visible = false;
                labelHeading.Visible = false;
                labelheading1.Visible = true;
                buttonAddProduct.Visible = false;
                textBoxProductName.Visible = false;
                flowLayoutPanel2.Visible = false;
                dataGridView1.Visible = false;
                buttonImportStep.Visible = false;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                labelWhyStatement.Visible = false;
                label10.Visible = true;
                // Each known subheading label gets a title-cased heading. Only the 2a subheading
                // ("Determining if preventive controls are required…") gets hint text in label10;
                // the others clear it. Labels not in this list keep the previous title.
                if (subheading.label == "List of all process steps")
                {
                    labelheading1.Text = "List of All Process Steps";
                    label10.Text = "";
                }

                if (subheading.label == "Identifying known or reasonably foreseeable hazards")
                {
                    labelheading1.Text = "Identifying Known or Reasonably Foreseeable Hazards";
                    label10.Text = "";
                }
                if (subheading.label == "Determining if preventive controls are required for a given process step")
                {
                    labelheading1.Text = "Determining if Preventive Controls are Required" + Environment.NewLine + "for a Given Process Step";
                    // Every "&" in the hint is doubled because a WinForms label treats a single
                    // "&" as a mnemonic prefix and would hide it.
                    label10.Text = Resources.HA1HintText.Replace("&", "&&");
                }

                if (subheading.label == "Identifying appropriate preventive controls")
                {
                    labelheading1.Text = "Identifying Appropriate Preventive Controls";
                    label10.Text = "";
                }
                if (subheading.label == "Identifying at which processing step the preventive control will be applied")
                {
                    labelheading1.Text = "Identifying at Which Processing Step the Preventive Control" + Environment.NewLine + "Will be Applied";
                    label10.Text = "";
                }
                // Only the "List of all process steps" subheading offers the add or import button,
                // chosen by the same mode check as the top heading.
                if (subheading.label == "List of all process steps")
                {
                    if (PlanBuilderBRL.GuidanceManager.Instance.GetHazardAnalysisCheck() == "import")
                        buttonImportStep.Visible = true;
                    else
                    {
                        buttonAddProduct.Visible = true;
                    }
                }
                else
                {
                    buttonAddProduct.Visible = false;
                    buttonImportStep.Visible = false;
                }
                labelHeading.Visible = true;

            }
            // hazard analysis content items
            else
            {
                // Any tag that is neither heading nor subheading is cast to ContentItemRecord1.
                // The check mark update runs before Position moves, so it marks the record that
                // was current before this selection, not the new one.
                var content = item as ContentItemRecord1;
                MarkCurrentItemInTreeAsComplete();
                var subHeading = GuidanceManager.Instance.FindSubHeading(content);
                var heading = PlanBuilderBRL.GuidanceManager.Instance.FindHeading3(subHeading);
                ContentItemRecord1 record = item as ContentItemRecord1;
                var records = this.contentItemRecordBindingSource.DataSource as List<ContentItemRecord1>;
                // The DataSource must already be a List<ContentItemRecord1>, as LoadTreeViewNodes
                // sets it, because records is used without a null check. Records without an id
                // keep the current position.
                if (records.Count > 0 && record.id != null)
                {
                    // FindIndex gives the index of the selected record in the full list, which
                    // moves the binding source's Current to the record shown.
                    contentItemRecordBindingSource.Position = records.FindIndex(0, r => r.id == record.id);
                }
                buttonApplySampleContent.Visible = true;
                buttonplus.Visible = true;
                buttonAddProduct.Visible = false;
                dataGridView1.Visible = true;
                buttonImportStep.Visible = false;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                labelHeading.Visible = true;
                labelheading1.Visible = false;
                label10.Visible = false;
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                // Question "1" is the process list. In import mode it shows the import button.
                // Otherwise it hides the grid and shows the Add button, since steps are then typed
                // in by hand.
                if (record.itemNumberLabel == "1")
                {
                    if (PlanBuilderBRL.GuidanceManager.Instance.GetHazardAnalysisCheck() == "import")
                        buttonImportStep.Visible = true;
                    else
                    {
                        dataGridView1.Visible = false;
                        buttonAddProduct.Visible = true;
                        flowLayoutPanel2.Visible = false;
                    }
                }
                // Question 1a is the only one that shows the three hazard categories and their six
                // Yes/No boxes.
                if (record.itemNumberLabel == "1a")
                {
                    tableLayoutPanelBH.Visible = true;
                    tableLayoutPanelCH.Visible = true;
                    tableLayoutPanelPH.Visible = true;
                    checkBox1.Visible = true;
                    checkBox2.Visible = true;
                    checkBox3.Visible = true;
                    checkBox4.Visible = true;
                    checkBox5.Visible = true;
                    checkBox6.Visible = true;
                    flowLayoutPanel2.Visible = true;
                    // The six boxes form three Yes/No pairs (1/2 biological, 3/4 chemical, 5/6
                    // physical). A ticked box disables its partner, so with checkBox1 ticked
                    // checkBox2 is greyed out and only one answer per category can be given.
                    checkBox2.Enabled = !checkBox1.Checked;
                    checkBox1.Enabled = !checkBox2.Checked;
                    checkBox3.Enabled = !checkBox4.Checked;
                    checkBox4.Enabled = !checkBox3.Checked;
                    checkBox5.Enabled = !checkBox6.Checked;
                    checkBox6.Enabled = !checkBox5.Checked;
                }
                // Question 2b also needs flowLayoutPanel2, which is shown here as it is for 1a.
                if (record.itemNumberLabel == "2b")
                {
                    flowLayoutPanel2.Visible = true;
                }
            }
        }

        #region private methods
        /// <summary>
        /// Gives every tree node whose Name equals the given id the "Right" image. Find searches
        /// all levels and returns an empty array when nothing matches, so the loop then does
        /// nothing. buttonImportStep_Click passes a content record id here.
        /// </summary>
        private void UpdateSelectedTreeNode(string subheadingID)
        {
            var nodes = treeViewMain.Nodes.Find(subheadingID, true);
            if (nodes != null)
            {
                treeViewMain.BeginUpdate();
                foreach (var node in nodes)
                {
                    node.ImageKey = @"Right";
                }
                treeViewMain.EndUpdate();
            }
        }
        #endregion

        #endregion

        public HazardAnalysis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by GoToTab. The main window subscribes to it to switch tabs.
        /// </summary>
        public event TabChangeRequestEventHandler TabChangeRequest;

        /// <summary>
        /// The hazard types a checklist row takes in question 1a.
        /// </summary>
        private List<string> HazardComboNameList = new List<string> { "Biological", "Chemical", "Physical" };

        /// <summary>
        /// The preventive control kinds a hazard takes in question 2b.
        /// </summary>
        private List<string> PreventiveControlComboNameList = new List<string> { "Process PC", "Food Allergen PC", "Sanitation PC", "Supply-Chain PC", "N/A" };

        /// <summary>
        /// Set while question 2b is shown: the Add button then gives the selected hazard a
        /// preventive control instead of adding a hazard.
        /// </summary>
        private bool q2ac = false;

        // The 1a answers (Yes boxes for biological, chemical, physical) of the selected step's
        // first and second subheadings.
        private bool checkBH, checkCH, checkPH;
        /// <summary>
        /// Cached from the second subheading of the selected step in TreeNodeSelected, and read by
        /// the Yes click handlers to decide whether GuidanceManager must update the hazard response
        /// items.
        /// </summary>
        private bool checkBH1, checkCH1, checkPH1;

        /// <summary>
        /// Rebuilds the tree from the plan's hazard analysis section: the steps, their subheadings
        /// and questions. Without refresh an already filled tree is kept. The node whose name is
        /// selectedId, if any, is selected.
        /// </summary>
        public void LoadTreeViewNodes(bool refresh, string selectedId)
        {
            // Without refresh, a tree that already has nodes is kept as it is. HazardAnalysis_Load
            // passes false, so it builds the tree only the first time.
            if (!refresh && treeViewMain.Nodes.Count > 0)
                return;

            // The same list becomes the binding source's data and the source of the question
            // nodes' tags, so within one load a node's Tag and the bound record are the same
            // object.
            List<ContentItemRecord1> items = GuidanceManager.Instance.GetResponseItems3();
            // Mono's binding source keeps its old position into the new list: it starts again at 0.
            contentItemRecordBindingSource.Position = 0;
            contentItemRecordBindingSource.DataSource = items;

            // The whole tree is built under a detached root before being swapped in, so the
            // control is only touched inside the BeginUpdate/EndUpdate pair below.
            TreeNode root = new TreeNode("All");
            root.ImageKey = "Folder";
            foreach (HeadingXML1 heading in GuidanceManager.Instance.Response.items1)
            {
                TreeNode headingNode = new TreeNode(heading.label.Replace("Step 0", "Step "));
                headingNode.Name = heading.id;
                headingNode.Tag = heading;
                headingNode.ImageKey = "Folder";
                root.Nodes.Add(headingNode);
                foreach (SubHeadingXML1 subheading in heading.items)
                {
                    string label = subheading.label;
                    // Prefixes the subheading with its first question's index. A first question
                    // with index "1a" makes the node read "1a. Identifying known or reasonably
                    // foreseeable hazards". Subheadings without questions, or with an empty index,
                    // keep the bare label.
                    if (subheading.items.Count > 0 && !string.IsNullOrEmpty(subheading.items[0].index))
                        label = subheading.items[0].index + ". " + subheading.label;
                    TreeNode subheadingNode = new TreeNode(label);
                    subheadingNode.Name = subheading.id;
                    subheadingNode.Tag = subheading;
                    subheadingNode.ImageKey = "Folder";
                    headingNode.Nodes.Add(subheadingNode);
                    // Question records hang under the subheading whose id equals their parent
                    // field. Records whose parent matches no subheading get no node.
                    foreach (ContentItemRecord1 item in items.Where(x => x.parent == subheading.id))
                    {
                        TreeNode itemNode = new TreeNode(item.measureFormattedStatement);
                        itemNode.Name = item.id;
                        itemNode.Tag = item;
                        // The icon is "Check" or "Empty" depending on IsComplete, so a question
                        // answered by a ticked box or a comment shows a check as soon as the tree
                        // is built.
                        itemNode.ImageKey = IsComplete(item) ? "Check" : "Empty";
                        subheadingNode.Nodes.Add(itemNode);
                    }
                }
            }

            treeViewMain.BeginUpdate();
            // The selection is cleared before the nodes are replaced, so it does not point into
            // the discarded tree.
            treeViewMain.SelectedNode = null;
            treeViewMain.Nodes.Clear();
            treeViewMain.Nodes.Add(root);
            root.ExpandAll();
            // Starts at 1, so the first heading under the root, normally the "Hazard Analysis"
            // heading, stays in the regular font and every step heading after it is bold.
            for (int i = 1; i < root.Nodes.Count; i++)
                root.Nodes[i].NodeFont = new Font(this.Font, FontStyle.Bold);
            // When no node has the name selectedId, nothing is selected here. Callers that pass
            // "0" set the selection themselves afterwards, for example to Nodes[0].FirstNode.
            TreeNode[] selected = treeViewMain.Nodes.Find(selectedId, true);
            if (selected.Length > 0)
                treeViewMain.SelectedNode = selected[0];
            treeViewMain.EndUpdate();
            // Run after the nodes exist, because it reads the question nodes' tags to give each
            // subheading its folder or check icon.
            UpdateCompletedSubHeadings();
        }

        /// <summary>
        /// The tree reacts to selections only once it is loaded.
        /// </summary>
        private void AddEventHandlers()
        {
            // Called once from HazardAnalysis_Load after the first selection has been set, so that
            // initial selection does not run the handler. A second call would subscribe it twice.
            treeViewMain.AfterSelect += new TreeViewEventHandler(treeViewMain_AfterSelect);
        }

        /// <summary>
        /// A question counts as answered once any box is ticked or it has a comment.
        /// </summary>
        private bool IsComplete(ContentItemRecord1 record)
        {
            // Only these flags and comment count. The per-category comments1 to comments3 do not,
            // so a record with text only in those fields stays incomplete.
            return record.ignore || record.doingNow || record.checkBox1 || record.checkBox2 || record.checkBox3 ||
                record.checkBox4 || record.checkBox5 || record.checkBox6 || !string.IsNullOrEmpty(record.comment);
        }

        private void MarkCurrentItemInTreeAsComplete()
        {
            // Uses the binding source's Current, not the selected node, so the icon follows
            // whichever record the form is editing.
            ContentItemRecord1 record = contentItemRecordBindingSource.Current as ContentItemRecord1;
            if (record == null)
                return;
            // Every node named with the record id is updated, in case the id appears more than
            // once in the tree.
            foreach (TreeNode node in treeViewMain.Nodes.Find(record.id, true))
                node.ImageKey = IsComplete(record) ? "Check" : "Empty";
        }

        /// <summary>
        /// A subheading whose questions are all answered gets the check mark, any other the folder.
        /// </summary>
        private void UpdateCompletedSubHeadings()
        {
            // With no tree loaded there is no root to walk, so nothing is done.
            if (treeViewMain.Nodes.Count == 0)
                return;
            foreach (TreeNode heading in treeViewMain.Nodes[0].Nodes)
            {
                foreach (TreeNode subheading in heading.Nodes)
                {
                    // A subheading without question nodes is not complete, because All on an empty
                    // set would return true. Any child whose tag is not a ContentItemRecord1 also
                    // makes it incomplete.
                    bool complete = subheading.Nodes.Count > 0 && subheading.Nodes.Cast<TreeNode>().All(n => n.Tag is ContentItemRecord1 && IsComplete((ContentItemRecord1)n.Tag));
                    subheading.ImageKey = complete ? "Check" : "Folder";
                }
            }
        }

        /// <summary>
        /// Asks the main window to show another tab.
        /// </summary>
        private void GoToTab(int tab)
        {
            // Raises the event only when a listener is attached, passing the tab index in
            // TabChangeEventArgs.
            if (TabChangeRequest != null)
                TabChangeRequest(this, new TabChangeEventArgs(tab));
        }

        /// <summary>
        /// Deletes the selected process step with its questions and hazards, once confirmed.
        /// </summary>
        private void deleteStepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a selected step heading can be deleted. No selection, a subheading, a question
            // or the top "Hazard Analysis" heading returns at once.
            HeadingXML1 heading = treeViewMain.SelectedNode == null ? null : treeViewMain.SelectedNode.Tag as HeadingXML1;
            if (heading == null || heading.label == "Hazard Analysis")
                return;
            // MessageB is asked for "YesCancel" buttons, and only a Yes result continues.
            MessageB box = new MessageB("Delete the process step " + heading.label + " and all its answers?", "Delete Step", "YesCancel", "Warning");
            if (box.ShowDialog() != DialogResult.Yes)
                return;
            // Removes the step from the response data first; the tree is then rebuilt from that
            // data, so the deleted step no longer appears.
            GuidanceManager.Instance.DeleteResponseHeading3(heading.id);
            // "0" normally selects nothing, so the next line picks the first child of the root.
            LoadTreeViewNodes(true, "0");
            treeViewMain.SelectedNode = treeViewMain.Nodes[0].FirstNode;
        }

        #region public methods

        public void HazardAnalysis_Load(object sender, EventArgs e)
        {
            // In the designer the GuidanceManager data is not loaded, so all of the setup is
            // skipped there.
            if (!DesignMode)
            {
                LoadTreeViewNodes(false, "0");
                // select first node in tree
                treeViewMain.SelectedNode = treeViewMain.Nodes[0].FirstNode;
                // Subscribed only after the first node is selected, so that assignment does not
                // open the question panel through treeViewMain_AfterSelect.
                AddEventHandlers();
                // Puts the splitter at two thirds of the two panels' combined width, using integer
                // arithmetic: 301 + 600 = 901, times 2 is 1802, divided by 3 gives 600.
                splitContainerRight.SplitterDistance = Convert.ToInt32((this.tableLayoutPanelSectionDescription.Width + this.tableLayoutPanelRightSide.Width) * 2 / 3);
                // Column generation is off, so the designer columns stay and the indexes used
                // throughout keep their meaning: 0 hazard type, 1 name, 2 and 3 the 2a Yes/No, 4
                // hazard comment, 5 preventive control, 6 its comment, 7 and 8 the 2c Yes/No.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.Columns[0].HeaderText = "(1a)" + Environment.NewLine + "Hazard";
                dataGridView1.Columns[1].HeaderText = Environment.NewLine + "Name";
                dataGridView1.Columns[2].HeaderText = "(2a)" + Environment.NewLine + "Y";
                dataGridView1.Columns[3].HeaderText = Environment.NewLine + "N";
                dataGridView1.Columns[4].HeaderText = Environment.NewLine + "Comments";
                dataGridView1.Columns[5].HeaderText = "(2b)" + Environment.NewLine + "Preventive Control";
                dataGridView1.Columns[6].HeaderText = Environment.NewLine + "Comments";
                dataGridView1.Columns[7].HeaderText = "(2c)" + Environment.NewLine + "Y";
                dataGridView1.Columns[8].HeaderText = Environment.NewLine + "N";
            }
        }
        #endregion

        /// <summary>
        /// Enlarges the two description labels by 1.25 points per click.
        /// buttonApplySampleContent_Click is the matching decrease, and the two handlers enable and
        /// disable each other's button at the limits.
        /// </summary>
        private void buttonplus_Click(object sender, EventArgs e)
        {
            // The new size for both labels is taken from labelWhyStatement's size, so after any
            // click both labels have the same size.
            float f1 = labelWhyStatement.Font.Size;
            float f2 = label10.Font.Size;
            f1 = f1 + 1.25F;
            f2 = f2 + 1.25F;
            labelWhyStatement.Font = new Font(labelWhyStatement.Font.Name, f1, labelWhyStatement.Font.Style, labelWhyStatement.Font.Unit);
            label10.Font = new Font(label10.Font.Name, f1, label10.Font.Style, label10.Font.Unit);
            // From 8.25 points, thirteen clicks reach 8.25 + 13 × 1.25 = 24.5, which meets both
            // limits and disables this button. Any size from 8.25 up re-enables the decrease
            // button.
            if (f1 >= 24.25 && f2 >= 24.50)
            {
                buttonplus.Enabled = false;
                buttonApplySampleContent.Enabled = true;
            }
            else if (f1 >= 8.25 && f2 >= 8.25)
            {
                buttonApplySampleContent.Enabled = true;
            }
        }
        /// <summary>
        /// Shrinks the two description labels by 1.25 points per click, the reverse of
        /// buttonplus_Click.
        /// </summary>
        private void buttonApplySampleContent_Click(object sender, EventArgs e)
        {
            float f3 = labelWhyStatement.Font.Size;
            float f4 = label10.Font.Size;
            f3 = f3 - 1.25F;
            f4 = f4 - 1.25F;
            labelWhyStatement.Font = new Font(labelWhyStatement.Font.Name, f3, labelWhyStatement.Font.Style, labelWhyStatement.Font.Unit);
            label10.Font = new Font(label10.Font.Name, f3, label10.Font.Style, label10.Font.Unit);

            // At 9.5 points one click gives 8.25, which disables this button and re-enables the
            // increase. Sizes up to 24.25 also re-enable the increase.
            if (f3 <= 8.25 && f4 <= 8.25)
            {
                buttonApplySampleContent.Enabled = false;
                buttonplus.Enabled = true;
            }
            else if (f3 <= 24.25 && f4 <= 24.25)
            {
                buttonplus.Enabled = true;
            }
        }

        /// <summary>
        /// Runs for every selection, including the programmatic ones made by the navigation guards
        /// below, which then run this handler again before the outer pass goes on.
        /// </summary>
        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // TreeNodeSelected runs first. This handler then resets the shared panels and applies
            // the question-specific layout on top.
            TreeNodeSelected(e.Node.Tag);
            // The context menu and the grid panels are cleared for every node type, so only the
            // branches below turn them back on.
            treeViewMain.ContextMenuStrip = null;
            treeViewMain.AllowDrop = true;
            groupBox1.Visible = false;
            flowLayoutPanel2.Visible = false;
            dataGridView1.Visible = false;
            groupBox2.Visible = false;
            tableLayoutPanelSectionDescription.AutoScroll = false;
            var node = treeViewMain.SelectedNode;

            // A node without a tag, such as the "All" root, only gets the reset above.
            if (node == null || node.Tag == null)
                return;

            var item = node.Tag;
            if (item.GetType() == typeof(PlanBuilderDAL.HeadingXML1))
            {
                var heading = item as PlanBuilderDAL.HeadingXML1;
                // The delete-step menu is offered only on step headings (index other than "0") and
                // only in "manual" mode, where steps are entered by hand rather than imported.
                if (heading.index != "0" && PlanBuilderBRL.GuidanceManager.Instance.GetHazardAnalysisCheck()=="manual")
                    treeViewMain.ContextMenuStrip = contextMenuStripHeading;
                labelheading1.Visible = true;
                if (heading.label == "Hazard Analysis")
                    labelheading1.Text = "Hazard Analysis";
                else
                    labelheading1.Text = heading.label.Replace("Step 0", "Step ");
                tableLayoutPanelCheckBoxes.Visible = true;
                tableLayoutPanel1.Visible = false;
                labelHeading.Visible = false;
                buttonAddProduct.Visible = false;
                buttonAddProduct.Visible = false;
                textBoxProductName.Visible = false;
                buttonImportStep.Visible = false;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                labelWhyStatement.Visible = false;
                buttonplus.Visible = true;
                buttonApplySampleContent.Visible = true;
                label10.Visible = false;
                label8.Visible = false;
            }

            // Subheadings get the same title mapping as in TreeNodeSelected, then a view with no
            // add, import or category controls.
            if (item.GetType() == typeof(PlanBuilderDAL.SubHeadingXML1))
            {
                var subheading = item as PlanBuilderDAL.SubHeadingXML1;

                if (subheading.label == "List of all process steps")
                {
                    labelheading1.Text = "List of All Process Steps";
                    label10.Text = "";
                }

                if (subheading.label == "Identifying known or reasonably foreseeable hazards")
                {
                    labelheading1.Text = "Identifying Known or Reasonably Foreseeable Hazards";
                    label10.Text = "";
                }
                if (subheading.label == "Determining if preventive controls are required for a given process step")
                {
                    labelheading1.Text = "Determining if Preventive Controls are Required" + Environment.NewLine + "for a Given Process Step";
                    label10.Text = Resources.HA1HintText.Replace("&", "&&");
                }

                if (subheading.label == "Identifying appropriate preventive controls")
                {
                    labelheading1.Text = "Identifying Appropriate Preventive Controls";
                    label10.Text = "";
                }
                if (subheading.label == "Identifying at which processing step the preventive control will be applied")
                {
                    labelheading1.Text = "Identifying at Which Processing Step the Preventive Control" + Environment.NewLine + "Will be Applied";
                    label10.Text = "";
                }
                label8.Visible = false;
                tableLayoutPanelCheckBoxes.Visible = true;
                tableLayoutPanel1.Visible = false;
                labelHeading.Visible = false;
                labelheading1.Visible = true;
                buttonAddProduct.Visible = false;
                buttonAddProduct.Visible = false;
                buttonAddProduct.Visible = false;
                buttonImportStep.Visible = false;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                labelWhyStatement.Visible = false;
            }

            // A question record: the grid is rebuilt from the step's hazard checklist, the
            // question's answer rules are checked, and the layout for its label is applied.
            if (item.GetType() == typeof(PlanBuilderBRL.ContentItemRecord1))
            {

                tableLayoutPanelCheckBoxes.Visible = true;
                labelHeading.Visible = true;
                labelheading1.Visible = false;
                labelExplanation.Visible = true;
                tableLayoutPanel1.Visible = true;
                labelWhyStatement.Visible = true;
                textBoxProductName.Visible = false;
                dataGridView1.Columns["cb2aY"].Visible = true;
                dataGridView1.Columns["cb2aN"].Visible = true;
                dataGridView1.Columns["cb2dY"].Visible = true;
                dataGridView1.Columns["cb2dN"].Visible = true;
                dataGridView1.Columns["HazardComment"].Visible = true;
                dataGridView1.Columns["PreventiveControlName"].Visible = true;
                dataGridView1.Columns["PreventiveControlComment"].Visible = true;
                tableLayoutPanelBH.Visible = false;
                tableLayoutPanelCH.Visible = false;
                tableLayoutPanelPH.Visible = false;
                flowLayoutPanel2.Visible = false;
                label8.Visible = false;
                var record = item as ContentItemRecord1;
                // Both the checklist binding and the grid are emptied, so no rows from the
                // previous step stay visible while the new list loads.
                HACheckListBindingSource.DataSource = null;
                HACheckListBindingSource.Clear();
                dataGridView1.DataSource = null;
                dataGridView1.Refresh();
                textBox1.Text = "";
                comboBox1.SelectedItem = null;
                var list = new List<HACheckListXML1>();
                dataGridView1.DataSource = list;
                var content = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                var subHeading = GuidanceManager.Instance.FindSubHeading(content);
                var heading = PlanBuilderBRL.GuidanceManager.Instance.FindHeading3(subHeading);
                // Fills the list with the checklist stored on this record's step heading, found
                // through the record's subheading.
                list = GuidanceManager.Instance.GetResponseHACheckList(list, heading);
                // loading each item into check list
                if (list.Count > 0)
                {
                    // Each checklist item goes into HACheckListBindingSource, whose Current
                    // position later identifies the row being worked on.
                    foreach (var item1 in list)
                    {
                        // Removing before adding keeps one subscription per item, even when the
                        // same item object is loaded again on a later selection.
                        item1.PropertyChanged -= CheckList_PropertyChanged;
                        item1.PropertyChanged += CheckList_PropertyChanged;
                        HACheckListBindingSource.Add(item1);
                    }

                    // Only called with rows, so the grid is rebuilt only when the step has a
                    // checklist.
                    BindCheckList(list);
                }
                // Every question of a step other than 1a requires a complete 1a first. The 1a
                // record is the first item of the first question of the step's first subheading.
                if (heading.label != "Hazard Analysis" && record.itemNumberLabel != "1a")
                {
                    var check1a = heading.items[0].items[0].items[0];

                    // Any category with neither Yes nor No on the stored 1a record fails. For
                    // example, biological Yes and chemical unanswered shows the warning.
                    if ((!check1a.checkBox1 && !check1a.checkBox2) || (!check1a.checkBox3 && !check1a.checkBox4) || (!check1a.checkBox5 && !check1a.checkBox6))
                    {
                        var f = new MessageB("In order to navigate to the next question, please select 'Yes' or 'No' for each hazard category in question 1a.", "Warning", "OK", "Warning");
                        var Message = f.ShowDialog();
                        if (Message == DialogResult.OK)
                        {
                            TreeNode newNode = new TreeNode();
                            newNode = treeViewMain.SelectedNode;
                            // Walks from the question to its subheading, to the previous
                            // subheading, to the step heading, and then to the first question of
                            // its first subheading, which is the 1a record. This assumes the
                            // current subheading is not the first one of the step.
                            treeViewMain.SelectedNode = newNode.PrevVisibleNode.PrevNode.Parent.FirstNode.FirstNode;
                            // The nested selection has already laid out the 1a panel, so returning
                            // stops this pass from overwriting it with the later question's
                            // layout.
                            return;
                        }
                    }
                    // GetComboBoxCheckList gives the hazard types that have rows in this step's
                    // checklist. Each category answered Yes needs at least one named hazard of
                    // that type before later questions open.
                    var Checklist = GuidanceManager.Instance.GetComboBoxCheckList(heading);
                    if ((check1a.checkBox1 && !Checklist.Contains("Biological")) || (check1a.checkBox3 && !Checklist.Contains("Chemical")) || (check1a.checkBox5 && !Checklist.Contains("Physical")))
                    {
                        var f = new MessageB("In order to navigate to the next question, please add hazard name for each selected 'Yes' hazard category in question 1a.", "Warning", "OK", "Warning");
                        var Message = f.ShowDialog();
                        if (Message == DialogResult.OK)
                        {
                            TreeNode newNode = new TreeNode();
                            newNode = treeViewMain.SelectedNode;
                            treeViewMain.SelectedNode = newNode.PrevVisibleNode.PrevNode.Parent.FirstNode.FirstNode;
                            return;
                        }
                    }
                }
                // Question "1" shows instructions in label8. Import mode explains how to reimport
                // steps, and manual mode gives the naming format the Add button expects.
                if (record.itemNumberLabel == "1")
                {
                    if (PlanBuilderBRL.GuidanceManager.Instance.GetHazardAnalysisCheck() == "import")
                    {
                        buttonImportStep.Visible = true;
                        label8.Text = "Please Note: Any changes made in the flow diagram(s) process steps in the ‘Preliminary Steps’ tab must be updated in the ‘Hazard Analysis and Preventive Controls Determination’ tab. To reflect these changes in the ‘Hazard Analysis and Preventive Controls Determination’ tab, you must select the 'Import Process/Product Names and associated Process Steps from Preliminary Steps tab' button.";
                        label8.Visible = true;
                    }
                    else
                    {
                        // In manual mode the name is typed into textBoxProductName and added by
                        // buttonAddProduct_Click.
                        textBoxProductName.Visible = true;
                        buttonAddProduct.Visible = true;
                        label8.Visible = true;
                        label8.Text = "\nYou must enter Product/Process Name, Step Number and Process Step Name in the following format:" + "\n\nExamples:\n\nFor Processes up to 99 Process Steps, use the examples:\n\nMilk: Step01: Raw Milk Receiving\nMilk: Step02: Raw Milk Storage\nMilk: Step03: Pasteurization\n\nFor Processes up to 999 Process Steps, use the examples:\n\nPeanut Butter: Step001: Receiving Shell Peanuts\nPeanut Butter: Step002: Storage of Shell Peanuts\nPeanut Butter: Step003: Processing";
                    }
                }
                else
                {
                    // Every other question shows the checklist grid and its group box.
                    dataGridView1.Visible = true;
                    groupBox2.Visible = true;
                }
                // On 1a only the type and name columns of the grid stay visible. The combo offers
                // the categories answered Yes, and the Add button adds new hazards.
                if (record.itemNumberLabel == "1a")
                {
                    tableLayoutPanelBH.Visible = true;
                    tableLayoutPanelCH.Visible = true;
                    tableLayoutPanelPH.Visible = true;
                    checkBox1.Visible = true;
                    checkBox2.Visible = true;
                    checkBox3.Visible = true;
                    checkBox4.Visible = true;
                    checkBox5.Visible = true;
                    checkBox6.Visible = true;
                    // Same Yes/No exclusion as in TreeNodeSelected: each ticked box disables its
                    // partner.
                    checkBox2.Enabled = !checkBox1.Checked;
                    checkBox1.Enabled = !checkBox2.Checked;
                    checkBox3.Enabled = !checkBox4.Checked;
                    checkBox4.Enabled = !checkBox3.Checked;
                    checkBox5.Enabled = !checkBox6.Checked;
                    checkBox6.Enabled = !checkBox5.Checked;
                    flowLayoutPanel2.Visible = true;
                    // The 2a, 2b and 2c columns are hidden because those answers do not exist yet
                    // on 1a.
                    dataGridView1.Columns["cb2aY"].Visible = false;
                    dataGridView1.Columns["cb2aN"].Visible = false;
                    dataGridView1.Columns["cb2dY"].Visible = false;
                    dataGridView1.Columns["cb2dN"].Visible = false;
                    dataGridView1.Columns["HazardComment"].Visible = false;
                    dataGridView1.Columns["PreventiveControlName"].Visible = false;
                    dataGridView1.Columns["PreventiveControlComment"].Visible = false;
                    textBox1.Visible = true;
                    labelName.Visible = true;
                    labelHazard.Text = "Hazard:";
                    labelName.Text = "Name:";
                    comboBox1.SelectedText = "";
                    // combo refers to the HazardComboNameList field itself, not a copy, so the
                    // Adds and Removes below change the field and carry over to later selections.
                    var combo = HazardComboNameList;
                    if (!checkBox1.Checked && !checkBox1.Checked && !checkBox1.Checked && !checkBox1.Checked && !checkBox1.Checked && !checkBox1.Checked)
                    {
                        UpdateComboBoxFilter(combo);
                    }
                    if (checkBox1.Checked)
                    {
                        if (!combo.Contains("Biological"))
                        {
                            combo.Add("Biological");
                        }
                    }

                    if (checkBox3.Checked)
                    {
                        if (!combo.Contains("Chemical"))
                        {
                            combo.Add("Chemical");
                        }
                    }

                    if (checkBox5.Checked)
                    {
                        if (!combo.Contains("Physical"))
                        {
                            combo.Add("Physical");
                        }
                    }
                    // After the removals the list holds only the categories ticked Yes. Biological
                    // and physical ticked gives "Biological" and "Physical", which
                    // UpdateComboBoxFilter then copies into the combo.
                    if (!checkBox1.Checked)
                        combo.Remove("Biological");
                    if (!checkBox3.Checked)
                        combo.Remove("Chemical");
                    if (!checkBox5.Checked)
                        combo.Remove("Physical");
                    UpdateComboBoxFilter(combo);
                    groupBox1.Visible = true;
                    // With q2ac false, buttonAddNumber_Click adds a new hazard row instead of a
                    // preventive control.
                    q2ac = false;
                    // When all three categories are answered No there are no hazards to list, so
                    // groupBox2 is hidden.
                    if (checkBox2.Checked && checkBox4.Checked && checkBox6.Checked)
                        groupBox2.Visible = false;
                }
                // On 2a the preventive control and 2c columns are hidden, and hazard names are
                // locked because they were entered on 1a.
                if (record.itemNumberLabel == "2a")
                {
                    dataGridView1.Columns["cb2dY"].Visible = false;
                    dataGridView1.Columns["cb2dN"].Visible = false;
                    dataGridView1.Columns["PreventiveControlName"].Visible = false;
                    dataGridView1.Columns["PreventiveControlComment"].Visible = false;
                    // Only rows existing at this moment are locked; rows added later keep the
                    // column's default state.
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        row.Cells["HazardName"].ReadOnly = true;
                    }
                }
                // On 2b the combo lists the preventive control kinds and the name box is hidden.
                // q2ac makes the Add button attach a control to the selected hazard.
                if (record.itemNumberLabel == "2b")
                {
                    labelHazard.Text = "Preventive Control";
                    labelName.Text = "Comments";
                    comboBox1.SelectedText = "";
                    UpdateComboBoxFilter(PreventiveControlComboNameList);
                    dataGridView1.Columns["cb2dY"].Visible = false;
                    dataGridView1.Columns["cb2dN"].Visible = false;
                    flowLayoutPanel2.Visible = true;
                    textBox1.Visible = false;
                    labelName.Visible = false;
                    q2ac = true;

                    // lock Hazard Comment and Hazard Name fields
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        // The hazard fields and the 2a answer are read-only on 2b, since they
                        // belong to earlier questions.
                        row.Cells["HazardComment"].ReadOnly = true;
                        row.Cells["HazardName"].ReadOnly = true;
                        row.Cells["cb2aY"].ReadOnly = true;
                        row.Cells["cb2aN"].ReadOnly = true;

                        // lock Preventive Control Name and Preventive Control Comment field
                        if (!Convert.ToBoolean(row.Cells["cb2aY"].Value))
                        {
                            // A hazard whose 2a Yes is not ticked needs no control, so its control
                            // name and comment are set to "N/A" and the comment is locked.
                            row.Cells["PreventiveControlComment"].ReadOnly = true;
                            row.Cells["PreventiveControlComment"].Value = "N/A";
                            row.Cells["PreventiveControlName"].Value = "N/A";
                        }

                        if (!Convert.ToBoolean(row.Cells["cb2aN"].Value))
                        {
                            // A row not answered No gets an editable comment and loses any "N/A"
                            // placeholder. A row with neither answer goes through both branches:
                            // it first gets "N/A" and then has it cleared, ending empty and
                            // editable.
                            row.Cells["PreventiveControlComment"].ReadOnly = false;
                            if (row.Cells["PreventiveControlComment"].Value != null && row.Cells["PreventiveControlComment"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlComment"].Value = null;
                            if (row.Cells["PreventiveControlName"].Value != null && row.Cells["PreventiveControlName"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlName"].Value = null;
                        }

                        if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2b")
                        {
                            // When the first row does not need a control, the combo, the text box
                            // and the Add button are disabled.
                            if (!Convert.ToBoolean(dataGridView1.Rows[0].Cells["cb2aY"].Value))
                            {
                                textBox1.ReadOnly = true;
                                buttonAddNumber.Enabled = false;
                                comboBox1.Enabled = false;
                            }

                            // Kinds already attached to the same hazard are taken out of the
                            // combo, so a hazard cannot get the same control twice.
                            foreach (HACheckListXML1 CheckListrow in list)
                            {
                                if ((CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString()) && CheckListrow.HazardName == row.Cells["HazardName"].Value.ToString())
                                    comboBox1.Items.Remove(CheckListrow.PreventiveControlName);
                                // Biological and physical hazards never offer "Food Allergen PC",
                                // so that kind can only be chosen for chemical hazards.
                                if (CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString() && CheckListrow.HazardType.Contains("Biological"))
                                    comboBox1.Items.Remove("Food Allergen PC");
                                if (CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString() && CheckListrow.HazardType.Contains("Physical"))
                                    comboBox1.Items.Remove("Food Allergen PC");

                            }

                            // A hazard without a comment blocks 2b. Two visible steps back from
                            // the 2b question are the 2b subheading and then the 2a question, so
                            // the selection returns to 2a before the message is shown.
                            if ((row.Cells["HazardComment"].Value == null))
                            {
                                treeViewMain.SelectedNode = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode;
                                var f = new MessageB("A comment must be entered for each Hazard Name before navigating to question 2b.", "Warning", "OK", "Warning");
                                f.ShowDialog();
                                // The nested selection has rebuilt the grid, so the row loop stops
                                // here.
                                break;
                            }
                            else if (!Convert.ToBoolean(row.Cells["cb2aY"].Value) && !Convert.ToBoolean(row.Cells["cb2aN"].Value))
                            {
                                treeViewMain.SelectedNode = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode;
                                var f = new MessageB("Yes or No should be checked for each Hazard Name before navigating to question 2b.", "Warning", "OK", "Warning");
                                f.ShowDialog();
                                break;
                            }
                            else
                            {
                                treeViewMain.SelectedNode = treeViewMain.SelectedNode;
                            }

                        }
                    }
                }
                // On 2c only the 2c Yes/No answers can be edited, and only for hazards that need a
                // control.
                if (record.itemNumberLabel == "2c")
                {
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        // All fields from 1a, 2a and 2b are locked on every row.
                        row.Cells["HazardComment"].ReadOnly = true;
                        row.Cells["HazardName"].ReadOnly = true;
                        row.Cells["cb2aY"].ReadOnly = true;
                        row.Cells["cb2aN"].ReadOnly = true;
                        row.Cells["PreventiveControlName"].ReadOnly = true;
                        row.Cells["PreventiveControlComment"].ReadOnly = true;
                        row.Cells["HazardComment"].ReadOnly = true;
                        if (!Convert.ToBoolean(row.Cells["cb2aY"].Value))
                        {
                            // A hazard without 2a Yes cannot be answered on 2c. Its 2c cells are
                            // locked and greyed, and its control fields show "N/A", which
                            // dataGridView1_CellPainting then uses to paint the checkboxes as
                            // blank.
                            row.Cells["cb2dY"].ReadOnly = true;
                            row.Cells["cb2dN"].ReadOnly = true;
                            row.Cells["PreventiveControlComment"].Value = "N/A";
                            row.Cells["PreventiveControlName"].Value = "N/A";
                            row.Cells[8].Style.BackColor = Color.LightGray;
                            row.Cells[7].Style.BackColor = Color.LightGray;
                        }

                        if (!Convert.ToBoolean(row.Cells["cb2aN"].Value))
                        {
                            // Rows not answered No on 2a get editable 2c cells and lose any "N/A"
                            // placeholder in the control fields.
                            row.Cells["cb2dY"].ReadOnly = false;
                            row.Cells["cb2dN"].ReadOnly = false;
                            if (row.Cells["PreventiveControlComment"].Value != null && row.Cells["PreventiveControlComment"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlComment"].Value = null;
                            if (row.Cells["PreventiveControlName"].Value != null && row.Cells["PreventiveControlName"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlName"].Value = null;
                        }

                        // A control without a comment blocks 2c. Two visible steps back from the
                        // 2c question is the 2b question, so the user lands on the question where
                        // the comment is entered.
                        if (row.Cells["PreventiveControlComment"].Value == null)
                        {
                            treeViewMain.SelectedNode = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode;
                            var f = new MessageB("A comment must be entered for each Preventive Control before navigating to question 2c.", "Warning", "OK", "Warning");
                            f.ShowDialog();
                            break;

                        }
                    }
                }
            }
            // Scrolling is turned off at the start of this handler and back on here, so the
            // section panel does not scroll while its controls change visibility.
            tableLayoutPanelSectionDescription.AutoScroll = true;

        }

        void contentItemRecordBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// This handler and the three below only recompute the subheading icons. Each answer change
        /// can complete or un-complete a subheading.
        /// </summary>
        private void checkBoxGap_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCompletedSubHeadings();
        }

        private void checkBoxGapImpractical_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCompletedSubHeadings();
        }

        private void checkBoxIgnore_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCompletedSubHeadings();
        }

        private void checkBoxCurrentlyDoing_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCompletedSubHeadings();
        }
        private void SetTreeViewScrollPos(TreeView treeView, Point scrollPosition)
        {
            // SetScrollPos (TreeViewScroll) scrolls the tree; bar 0 is horizontal and bar 1 is
            // vertical. Callers restore a position captured with GetTreeViewScrollPos before the
            // tree was rebuilt, so the view stays where the user was after a reload.
            SetScrollPos(treeView.Handle, 0, scrollPosition.X, true);
            SetScrollPos(treeView.Handle, 1, scrollPosition.Y, true);
        }

        private void DragScroll(Point pt)
        {
            // pt is in client coordinates, so the bottom check compares against the control
            // height and the top check against 0.
            if (pt.Y + 30 > treeViewMain.Height)
            {
                // The band is 30 pixels at either edge. Each call scrolls one line by sending
                // WM_VSCROLL, so repeated drag events keep the tree moving while the pointer stays
                // in the band.
                SendMessage(treeViewMain.Handle, WM_VSCROLL, (int)ScrollBarCommands.SB_LINEDOWN, 0);
            } // Scroll Down
            else if (pt.Y < 30)
            {
                SendMessage(treeViewMain.Handle, WM_VSCROLL, (int)ScrollBarCommands.SB_LINEUP, 0);
            }       // Scroll Up
        }

        /// <summary>
        /// Adds a manually named process step, rebuilds the data and the tree, collapses the other
        /// steps and selects the new step's first question.
        /// </summary>
        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            // AddProduct rejects blank and duplicate names with a message, and the tree is
            // reloaded either way.
            AddProduct(textBoxProductName.Text);
            // The binding source gets the fresh record list so the new step's questions can become
            // current.
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            LoadTreeViewNodes(true, "0");


            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                Font currentNodeFont = new Font(this.Font, FontStyle.Bold);
                treeViewMain.Nodes[0].Nodes[i].NodeFont = currentNodeFont;
            }

            // The typed name is compared with the node text, which has had "Step 0" replaced. A
            // typed name containing "Step 0" therefore matches no node, and nothing is selected.
            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                if (treeViewMain.Nodes[0].Nodes[i].Text != textBoxProductName.Text)
                {

                    treeViewMain.Nodes[0].Nodes[i].Collapse();
                }
                else
                {

                    // Two visible nodes below the step heading is the first question of its first
                    // subheading, which is where answering begins.
                    treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[i].NextVisibleNode.NextVisibleNode;
                }
            }


            // Cleared only after the loop, because the loop compares node texts against this box.
            textBoxProductName.Text = "";
        }

        /// <summary>
        /// Creates a step heading with its four subheadings and the 1a, 2a, 2b and 2c questions.
        /// iid is passed through to CreateResponseHeading3; buttonImportStep_Click supplies it and
        /// the manual add leaves it empty.
        /// </summary>
        private void AddProduct(string productName, string iid = "")
        {
            // CreateList3ByIDs maps existing step names (keys) to ids (values). A name that is
            // already a key is rejected.
            Dictionary<string, string> dict = GuidanceManager.Instance.CreateList3ByIDs();
            Boolean existnowProdName = false;

            foreach (KeyValuePair<string, string> kvp in dict)
            {
                if (kvp.Key == productName)
                    existnowProdName = true;
            }

            // The duplicate check runs before the blank check, so a blank name that is already a
            // key gets the duplicate message.
            if (!existnowProdName)
            {

                if (string.IsNullOrWhiteSpace(productName))
                {
                    MessageB Msg1 = new MessageB("Process Step Name Cannot be Blank, please add a Process Step Name.", "Warning", "OK", "Warning");
                    Msg1.ShowDialog();
                }
                else
                {
                    int i = 0;
                    HeadingXML1 rotaryHeading;

                    // With i fixed at 0, the first heading under the root is used whenever the
                    // root has children, and its id is passed as CreateResponseHeading3's second
                    // argument.
                    if (i <= treeViewMain.Nodes[0].Nodes.Count - 1)
                    {
                        rotaryHeading = treeViewMain.Nodes[0].Nodes[i].Tag as HeadingXML1;
                    }
                    else
                    {
                        rotaryHeading = treeViewMain.Nodes[0].Nodes[0].Tag as HeadingXML1;
                    }

                    // Every subheading below is created with this heading's id as its parent,
                    // except the 1a subheading.
                    HeadingXML1 packageHeading = GuidanceManager.Instance.CreateResponseHeading3(productName, rotaryHeading.id, false, iid);


                    string label;
                    string description;
                    string image;
                    string audio;
                    SubHeadingXML1 determiningResolvingSubHeading1;
                    SubHeadingXML1 subHeadingSteps;
                    SubHeadingXML1 determiningApplicableMeasures;
                    {


                        // These three subheadings are siblings under the step heading. They are
                        // created in reverse order of how the questions read; what that does to
                        // the display order depends on CreateResponseSubHeading3, which is not
                        // shown here. treeNodeRefresh and RemoveSubHeadingsAfter1a find them by
                        // their exact label text, so a change to any of these strings here must
                        // also be made in those methods.
                        label = "Identifying at which processing step the preventive control will be applied";
                        description = "";
                        image = "";
                        audio = "";
                        determiningResolvingSubHeading1 = GuidanceManager.Instance.CreateResponseSubHeading3(audio, label, description, image, packageHeading.id);


                        label = "Identifying appropriate preventive controls";
                        description = "";
                        image = "";
                        audio = "";
                        subHeadingSteps = GuidanceManager.Instance.CreateResponseSubHeading3(audio, label, description, image, packageHeading.id);

                        label = "Determining if preventive controls are required for a given process step";
                        description = "";
                        image = "";
                        audio = "";
                        determiningApplicableMeasures = GuidanceManager.Instance.CreateResponseSubHeading3(audio, label, description, image, packageHeading.id);


                        label = "Identifying known or reasonably foreseeable hazards";
                        description = "";
                        image = "";
                        audio = "";
                        // The 1a subheading gets the 2a subheading's id as its parent and the
                        // extra true flag, unlike the three siblings created above.
                        SubHeadingXML1 a1SubHeading = GuidanceManager.Instance.CreateResponseSubHeading3(audio, label, description, image, determiningApplicableMeasures.id, true);

                        string measureStatement;
                        string measureDescription;
                        string measureImage;
                        measureStatement = @"For each process step, identify all known or reasonably foreseeable hazards introduced, controlled or enhanced at this step. If there is no hazard for a specific category, indicate “No” for that category. If no hazards are introduced, controlled or enhanced at this step, indicate “No” for all three categories and proceed to the next process step.";

                        measureDescription = @"The rule defines the term “known or reasonably foreseeable hazard” as a biological, chemical (including radiological), or physical hazard that is known to be, or has the potential to be, associated with the facility or the food.

The three major categories of hazards that must be considered are biological, chemical (including radiological), and physical hazards.

“A biological hazard” would be microbiological hazards such as parasites, environmental pathogens, and other pathogens.

“A chemical hazard” includes substances such as pesticide and drug residues, natural toxins, decomposition, unapproved food or color additives, food allergens, and radiological hazards.

“A physical hazard” would include hazards such as stones, glass, and metal fragments.

If any known or reasonably foreseeable hazards are introduced, controlled or enhanced at this step, please enter the name(s) of the hazard(s) in the appropriate comment boxes for each hazard category.

Additional information and resources regarding various types of hazards that must be considered can be found in the User Guide.";
                        measureImage = "";
                        // The "1a" label is what treeViewMain_AfterSelect and the checkbox
                        // handlers compare against, so the label text is the key for the whole 1a
                        // behaviour.
                        GuidanceManager.Instance.CreateResponseContentItem3("1a", measureStatement, measureDescription, measureImage, a1SubHeading.id, false);


                        measureStatement = @"For each known or reasonably foreseeable hazard, is a preventive control required? Justify your answer in the Comments box.";
                        measureDescription = @"Following the identification of reasonably foreseeable hazards, the next step in the hazard analysis process is to determine whether or not each identified hazard requires a preventive control. To make this determination, you must consider the severity of the illness or injury that could occur in the absence of control, as well as the likelihood of occurrence of the foodborne hazard.

For additional information and resources on evaluating hazards and determining whether a preventive control is required, please see the User Guide.";
                        measureImage = "";
                        // 2a must keep the start of this statement. treeNodeRefresh finds 2a by
                        // the text up to "required?".
                        GuidanceManager.Instance.CreateResponseContentItem3("2a", measureStatement, measureDescription, measureImage, determiningApplicableMeasures.id, false);

                        measureStatement = @"For each hazard requiring a preventive control, indicate which type of preventive control(s) will be used to significantly minimize or prevent the hazard. Describe the preventive control that will be used in the comment box.";
                        measureDescription = @"Process preventive controls include procedures, practices, and processes to ensure the control of parameters during operations, including heat processing, acidifying, irradiating, and refrigerating foods. Process controls must include, as appropriate to the nature of the control and its role in the facility’s food safety system:

(1) Parameters associated with the control of the hazard; and
(2) The maximum or minimum value, or combination of values, to which any biological, chemical, or physical parameter must be controlled to significantly minimize or prevent a hazard requiring a process control.

Allergen preventive controls must include those procedures, practices, and processes employed for:

(1) Ensuring protection of food from allergen cross-contact, including during storage, handling, and use; and
(2) Labeling the finished food, including ensuring that the finished food is not misbranded under section 403(w) of the FD&C Act (21 U.S.C. 343(w)).

Sanitation preventive controls are those specific sanitation procedures, practices, and processes necessary to ensure that the facility is maintained in a sanitary condition adequate to significantly minimize or prevent hazards such as environmental pathogens, biological hazards due to employee handling, and food allergen hazards. Sanitation controls must include, as appropriate to the facility and the food, procedures, practices, and processes for the:

(1) Cleanliness of food-contact surfaces, including food-contact surfaces of utensils and equipment; and
(2) Prevention of allergen cross-contact and cross-contamination from insanitary objects and from personnel to food, food packaging material, and other food-contact surfaces and from raw product to processed product.

Supply-Chain preventive controls are necessary when a manufacturer will not be controlling the hazard in an ingredient in its own manufacturing/processing of the ingredient and instead relies on the supplier to control a hazard requiring a preventive control (supply-chain-applied control) for that specific ingredient.

If an identified hazard requires a preventive control(s), describe the preventive control(s) that will be used in the Comment box.

For more information and resources on the types of preventive controls a facility may consider implementing, please consult the applicable preventive control tab in this tool and/or the User Guide.";

                        measureImage = "";
                        // Each question record goes under the subheading created for it. Here 2b
                        // goes under the "Identifying appropriate preventive controls" subheading.
                        GuidanceManager.Instance.CreateResponseContentItem3("2b", measureStatement, measureDescription, measureImage, subHeadingSteps.id, false);

                        measureStatement = @"For each preventive control identified, will the preventive control be applied at this step?";
                        measureDescription = "";
                        measureImage = "";
                        // The 2c statement is used as the lookup key for
                        // contentItemRecordBindingSource.Position in RemoveSubHeadingsAfter1a and
                        // RemoveSubHeadingsAfter2a, so the text must stay identical.
                        GuidanceManager.Instance.CreateResponseContentItem3("2c", measureStatement, measureDescription, measureImage, determiningResolvingSubHeading1.id, false);

                    }

                }
            }
            else
            {
                // The message shows textBoxProductName.Text, not productName. The two are the
                // same only when called from buttonAddProduct_Click.
                MessageB Msg2 = new MessageB("Process Step Name: " + textBoxProductName.Text + " already exists! Please enter a Process Step Name that is unique", "Warning", "OK", "Warning");
                Msg2.ShowDialog();
            }
        }


        /// <summary>
        /// Rebuilds the tree like LoadTreeViewNodes but hides what the answers rule out. Once 1a is
        /// all No, nothing after it is shown, and 2a answers can hide 2b and 2c. The binding source
        /// is left unchanged. Precondition: the selected node holds a ContentItemRecord1 whose
        /// subheading will still be shown, because its first question is reselected at the end.
        /// </summary>
        private void treeNodeRefresh()
        {

            // Heading nodes are collected here and added to a fresh root only after the tree has
            // been cleared.
            List<TreeNode> responseHeadings = new List<TreeNode>();

            TreeNode selectedNode = treeViewMain.SelectedNode;
            // Reads the records again so the question nodes reflect changes made by the checkbox
            // handlers just before this call.
            List<ContentItemRecord1> items = GuidanceManager.Instance.GetResponseItems3();

            ContentItemRecord1 itemRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            SubHeadingXML1 s1 = GuidanceManager.Instance.FindSubHeading(itemRecord);
            HeadingXML1 h1 = GuidanceManager.Instance.FindHeading3(s1);


            foreach (HeadingXML1 heading in GuidanceManager.Instance.Response.items1)
            {
                TreeNode headingNode = new TreeNode(heading.label.Replace("Step 0", "Step "));
                headingNode.Name = heading.id;
                headingNode.Tag = heading;
                headingNode.ImageKey = "Folder";
                responseHeadings.Add(headingNode);

                // Reset for each step heading. Once either flag turns false, every later
                // subheading of that step is skipped, but the subheading that set it is still
                // added.
                bool showAfter1a = true;
                bool showAfter2a = true;
                ContentItemRecord1 item1a = null;
                foreach (SubHeadingXML1 subheading in heading.items)
                {

                    string label = subheading.label;


                    // With all three 1a categories ticked No on the form, 1a's subheading is added
                    // and 2a, 2b and 2c are skipped.
                    if (showAfter1a == true && showAfter2a == true)
                    {
                        if ((subheading.items != null) && (subheading.items.Count > 0))
                        {
                            QuestionXML1 child = subheading.items[0];
                            if ((child != null && child.index != ""))
                                label = child.index + ". " + subheading.label;
                            else if (child != null)
                                label = subheading.label;

                        }

                        TreeNode subheadingNode = new TreeNode(label);

                        subheadingNode.Name = subheading.id;
                        subheadingNode.Tag = subheading;
                        subheadingNode.ImageKey = "Folder";
                        headingNode.Nodes.Add(subheadingNode);


                        // Questions are matched to subheadings by the parent field, as in
                        // LoadTreeViewNodes.
                        foreach (ContentItemRecord1 itemN in items.Where(x => x.parent == subheading.id))
                        {

                            // Uses the boxes currently on the form, not the stored record, so an
                            // answer just clicked takes effect before it is saved.
                            if (label == "Identifying known or reasonably foreseeable hazards" && this.checkBox2.Checked == true && this.checkBox4.Checked == true && this.checkBox6.Checked == true)
                            {
                                showAfter1a = false;
                            }



                            // Matched by the bare label, so this only works when the first
                            // question has an empty index and no prefix was added above.
                            if (label == "Identifying known or reasonably foreseeable hazards")
                                item1a = itemN;

                            // The 2a question is recognised by the start of its statement, so
                            // every code path that creates 2a must keep this exact prefix, and 1a
                            // must come before it in the same step.
                            if (item1a != null && itemN.measureStatement.StartsWith("For each known or reasonably foreseeable hazard, is a preventive control required?"))
                            {
                                subheadingNode.ImageKey = "Folder";
                                // A category counts as "No" if it is stored on item1a or ticked on the
                                // form now. With biological and chemical "No", showAfter2a stays
                                // true only while physical is "No" neither on item1a nor on the form.
                                if (((item1a.checkBox2 == true) || !(item1a.checkBox2) && (this.checkBox2.Checked == true)) &&
                                     ((item1a.checkBox4 == true) || !(item1a.checkBox4) && (this.checkBox4.Checked == true)))
                                {
                                    showAfter2a = (item1a.checkBox6 == false) && ((item1a.checkBox6 == true) || !(this.checkBox6.Checked));
                                }
                                else
                                    showAfter2a = true;
                            }



                            TreeNode itemTreeNode = new TreeNode(itemN.measureFormattedStatement);
                            itemTreeNode.Name = itemN.id;
                            itemTreeNode.Tag = itemN;


                            // Unlike LoadTreeViewNodes, a question also counts as complete when
                            // its step has any checklist row.
                            bool complete = IsComplete(itemN);
                            if (!complete)
                                complete = (heading.CheckList.Count > 0);


                            itemTreeNode.ImageKey = complete ? "Check" : "Empty";

                            subheadingNode.Nodes.Add(itemTreeNode);

                            // First one is always default
                            if (selectedNode == null)
                                selectedNode = itemTreeNode;
                        }
                    }
                }
            }

            // Subheading icons are all left as "Folder" here; only question icons reflect
            // completion.
            treeViewMain.BeginUpdate();
            treeViewMain.Nodes.Clear();

            TreeNode addHeadingNode1 = new TreeNode("All");
            addHeadingNode1.ImageKey = "Folder";

            treeViewMain.Nodes.Add(addHeadingNode1);
            addHeadingNode1.Nodes.AddRange(responseHeadings.ToArray());

            addHeadingNode1.ExpandAll();


            // Bolds every step heading after the first, as LoadTreeViewNodes does.
            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                Font currentNodeFont = new Font(this.Font, FontStyle.Bold);
                treeViewMain.Nodes[0].Nodes[i].NodeFont = currentNodeFont;
            }

            addHeadingNode1.EnsureVisible();

            // Reselects the first question of the subheading that held the selected record. If
            // that subheading was hidden, Find returns an empty array and indexing it throws.
            TreeNode[] rk = treeViewMain.Nodes.Find(s1.id, true);
            treeViewMain.SelectedNode = rk[0].FirstNode;



            treeViewMain.EndUpdate();

        }



        /// <summary>
        /// Biological Yes. Unticking it on a record clears that record's biological answer and
        /// comment. When the answer belongs to 1a or 2a, GuidanceManager updates the step's
        /// biological hazard items.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {

            // The first two characters of the node text give the question label, such as "1a". On
            // a heading or subheading this is replaced below.
            string s2 = treeViewMain.SelectedNode.Text.Substring(0, 2);
            {
                ContentItemRecord1 itemRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;

                // Only the unticking case writes to the record here. The ticked value reaches the
                // record through the checkbox binding.
                if (checkBox1.Checked == false && itemRecord != null)
                {
                    itemRecord.comments1 = "";
                    itemRecord.checkBox1 = false;
                }
                SubHeadingXML1 sOuter = GuidanceManager.Instance.FindSubHeading(itemRecord);
                HeadingXML1 hOuter = GuidanceManager.Instance.FindHeading3(sOuter);


                // When the selection is a subheading, the heading is found from it and the label
                // is taken from the step's first record, which is 1a.
                if (hOuter == null)
                {
                    sOuter = treeViewMain.SelectedNode.Tag as SubHeadingXML1;
                    hOuter = GuidanceManager.Instance.FindHeading3(sOuter);

                    if (hOuter != null)
                        s2 = hOuter.items[0].items[0].items[0].itemNumberLabel;
                }


                // When the selection is a step heading itself, its first record's label is used
                // the same way.
                if (hOuter == null)
                {
                    hOuter = treeViewMain.SelectedNode.Tag as HeadingXML1;
                    s2 = hOuter.items[0].items[0].items[0].itemNumberLabel;
                }


                // Keeps checkBH in line with the screen, so later tests see the 1a biological
                // answer without reloading it.
                if (s2 == "1a")
                {

                    checkBH = checkBox1.Checked;

                }




                // GuidanceManager is called unless the cached first and second flags and the box
                // are all Yes. Unticking, or ticking while checkBH1 is false, triggers it.
                if (s2 == "1a" || s2 == "2a")
                {
                    if (checkBH == false || checkBH1 == false || checkBox1.Checked == false)
                        GuidanceManager.Instance.HazardResponseItemsBH(hOuter);
                }
            }
        }


        /// <summary>
        /// Used when 1a is answered No for every category: deletes the 2a, 2b and 2c subheadings
        /// that follow the selected 1a question, from the data and the tree, then reloads with the
        /// 1a record still selected and current.
        /// </summary>
        private void RemoveSubHeadingsAfter1a()
        {

            // All three No boxes must be ticked, otherwise nothing is removed.
            if (checkBox2.Checked == true && checkBox4.Checked == true && checkBox6.Checked == true)
            {
                // The visible node after the 1a question must be the 2a subheading. This makes
                // sure the selection is the 1a question and the chain has not already been
                // removed.
                if ((treeViewMain.SelectedNode.NextVisibleNode != null) && (treeViewMain.SelectedNode.NextVisibleNode.Text == "Determining if preventive controls are required for a given process step"))
                {
                    #region
                    TreeNode rootNode = treeViewMain.SelectedNode;
                    if (rootNode != null)
                    {

                        treeViewMain.BeginUpdate();

                        TreeNode nodeToCut = treeViewMain.SelectedNode;
                        ContentItemRecord1 answerRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                        SubHeadingXML1 s1 = null;


                        if (rootNode.NextVisibleNode != null)
                        {
                            // Each Remove shifts NextVisibleNode to the following subheading, so
                            // repeating the same expression walks down the chain: 2a, then 2b,
                            // then 2c.
                            s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                            GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                            rootNode.NextVisibleNode.Remove();
                        }


                        // The 2b and 2c subheadings are deleted, and the tree reloaded, only when
                        // 2b follows next. Otherwise only 2a is removed, and the tree is not
                        // reloaded.
                        if (rootNode.NextVisibleNode != null)
                        {
                            if (rootNode.NextVisibleNode.Text == "Identifying appropriate preventive controls")
                            {
                                s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                                GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                                rootNode.NextVisibleNode.Remove();


                                s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                                GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                                rootNode.NextVisibleNode.Remove();

                                // The scroll position is read before the reload so the view can
                                // return to where the user was.
                                Point oldscrollpos = GetTreeViewScrollPos(treeViewMain);

                                // Reloads with the answered record's id, so the 1a question stays
                                // selected.
                                LoadTreeViewNodes(true, answerRecord.id);

                                // The binding source needs the new record list, because the
                                // deleted questions' records are gone.
                                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                                List<ContentItemRecord1> itemsRecord = GuidanceManager.Instance.GetResponseItems3();

                                // When the reload selected nothing, the last question of the first
                                // step's last subheading is selected instead.
                                if (treeViewMain.SelectedNode == null)
                                    treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[1].LastNode.LastNode;

                                // The answered 1a stays the current item.
                                contentItemRecordBindingSource.Position = itemsRecord.FindIndex(0, x => x.id == answerRecord.id);

                                // Restores the scroll position after the rebuild so the tree does
                                // not jump to the top.
                                SetTreeViewScrollPos(treeViewMain, oldscrollpos);
                            }
                        }

                        treeViewMain.EndUpdate();
                    }
                    #endregion
                }
            }
        }


        /// <summary>
        /// Used from 2a: it removes the two subheadings after the question's own subheading, which
        /// are the visible nodes right after the 2a question, and reloads the tree with the
        /// answered 2a kept as the current item.
        /// </summary>
        private void RemoveSubHeadingsAfter2a()
        {

                    #region
                    // The selected node must be the 2a question. Its next two visible nodes are
                    // deleted without checking their labels.
                    TreeNode rootNode = treeViewMain.SelectedNode;
            if (rootNode != null)
            {
                treeViewMain.BeginUpdate();

                TreeNode nodeToCut = treeViewMain.SelectedNode;
                ContentItemRecord1 answerRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                SubHeadingXML1 s1 = null;


                // As in RemoveSubHeadingsAfter1a, removing the next visible node moves the
                // following subheading up, so the same expression reaches 2c second.
                if (rootNode.NextVisibleNode != null)
                {
                    s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                    GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                    rootNode.NextVisibleNode.Remove();
                }
                if (rootNode.NextVisibleNode != null)
                {
                        s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                        GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                        rootNode.NextVisibleNode.Remove();
                }

                        Point oldscrollpos = GetTreeViewScrollPos(treeViewMain);

                        // Reloads with the 2a record selected, then restores position and scroll
                        // as RemoveSubHeadingsAfter1a does.
                        LoadTreeViewNodes(true, answerRecord.id);

                        contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                        List<ContentItemRecord1> itemsRecord = GuidanceManager.Instance.GetResponseItems3();

                        // Fallback selection when the reload found no node with the record's id.
                        if (treeViewMain.SelectedNode == null)
                            treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[1].LastNode.LastNode;

                        // FindIndex returns -1 when the record is not in the new list.
                        contentItemRecordBindingSource.Position = itemsRecord.FindIndex(0, x => x.id == answerRecord.id);

                        SetTreeViewScrollPos(treeViewMain, oldscrollpos);
                    

                    treeViewMain.EndUpdate();
                }
                    #endregion
        }



        /// <summary>
        /// This adds the 2b and 2c subheadings back below the 2a subheading when a category is
        /// unticked from "No". They are only added when the node after 2a is not already
        /// "Identifying appropriate preventive controls", which keeps them from being duplicated.
        /// </summary>
        private void RestoreSubHeadingsAfter2a(ContentItemRecord1 itemRecord3)
        {
            // Only a missing 2b subheading, or no node at all after the 2a question, lets the
            // chain be created, so repeated unticking does not duplicate it.
            if ((treeViewMain.SelectedNode.NextVisibleNode == null) || 
                (treeViewMain.SelectedNode.NextVisibleNode.Text != "Identifying appropriate preventive controls"))
            {
                SubHeadingXML1 sub3 = GuidanceManager.Instance.FindSubHeading(itemRecord3);
                HeadingXML1 heading3 = GuidanceManager.Instance.FindHeading3(sub3);

                string label2;
                string description2;
                string image2;
                string audio2;

                label2 = "Identifying appropriate preventive controls";
                description2 = "";
                image2 = "";
                audio2 = "";
                // Each subheading is placed after the one before it: 2b after 2a's subheading, and
                // 2c after 2b's.
                SubHeadingXML1 subHeadingSteps = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, sub3.id, false);

                label2 = "Identifying at which processing step the preventive control will be applied";
                description2 = "";
                image2 = "";
                audio2 = "";
                // 2c's subheading is placed after 2b's, as the comment above describes.
                SubHeadingXML1 determiningResolvingSubHeading1 = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, subHeadingSteps.id, false);


                string measureStatement2;
                string measureDescription2;
                string measureImage2;

                measureStatement2 = @"For every hazard requiring a preventive control, indicate (via checkboxes) which type of preventive control will be used to significantly minimize or prevent the hazard. In the comment box, describe any additional information relevant to the preventive control(s). ";
                measureDescription2 = @"Process preventive controls, such as critical control points, are those preventive controls that are applied at a specific processing step.

Allergen preventive controls may include essential allergen management procedures that prevent allergen cross-contact and ensure accurate labeling of allergens on the finished product.

Sanitation preventive controls are those specific sanitation procedures used to control the hazards requiring sanitation preventive controls, and may include preventing contamation of ready-to-eat foods that do not receive a final kill-step.

Supply-Chain preventive controls may be necessary when a manufacturer relies on the supplier to control a hazard requiring a preventive control (because the manufacturer will not be controlling the hazard) in an ingredient, prior to receipt of that ingredient. For additional information on the types of preventive controls a facility may consider implementing, please see the User Guide, and the applicable preventive control tab of this tool.";
                measureImage2 = "";
                GuidanceManager.Instance.CreateResponseContentItem3("2b", measureStatement2, measureDescription2, measureImage2, subHeadingSteps.id, false);

                measureStatement2 = "For each preventive control identified, will the preventive control be applied at this step?";
                measureDescription2 = "";
                measureImage2 = "";
                GuidanceManager.Instance.CreateResponseContentItem3("2c", measureStatement2, measureDescription2, measureImage2, determiningResolvingSubHeading1.id, false);


                // Only the binding source is refreshed; the callers call treeNodeRefresh to redraw
                // the tree.
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            }
        }

        

        /// <summary>
        /// This rebuilds the whole 2a, 2b and 2c chain after the 1a subheading, each subheading
        /// placed after the one before it. It creates the chain without checking, so callers must
        /// check first that it is missing.
        /// </summary>
        private void RestoreSubHeadingsAfter1a(ContentItemRecord1 itemRecord3)
        {
            
                // sub3 is the 1a record's subheading, and the new chain is placed after it.
                SubHeadingXML1 sub3 = GuidanceManager.Instance.FindSubHeading(itemRecord3);
                HeadingXML1 heading3 = GuidanceManager.Instance.FindHeading3(sub3);

                string label2;
                string description2;
                string image2;
                string audio2;

                label2 = "Determining if preventive controls are required for a given process step";
                description2 = "";
                image2 = "";
                audio2 = "";
                // The 2a subheading comes first, so the others can be placed after it in turn.
                SubHeadingXML1 determiningApplicableMeasures = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, sub3.id, false);

                label2 = "Identifying appropriate preventive controls";
                description2 = "";
                image2 = "";
                audio2 = "";
                SubHeadingXML1 subHeadingSteps = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, determiningApplicableMeasures.id, false);


                label2 = "Identifying at which processing step the preventive control will be applied";
                description2 = "";
                image2 = "";
                audio2 = "";
                SubHeadingXML1 determiningResolvingSubHeading1 = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, subHeadingSteps.id, false);


                string measureStatement2;
                string measureDescription2;
                string measureImage2;

                measureStatement2 = @"For each known or reasonably foreseeable hazard, is a preventive control required? Justify your answer in the Comments box.";
                measureDescription2 = @"Following the identification of the hazards, the next step in the hazard analysis process is to determine whether or not each hazard requires a preventive control. To make this determination, you should consider the severity of the illness or injury that could occur in the absence of control, as well as the likelihood of occurrence of the foodborne hazard. Additionally, there are certain circumstances, defined in 21 CFR 117.136, under which a facility would not have to implement a preventive control. For additional information, please see the User Guide to see if these circumstances apply to you.

The severity of illness or injury that may result from the presence of an uncontrolled hazard depends on various factors, including the length of illness, whether symptoms are mild or severe, whether there is full recovery or persisting health issues, and whether the food's targeted consumer is a member of a vulnerable population (infants, children, the elderly, or the immunocompromised).

Evaluation of the likelihood of occurrence of the foodborne hazard requires consideration of factors such as data from past foodborne illness outbreaks, recall data for similar products, information in the scientific literature, historical information in the establishment, regulatory guidance, trade association information, and university extension documents. Additionally, the likelihood of occurrence of a foodborne hazard can be influenced by characteristics and practices unique to the facility and/or the food, including: plant operational programs such as receiving, storage, and personal hygiene; method of preparation; conditions during transportation; expected storage conditions; and likely preparation steps before consumption of the food. Thus, the likelihood of occurrence of a foodborne hazard may not be the same in all facilities manufacturing the same food.

The decision on whether or not a preventive control is necessary to significantly minimize or prevent the hazard for a given food may not always be the same across all facilities manufacturing that same food. Some facilities may choose to establish other programs, such as Good Manufacturing Practices (GMPs), a pest control program, or a sanitation program, to address the hazard. The need for a preventive control should be risk-based so that the establishment can focus on the most important controls and ensure that such controls are performed consistently and properly.";
                measureImage2 = "";
                // The statement begins with the prefix treeNodeRefresh uses to find 2a, so the
                // restored question is recognised like the one AddProduct creates.
                GuidanceManager.Instance.CreateResponseContentItem3("2a", measureStatement2, measureDescription2, measureImage2, determiningApplicableMeasures.id, false);


                measureStatement2 = "For every hazard requiring a preventive control, indicate (via checkboxes) which type of preventive control will be used to significantly minimize or prevent the hazard. In the comment box, describe any additional information relevant to the preventive control(s). ";
                measureDescription2 = @"Process preventive controls, such as critical control points, are those preventive controls that are applied at a specific processing step.

Allergen preventive controls may include essential allergen management procedures that prevent allergen cross-contact and ensure accurate labeling of allergens on the finished product.

Sanitation preventive controls are those specific sanitation procedures used to control the hazards requiring sanitation preventive controls, and may include preventing contamation of ready-to-eat foods that do not receive a final kill-step.

Supply-Chain preventive controls may be necessary when a manufacturer relies on the supplier to control a hazard requiring a preventive control (because the manufacturer will not be controlling the hazard) in an ingredient, prior to receipt of that ingredient. For additional information on the types of preventive controls a facility may consider implementing, please see the User Guide, and the applicable preventive control tab of this tool.";
                measureImage2 = "";
                // 2b and 2c go under the subheadings just created, as in AddProduct.
                GuidanceManager.Instance.CreateResponseContentItem3("2b", measureStatement2, measureDescription2, measureImage2, subHeadingSteps.id, false);


                measureStatement2 = "For each preventive control identified, will the preventive control be applied at this step?";
                measureDescription2 = "";
                measureImage2 = "";
                GuidanceManager.Instance.CreateResponseContentItem3("2c", measureStatement2, measureDescription2, measureImage2, determiningResolvingSubHeading1.id, false);


                // The binding source is reset to the new record list; the callers then rebuild the
                // tree.
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            }
        

        /// <summary>
        /// Biological No. Depending on whether 1a or 2a is selected, ticking can remove hazards and
        /// later subheadings, and unticking can bring them back. Each step reads SelectedNode
        /// again, because earlier steps may have rebuilt the tree and moved the selection.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {            
                // Ticking No disables Yes and unticking enables it again, keeping the pair
                // exclusive.
                checkBox1.Enabled = checkBox2.Checked == true ? false : true;
            


            // On 1a with biological No, the 2a record, two visible nodes down past the 2a
            // subheading, has its biological answers cleared.
            if ((checkBox2.Checked == true) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a"))
            {

                // No visible node two steps down throws here; a node that is not a record gives
                // null and is skipped.
                ContentItemRecord1 itemRecord2 = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as ContentItemRecord1;
                if (itemRecord2 != null)
                {
                    itemRecord2.checkBox1 = false;
                    itemRecord2.checkBox2 = false;
                }


                // Biological is taken out of the combo, and every biological hazard row is removed
                // from the checklist.
                comboBox1.Items.Remove("Biological");
                if (treeViewMain.SelectedNode != null)
                    RemoveHazardsOfType("Biological");
            }


            // Does nothing unless all three No boxes are ticked and the 2a subheading follows, so
            // it can be called on every click.
            RemoveSubHeadingsAfter1a();
            if ((checkBox2.Checked == true) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a"))
            {
                // On 2a, two visible nodes up (past the 2a subheading) is the 1a record, whose
                // stored answers are checked.
                ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;

                if (((itemRecord3.checkBox4 == true) || !(itemRecord3.checkBox4) && (this.checkBox4.Checked == true)) &&
                    ((itemRecord3.checkBox6 == true) || !(itemRecord3.checkBox6) && (this.checkBox6.Checked == true)))
                {
                    RemoveSubHeadingsAfter2a();
                }
            }


            // Unticking No on 2a clears the stored value and rebuilds the 2b and 2c subheadings if
            // they are missing.
            if ((checkBox2.Checked == false) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a"))
            {
                ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                itemRecord3.checkBox2 = false;


                RestoreSubHeadingsAfter2a(itemRecord3);

                treeNodeRefresh();
            }


            // On 1a, when any category is no longer No and the 2a subheading is not next, the
            // whole 2a to 2c chain is restored.
            if ((checkBox2.Checked != true) || (checkBox4.Checked != true) || (checkBox6.Checked != true))
                if ((treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a") &&
                    ((treeViewMain.SelectedNode.NextVisibleNode == null) || (treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
                {


                    // The record's biological No is cleared before restoring, so the stored answer
                    // matches the unticked box.
                    ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                            itemRecord3.checkBox2 = false;
                    



                    // RestoreSubHeadingsAfter1a creates without checking, so the condition above
                    // is what prevents a duplicate chain.
                    RestoreSubHeadingsAfter1a(itemRecord3);

                        treeNodeRefresh();
                   
                }
        }

        /// <summary>
        /// Chemical Yes: works as checkBox1_Click does for biological, with comments2, checkBox3,
        /// the checkCH flags and HazardResponseItemsCH.
        /// </summary>
        private void checkBox3_Click(object sender, EventArgs e)
        {

            // The label comes from the node text and is replaced by the first record's label when
            // a heading or subheading is selected.
            string topLevelNodeNumber = treeViewMain.SelectedNode.Text.Substring(0, 2);
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;

            // Unticking on a record clears its chemical comment and answer.
            if (!checkBox3.Checked && mainRecord != null)
            {
                mainRecord.comments2 = "";
                mainRecord.checkBox3 = false;
            }
            SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
            HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
            if (top == null)
            {
                subHeading = treeViewMain.SelectedNode.Tag as SubHeadingXML1;

                top = GuidanceManager.Instance.FindHeading3(subHeading);
                if (top != null)
                    topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;

            }
            if (top == null)
            {
                top = treeViewMain.SelectedNode.Tag as HeadingXML1;
                topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;
            }
            // Only a 1a selection updates checkCH from the box.
            if (topLevelNodeNumber == "1a")
            {
                checkCH = checkBox3.Checked;
            }
            if (topLevelNodeNumber == "1a" || topLevelNodeNumber == "2a")
            {
                // Same rule as the biological handler: GuidanceManager is called unless the first
                // and second flags and the box are all Yes.
                if (!(checkCH && checkCH1 && checkBox3.Checked))
                    GuidanceManager.Instance.HazardResponseItemsCH(top);
            }
        }
        /// <summary>
        /// Chemical No: the same sequence as checkBox2_Click, with chemical fields and checkBox3 as
        /// the partner.
        /// </summary>
        private void checkBox4_Click(object sender, EventArgs e)
        {
            // Ticking No disables Yes for chemical.
            checkBox3.Enabled = !checkBox4.Checked;
            // On 1a the 2a record's chemical answers are cleared and chemical rows are removed
            // from the combo and the checklist.
            if (checkBox4.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as ContentItemRecord1;
                if (Record != null)
                {
                    Record.checkBox3 = false;
                    Record.checkBox4 = false;
                }
                comboBox1.Items.Remove("Chemical");
                if (treeViewMain.SelectedNode != null)
                    RemoveHazardsOfType("Chemical");

            }
            // Removes 2a to 2c only when all three categories are No, as in the biological
            // handler.
            RemoveSubHeadingsAfter1a();
            if (checkBox4.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                // The 2a record sits two visible nodes above, back at 1a. RemoveSubHeadingsAfter2a
                // runs only when every other type is answered "No", either saved on 1a or ticked
                // now.
                ContentItemRecord1 Record = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;
                if ((Record.checkBox2 || (!Record.checkBox2 && checkBox2.Checked)) && (Record.checkBox6 || (!Record.checkBox6 && checkBox6.Checked)))
                {
                    RemoveSubHeadingsAfter2a();
                }
            }
            // Unticking on 2a clears the stored chemical No and restores the 2b and 2c subheadings
            // if missing.
            if (checkBox4.Checked == false && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox4 = false;
                RestoreSubHeadingsAfter2a(Record);
                treeNodeRefresh();
            }
            // On 1a with any category not No and no 2a subheading next, the chain after 1a is
            // rebuilt and the tree refreshed.
            if ((checkBox2.Checked == false || checkBox4.Checked == false || checkBox6.Checked == false)
                 && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && (treeViewMain.SelectedNode.NextVisibleNode == null || treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox4 = false;
                RestoreSubHeadingsAfter1a(Record);
                treeNodeRefresh();
            }
        }
        /// <summary>
        /// Physical Yes: the biological logic with comments3, checkBox5, the checkPH flags and
        /// HazardResponseItemsPH.
        /// </summary>
        private void checkBox5_Click(object sender, EventArgs e)
        {

            string topLevelNodeNumber = treeViewMain.SelectedNode.Text.Substring(0, 2);
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            // Unticking on a record clears its physical comment and answer.
            if (!checkBox5.Checked && mainRecord != null)
            {
                mainRecord.comments3 = "";
                mainRecord.checkBox5 = false;
            }
            SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
            HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
            if (top == null)
            {
                subHeading = treeViewMain.SelectedNode.Tag as SubHeadingXML1;

                top = GuidanceManager.Instance.FindHeading3(subHeading);
                if (top != null)
                    topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;

            }
            if (top == null)
            {
                top = treeViewMain.SelectedNode.Tag as HeadingXML1;
                topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;
            }
            if (topLevelNodeNumber == "1a")
            {
                checkPH = checkBox5.Checked;
            }
            // GuidanceManager is called unless the first and second physical flags and the box are
            // all Yes.
            if (topLevelNodeNumber == "1a" || topLevelNodeNumber == "2a")
            {
                if (!(checkPH && checkPH1 && checkBox5.Checked))
                    GuidanceManager.Instance.HazardResponseItemsPH(top);
            }
        }
        /// <summary>
        /// Physical No: the same sequence as checkBox2_Click, with physical fields and checkBox5 as
        /// the partner.
        /// </summary>
        private void checkBox6_Click(object sender, EventArgs e)
        {
            checkBox5.Enabled = !checkBox6.Checked;
            // On 1a the 2a record's physical answers are cleared and physical rows are removed.
            if (checkBox6.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as ContentItemRecord1;
                if (Record != null)
                {
                    Record.checkBox5 = false;
                    Record.checkBox6 = false;

                }
                comboBox1.Items.Remove("Physical");
                if (treeViewMain.SelectedNode != null)
                    RemoveHazardsOfType("Physical");

            }
            RemoveSubHeadingsAfter1a();
            // On 2a, the 2b and 2c subheadings go only if biological and chemical are also No,
            // either stored on 1a or ticked now.
            if (checkBox6.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;
                if ((Record.checkBox2 || (!Record.checkBox2 && checkBox2.Checked)) && (Record.checkBox4 || (!Record.checkBox4 && checkBox4.Checked)))
                {
                    RemoveSubHeadingsAfter2a();
                }
            }
            // Unticking on 2a clears the stored physical No and restores 2b and 2c.
            if (checkBox6.Checked == false && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox6 = false;
                RestoreSubHeadingsAfter2a(Record);
                treeNodeRefresh();
            }
            // Any category not No on 1a with the chain missing rebuilds the chain after 1a.
            if ((checkBox2.Checked == false || checkBox4.Checked == false || checkBox6.Checked == false)
                && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && (treeViewMain.SelectedNode.NextVisibleNode == null || treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox6 = false;
                RestoreSubHeadingsAfter1a(Record);
                treeNodeRefresh();
            }
        }
        /// <summary>
        /// Brings the step list in line with the process names entered on the Preliminary Steps
        /// tab: matching steps are renamed, new ones added, and those no longer listed deleted.
        /// </summary>
        private void buttonImportStep_Click(object sender, EventArgs e)
        {
            // GetProcessNameList gives names as keys and ids as values. CreateList3ByIDs gives the
            // existing steps in the same shape.
            Dictionary<string, string> keyValuePairs = GuidanceManager.Instance.GetProcessNameList();
            Dictionary<string, string> keyValuePairs1 = GuidanceManager.Instance.CreateList3ByIDs();
            // A null list means the hazard analysis records are deleted, the tree is reloaded, and
            // the user is sent to tab 1. The selected node must hold a record, as its id is read
            // without a check.
            if (keyValuePairs == null)
            {
                ContentItemRecord1 mainRecord1 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                string posId1 = mainRecord1.id;
                GuidanceManager.Instance.DeleteHARecord();
                var scrollpos1 = GetTreeViewScrollPos(treeViewMain);
                // Reloaded with "0", so the selection and position are restored from the saved id
                // below.
                LoadTreeViewNodes(true, "0");
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                var index1 = GuidanceManager.Instance.GetResponseItems3();
                // FindIndex gives -1 when the saved record no longer exists.
                contentItemRecordBindingSource.Position = index1.FindIndex(0, p => p.id == posId1);
                UpdateSelectedTreeNode(posId1);
                SetTreeViewScrollPos(treeViewMain, scrollpos1);
                // TabChangeRequest with index 1 asks the main window to show that tab.
                GoToTab(1);
            }
            else if(keyValuePairs.Count == 0)
            {
                MessageB B = new MessageB("There are no Product/Process Names and associated Process Steps to be imported from the Preliminary Steps Tab", "Information", "OK", "Information");
                B.ShowDialog();
            }
            else
            {
                // Scroll position is read before any change, so it can be restored after both
                // reloads.
                var scrollpos = GetTreeViewScrollPos(treeViewMain);
                // Imported entries are matched to existing steps by value, not by name. Importing
                // "Milk: Step01: Receiving" with a value that an existing step already has renames
                // that step through UpdateList3ByIDs instead of adding a new one.
                foreach (var item in keyValuePairs)
                {
                    var item1 = item;
                    var checkList = false;
                    foreach (var item2 in keyValuePairs1)
                    {
                        var item3 = item2;
                        if (item3.Value == item1.Value)
                        {
                            checkList = true;
                            GuidanceManager.Instance.UpdateList3ByIDs(item1.Key, item1.Value);
                        }
                    }
                    // Entries with no matching value become new steps, with the imported value
                    // passed as iid.
                    if(checkList == false)
                    AddProduct(item1.Key, item1.Value);
                }
                // The binding source is reset to the record list before the tree is reloaded.
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();

                LoadTreeViewNodes(true, "0");
                for (int j = 1; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    System.Drawing.Font boldFont = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    treeViewMain.Nodes[0].Nodes[j].NodeFont = boldFont;
                }
                // Starts at 2, so the first step stays expanded and every later step is collapsed.
                for (int j = 2; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    treeViewMain.Nodes[0].Nodes[j].Collapse();
                }
                // keyValuePairs1 was read before any steps were added, so steps just created by
                // this import are never deleted here.
                foreach (var item2 in keyValuePairs1)
                {
                    var item1 = item2;
                    var checkList = false;
                    foreach (var item3 in keyValuePairs)
                    {
                        var item = item3;
                        if (item.Value == item1.Value)
                            checkList = true;
                    }
                    if (checkList == false)
                    {
                        // An existing step whose value is not among the imported values is found
                        // through FindHeading3hp and deleted.
                        HeadingXML1 top1 = GuidanceManager.Instance.FindHeading3hp(item1.Value);
                        GuidanceManager.Instance.DeleteResponseHeading3(top1.id);
                    }

                }
                // Reloaded a second time so the deleted steps disappear, then bold and collapsed
                // as before.
                LoadTreeViewNodes(true, "0");

                for (int j = 1; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    System.Drawing.Font boldFont = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    treeViewMain.Nodes[0].Nodes[j].NodeFont = boldFont;
                }
                for (int j = 2; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    treeViewMain.Nodes[0].Nodes[j].Collapse();
                }
                // Restores the scroll position captured before the import.
                SetTreeViewScrollPos(treeViewMain, scrollpos);
            }
        }
        /// <summary>
        /// Handles clicks on the 2a and 2c Yes/No checkbox columns, keeping each pair exclusive
        /// and, on 2a, merging a hazard's rows.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox columns 2, 3, 7 and 8 of data rows are handled; header clicks and
            // empty grids return at once.
            if ((e.ColumnIndex != 2 && e.ColumnIndex != 3 && e.ColumnIndex != 7 && e.ColumnIndex != 8) || e.RowIndex < 0 || dataGridView1.Rows.Count == 0) return;

            // On 2a a hazard can span several rows, one per preventive control, and all of them
            // get the same answer.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                List<int> RowList = new List<int>();
                RowList.Add(e.RowIndex);
                // Collects later rows whose name and type equal the row before them while the name
                // matches the clicked row. Rows 0 and 1 as (Biological, Listeria) and row 2 as
                // (Chemical, Lead) give {0, 1} for a click on row 0.
                for (int i = e.RowIndex; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i + 1].Cells[1].Value.ToString() == dataGridView1.Rows[i].Cells[1].Value.ToString()
                        && dataGridView1.Rows[i + 1].Cells[0].Value.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString()
                        && dataGridView1.Rows[i].Cells[1].Value.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString())
                    {
                        RowList.Add(i + 1);
                    }
                }
                // Each click flips the stored answer: Yes becomes No and No becomes Yes. With
                // neither ticked, a Yes click sets Yes. A No click first sets Yes and is then
                // flipped to No by the branches below.
                foreach (int j in RowList)
                {

                    // Prepares the unanswered case so the flip below ends on No.
                    if ((bool)dataGridView1.Rows[j].Cells[2].Value == false && (bool)dataGridView1.Rows[j].Cells[3].Value == false && e.ColumnIndex == 3)
                    {
                        dataGridView1.Rows[j].Cells[2].Value = true;
                    }
                    // A row without Yes becomes Yes with No cleared.
                    if ((bool)dataGridView1.Rows[j].Cells[2].Value == false && (e.ColumnIndex == 2 || e.ColumnIndex == 3))
                    {
                        dataGridView1.Rows[j].Cells[2].Value = true;
                        dataGridView1.Rows[j].Cells[3].Value = false;
                    }
                    else if ((bool)dataGridView1.Rows[j].Cells[3].Value == false && (e.ColumnIndex == 2 || e.ColumnIndex == 3))
                    {
                        dataGridView1.Rows[j].Cells[3].Value = true;
                        dataGridView1.Rows[j].Cells[2].Value = false;
                        dataGridView1.Rows[j].Cells[7].Value = false;
                        dataGridView1.Rows[j].Cells[8].Value = false;
                    }
                }
                // After answering, only the first row of the group is kept: extra rows are removed
                // from the binding source, which drops the controls attached to the hazard.
                if (RowList.Count > 1)
                {
                    RowList.RemoveAt(0);
                    foreach (int j in RowList)
                    {
                        // Rows are removed through their bound items, and refreshDeleteRow saves
                        // the shorter list and rebinds.
                        HACheckListBindingSource.Remove(dataGridView1.Rows[j].DataBoundItem);
                    }
                    refreshDeleteRow();
                }
            }
            // On 2c only rows whose hazard has 2a Yes respond. The cast assumes the cell holds a
            // bool, not null.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && (bool)dataGridView1.Rows[e.RowIndex].Cells["cb2aY"].Value)
            {
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[7].Value == false && (bool)dataGridView1.Rows[e.RowIndex].Cells[8].Value == false && e.ColumnIndex == 8)
                {
                    dataGridView1.Rows[e.RowIndex].Cells[7].Value = true;
                }
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[7].Value == true && (e.ColumnIndex == 7 || e.ColumnIndex == 8))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[7].Value = true;
                }
                // When 2c Yes is not set, the row's 2c No is cleared. A row whose control is
                // "Supply-Chain PC" shows a reminder to use that tab and stops here.
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[7].Value == false && (e.ColumnIndex == 7 || e.ColumnIndex == 8))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[8].Value = false;
                    if ((string)dataGridView1.Rows[e.RowIndex].Cells[5].Value == "Supply-Chain PC")
                    {
                        var M = new MessageB("Please navigate to the Supply-Chain preventive controls tab to describe how you will develop and implement a supply-chain Preventive Control program.", "Warning", "OK", "Warning");
                        M.ShowDialog();
                        return;
                    }
                }
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[8].Value == false && (e.ColumnIndex == 7 || e.ColumnIndex == 8))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[7].Value = false;
                }
                else if ((bool)dataGridView1.Rows[e.RowIndex].Cells[8].Value == true && (e.ColumnIndex == 7 || e.ColumnIndex == 8))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[8].Value = true;
                }
            }
        }
        /// <summary>
        /// Any change to a checklist item clears the signature information held by GuidanceManager.
        /// </summary>
        private void CheckList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            GuidanceManager.Instance.ClearSignatureInfo();
        }
        /// <summary>
        /// Replaces the combo items with the given list. Passing an empty list leaves the combo
        /// empty.
        /// </summary>
        internal void UpdateComboBoxFilter(List<string> ComboNameList)
        {
            comboBox1.Items.Clear();
            if (ComboNameList.Count() > 0)
            {
                // AddRange copies the strings into the combo, so later Items.Remove calls change
                // the combo but not the list.
                comboBox1.Items.AddRange(ComboNameList.ToArray());
            }
        }
        /// <summary>
        /// Tells whether a cell repeats the value of the cell above, for merging hazard groups.
        /// Columns 1 to 6 and bool cells always return false, so in practice only the hazard type
        /// column merges. The caller must pass row ≥ 1, since row - 1 is read.
        /// </summary>
        bool IsTheSameCellValue(int column, int row)
        {
            DataGridViewCell cell1 = dataGridView1[column, row];
            DataGridViewCell cell2 = dataGridView1[column, row - 1];
            // Rows with Biological, Biological, Chemical in column 0 give true for row 1 and false
            // for row 2.
            if (cell1.Value == null || cell2.Value == null || cell1.FormattedValueType == typeof(bool) || column == 1 || column == 3 || column == 2 || column == 5 || column == 4 || column == 6)
            {
                return false;
            }
            return cell1.Value.ToString() == cell2.Value.ToString();
        }
        /// <summary>
        /// Custom painting that hides the content of greyed, locked cells and removes borders
        /// between rows of the same hazard type.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // In the 2a Yes/No columns, a read-only cell on a row whose column 2 is LightGray
            // (marked by BindCheckList) is painted as background only, so the checkbox is not
            // drawn.
            if ((dataGridView1.Columns[2].Index == e.ColumnIndex && e.RowIndex >= 0) || (dataGridView1.Columns[3].Index == e.ColumnIndex && e.RowIndex >= 0))
            {
                if (dataGridView1[e.ColumnIndex, e.RowIndex].ReadOnly == true && dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor == System.Drawing.Color.LightGray)
                {
                    // Overload the cell Background drawing
                    using (Brush backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        // Handled stops the grid's own painting, so the cell stays a plain filled
                        // rectangle.
                        e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            // The name and hazard comment columns of a greyed repeat row are painted blank the
            // same way, using column 1's colour as the marker.
            if ((dataGridView1.Columns[4].Index == e.ColumnIndex && e.RowIndex >= 0) || (dataGridView1.Columns[1].Index == e.ColumnIndex && e.RowIndex >= 0))
            {
                if ((dataGridView1[e.ColumnIndex, e.RowIndex].ReadOnly == true && dataGridView1.Rows[e.RowIndex].Cells[1].Style.BackColor == System.Drawing.Color.LightGray))
                {
                    // Overload the cell Background drawing
                    using (Brush backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
			// The 2c columns are blanked when read-only and column 7 is LightGray, which 2c sets
			// for hazards without 2a Yes.
			if ((dataGridView1.Columns[7].Index == e.ColumnIndex && e.RowIndex >= 0) || (dataGridView1.Columns[8].Index == e.ColumnIndex && e.RowIndex >= 0))
				if ( (dataGridView1[e.ColumnIndex, e.RowIndex].ReadOnly == true && dataGridView1.Rows[e.RowIndex].Cells[7].Style.BackColor == System.Drawing.Color.LightGray))
				{
					// Overload the cell Background drawing
					using (Brush backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
					{
						e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
						e.Handled = true;
					}
				}
			// for borders

			e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
            // The header row and the first data row keep the default top border, since there is no
            // row above to compare with.
            if (e.RowIndex < 1 || e.ColumnIndex < 0)
                return;

            // Rows repeating the hazard type above lose their top border, so the group reads as
            // one merged cell.
            if (IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
            {
                e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            }
            else
            {
                e.AdvancedBorderStyle.Top = dataGridView1.AdvancedCellBorderStyle.Top;
            }
        }
        /// <summary>
        /// Adds a row to the checklist. On 1a it adds a new hazard from the combo and name box; on
        /// 2b (q2ac set) it attaches the chosen preventive control to the selected hazard. The list
        /// is then saved to the step heading.
        /// </summary>
        private void buttonAddNumber_Click(object sender, EventArgs e)
        {
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            // 1a needs both a type and a name; 2b needs a chosen control. Other questions skip
            // these checks.
            if (comboBox1.SelectedItem == null && mainRecord.itemNumberLabel == "1a")
            {
                MessageB B;
                B = new MessageB("Hazard Type is Missing! Hazard Type Cannot be Blank.", "Warning", "OK", "Warning");
                B.ShowDialog();
            }
            else if (String.IsNullOrWhiteSpace(textBox1.Text) && mainRecord.itemNumberLabel == "1a")
            {
                MessageB B;
                B = new MessageB("Hazard Name Cannot be Blank, please add a Hazard Name.", "Warning", "OK", "Warning");
                B.ShowDialog();
            }
            else if (comboBox1.SelectedItem == null && mainRecord.itemNumberLabel == "2b")
            {
                MessageB B;
                B = new MessageB("Preventive Control Cannot be Blank, please add a Preventive Control.", "Warning", "OK", "Warning");
                B.ShowDialog();
            }
            else
            {
                // Current is the row picked in dataGridView1_RowEnter and is the hazard a 2b
                // control is attached to.
                HACheckListXML1 CurrentCheckList = (HACheckListXML1)HACheckListBindingSource.Current;
                // On 2b with no current row there is no hazard to attach to, so nothing is added.
                if (CurrentCheckList == null && mainRecord.itemNumberLabel == "2b") return;
                HACheckListXML1 NewCheckList = new HACheckListXML1();
                List<HACheckListXML1> CheckList = new List<HACheckListXML1>();
                SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
                HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
                CheckList = GuidanceManager.Instance.GetResponseHACheckList(CheckList, top);
                // eq2ac marks the case where the current hazard has no control yet, so the control
                // is written into that row instead of a new one.
                bool eq2ac = false;
                if (CurrentCheckList != null)
                {
                    // In 2b mode a hazard row without a control is reused. A hazard that already
                    // has one gets a second row below.
                    if (CurrentCheckList.PreventiveControlName == null && q2ac)
                    {
                        NewCheckList = CurrentCheckList;
                        eq2ac = true;
                    }
                }
                NewCheckList.PropertyChanged += new PropertyChangedEventHandler(CheckList_PropertyChanged);
                // The new or reused row copies the hazard's fields, so all rows of one hazard
                // carry the same type, name, comment and 2a answers.
                if (q2ac)
                {
                    NewCheckList.HazardType = CurrentCheckList.HazardType;
                    NewCheckList.HazardName = CurrentCheckList.HazardName;
                    NewCheckList.HazardComment = CurrentCheckList.HazardComment;
                    NewCheckList.cb2aY = CurrentCheckList.cb2aY;
                    NewCheckList.cb2aN = CurrentCheckList.cb2aN;
                    NewCheckList.PreventiveControlName = Convert.ToString(comboBox1.SelectedItem);
                    if (!eq2ac)
                    {
                        // A new control row is added to both the binding source and the list to be
                        // saved, and becomes current so BindCheckList selects it.
                        HACheckListBindingSource.Add(NewCheckList);
                        CheckList.Add(NewCheckList);
                        HACheckListBindingSource.MoveLast();
                    }
                }
                else
                {
                    // In 1a mode a new hazard is built from the combo and the name box.
                    NewCheckList.HazardType = Convert.ToString(comboBox1.SelectedItem);
                    NewCheckList.HazardName = textBox1.Text;
                    // A hazard with the same type and name is rejected. The same name under
                    // another type is allowed.
                    bool check = true;
                    foreach (var item in CheckList)
                    {
                        if (item.HazardType == NewCheckList.HazardType && item.HazardName == NewCheckList.HazardName)
                            check = false;
                    }
                    if (check)
                    {
                        HACheckListBindingSource.Add(NewCheckList);
                        CheckList.Add(NewCheckList);
                        HACheckListBindingSource.MoveLast();
                    }
                    else
                    {
                        MessageB B;
                        B = new MessageB("For each Product/Process step, the Hazard Name must be unique.", "Warning", "OK", "Warning");
                        B.ShowDialog();
                    }
                }
                // The inputs are cleared whether or not a row was added.
                textBox1.Text = "";
                comboBox1.SelectedItem = null;
                // Rebinding shows the new row and selects the current one. The list it returns is
                // what gets saved.
                CheckList = BindCheckList(CheckList);
                // Writes the list back onto the step heading through GuidanceManager.
                GuidanceManager.Instance.ResponseHACheckList(CheckList, top);
            }
        }

        /// <summary>
        /// Deletes the selected grid rows after confirmation, then saves and rebinds through
        /// refreshDeleteRow.
        /// </summary>
        private void buttonDeleteNumber_Click(object sender, EventArgs e)
        {
            MessageB B;
            B = new MessageB("Are you sure you want to delete the selected items?", "Delete", "YesNoCancel", "Question");
            DialogResult DR = B.ShowDialog();
            // Only Yes continues; No, Cancel and any other result return without deleting.
            switch (DR)
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
                case DialogResult.Cancel:
                    return;
                default:
                    return;
            }
            foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
            {
                // On 1a deleting a hazard removes every row with the same name and type, which
                // drops all its controls as well.
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a")
                {
                    HACheckListXML1 CL = (HACheckListXML1)row.DataBoundItem;
                    // All grid rows are scanned because a hazard's control rows need not be among
                    // the selected ones.
                    foreach (DataGridViewRow row1 in this.dataGridView1.Rows)
                    {
                        HACheckListXML1 CL1 = (HACheckListXML1)row1.DataBoundItem;
                        if (CL.HazardName == CL1.HazardName && CL.HazardType == CL1.HazardType)
                            HACheckListBindingSource.Remove(row1.DataBoundItem);
                    }
                }
                else
                    HACheckListBindingSource.Remove(row.DataBoundItem);
            }
            // Saves and rebinds once, after all removals.
            refreshDeleteRow();
        }
        /// <summary>
        /// Copies the binding source's items into a list, saves it to the selected record's step
        /// heading and rebinds the grid. The selected node must hold a record.
        /// </summary>
        private void refreshDeleteRow()
        {

            List<HACheckListXML1> CheckList = new List<HACheckListXML1>();
            foreach (HACheckListXML1 g in HACheckListBindingSource.List)
            {
                CheckList.Add(g);
            }
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
            HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
            // Saved before rebinding, so the stored checklist matches the binding source.
            GuidanceManager.Instance.ResponseHACheckList(CheckList, top);
            CheckList = BindCheckList(CheckList);
        }
        /// <summary>
        /// Blanks the hazard type on rows that repeat the type above, so a group shows its type
        /// once.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The first row always shows its value; IsTheSameCellValue also needs a row above.
            if (e.RowIndex == 0) return;

            if (IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
        }
        /// <summary>
        /// Rebinds the grid to the list passed through GetHA, greys and locks repeat rows, and
        /// selects the row matching the binding source's current item. It returns GetHA applied to
        /// the input list again. The binding source must have a current item when the grid has
        /// rows, because that item is read without a check.
        /// </summary>
        private List<HACheckListXML1> BindCheckList(List<HACheckListXML1> CheckList)
        {
            // Setting the source to null first makes the grid rebuild its rows from the new list.
            dataGridView1.DataSource = null;

            // Current is captured before rebinding, so the same hazard and control can be
            // reselected afterwards.
            HACheckListXML1 CurrentCheckList = (HACheckListXML1)HACheckListBindingSource.Current;
            dataGridView1.DataSource = GuidanceManager.Instance.GetHA(CheckList);

            List<HACheckListXML1> CheckList1 = (List<HACheckListXML1>)dataGridView1.DataSource;
            // Row 0 is never a repeat, so the scan starts at 1.
            for (int i = 1; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i - 1].Cells[1].Value.ToString() == dataGridView1.Rows[i].Cells[1].Value.ToString()
                    && dataGridView1.Rows[i - 1].Cells[0].Value.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString())
                {
                    // A row with the same name and type as the one above is a further control row
                    // of the same hazard. Its 2a answer, name and comment are greyed and locked so
                    // they are edited only on the first row, and the gray colour is what
                    // dataGridView1_CellPainting checks.
                    dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[2].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[3].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[4].ReadOnly = true;
                }
                // On 2c, rows without 2a Yes have their 2c cells greyed, which the painting
                // handler blanks.
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
                {
                    if ((bool)dataGridView1.Rows[i].Cells[2].Value == false)
                    {
                        dataGridView1.Rows[i].Cells[8].Style.BackColor = Color.LightGray;
                        dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.LightGray;
                    }
                }
            }
            // The painting handler is attached once, however often the grid is rebuilt.
            dataGridView1.CellPainting -= new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            DataGridViewRow r = new DataGridViewRow();
            // Finds the first row with the current item's name and type whose control either
            // matches or is empty.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                r = dataGridView1.Rows[i];
                if (r.Cells[1].Value.Equals(CurrentCheckList.HazardName) && r.Cells[0].Value.Equals(CurrentCheckList.HazardType)
                     && (r.Cells[5].Value == null || r.Cells[5].Value.Equals(CurrentCheckList.PreventiveControlName)))
                {
                    // FirstDisplayedScrollingRowIndex is -1 when no row is shown, and the grid is
                    // scrolled only when it has a displayed row.
                    if (dataGridView1.FirstDisplayedScrollingRowIndex >= 0)
                        dataGridView1.FirstDisplayedScrollingRowIndex = i;
                    dataGridView1.CurrentCell = r.Cells[0];
                    r.Selected = true;
                    break;
                }
            }
            return GuidanceManager.Instance.GetHA(CheckList);
        }

        #region Event Handlers
        /// <summary>
        /// Moves HACheckListBindingSource's Current to the item of the entered row, which
        /// buttonAddNumber_Click and BindCheckList rely on, and on 2b refreshes the control choices
        /// for that hazard.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The walk starts from the first item; each non-matching item calls MoveNext, so the
            // position advances in step with the enumeration.
            HACheckListBindingSource.MoveFirst();

            // Inputs are re-enabled first, and only an "N/A" row on 2b disables them again.
            comboBox1.Enabled = true;
            textBox1.ReadOnly = false;
            buttonAddNumber.Enabled = true;

            TreeNode selectedNode = treeViewMain.SelectedNode;

            List<HACheckListXML1> luPreventiveControl = new List<HACheckListXML1>();

            // Loads the step's stored checklist, which is used below to find controls the hazard
            // already has.
            ContentItemRecord1 record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            PlanBuilderDAL.SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(record);
            PlanBuilderDAL.HeadingXML1 heading1 = GuidanceManager.Instance.FindHeading3(subHeading);
            luPreventiveControl = GuidanceManager.Instance.GetResponseHACheckList(luPreventiveControl, heading1);

            foreach (HACheckListXML1 chkRow in HACheckListBindingSource)
            {
                // An empty name cell gets "Error" so the name comparison below has a value.
                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value == null)
                    dataGridView1.Rows[e.RowIndex].Cells[1].Value = "Error";

                // A row with no control matches an item by type and name alone. A row with a
                // control must also match the control name.
                if ((chkRow.HazardType.ToString() == dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() &&
                chkRow.HazardName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() &&
                dataGridView1.Rows[e.RowIndex].Cells[5].Value == null) || 
                (chkRow.HazardType.ToString() == dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() &&
                chkRow.HazardName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() &&
                dataGridView1.Rows[e.RowIndex].Cells[5].Value != null &&
                chkRow.PreventiveControlName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[5].Value.ToString()))
                {
                    // Only 2b changes the combo, starting each time from the full list of control
                    // kinds.
                    if (selectedNode.Text.Substring(0, 2) == "2b")
                    {
                        UpdateComboBoxFilter(PreventiveControlComboNameList);
                        // A hazard with "N/A" as its control needs none, so adding one is blocked.
                        if (chkRow.PreventiveControlName == "N/A")
                        {
                            comboBox1.Enabled = false;
                            textBox1.ReadOnly = true;
                            buttonAddNumber.Enabled = false;
                        }
                        else
                        {
                            // Kinds the hazard already has are removed, and biological or physical
                            // hazards lose "Food Allergen PC", as in the 2b layout.
                            foreach (HACheckListXML1 item in luPreventiveControl)
                            {
                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardName == chkRow.HazardName.ToString())
                                    comboBox1.Items.Remove(item.PreventiveControlName);

                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardType.Contains("Biological"))
                                    comboBox1.Items.Remove("Food Allergen PC");

                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardType.Contains("Physical"))
                                    comboBox1.Items.Remove("Food Allergen PC");
                            }
                        }
                    }
                    // Returning here leaves Current on the matched item.
                    return; // we found the row we were looking for
                }
                HACheckListBindingSource.MoveNext();
            }
        }

        private void HACheckListBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        private void HACheckListBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Each click re-applies the read-only rules of the current question to every row, so cells
        /// unlocked by editing are locked again.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;


            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Each row is locked by its own column 2; a null cell in that column throws on the
                // cast.
                if (!(bool)row.Cells[2].Value)
                {
                    row.Cells["PreventiveControlComment"].ReadOnly = true;
                    if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
                    {
                        // In section "2a" clearing column 2 also clears the row's preventive
                        // control values in columns 5 and 6.
                        row.Cells[5].Value = null;
                        row.Cells[6].Value = null;
                    }
                    if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
                    {
                        row.Cells["cb2dY"].ReadOnly = true;
                        row.Cells["cb2dN"].ReadOnly = true;
                    }
                }
                // On 2b the hazard fields and 2a answers are always locked.
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2b")
                {
                    row.Cells["HazardName"].ReadOnly = true;
                    row.Cells["HazardComment"].ReadOnly = true;
                    row.Cells["cb2aY"].ReadOnly = true;
                    row.Cells["cb2aN"].ReadOnly = true;

                    if (!(bool)row.Cells[2].Value)
                    {
                        row.Cells["PreventiveControlComment"].ReadOnly = true;
                    }

                    // The comment lock depends on the clicked row: when it is not answered No and
                    // has no control yet, each row's comment stays locked only while empty.
                    if (!(bool)dataGridView1.Rows[e.RowIndex].Cells[3].Value && (dataGridView1.Rows[e.RowIndex].Cells[5].Value == null))
                    {
                        if (row.Cells["PreventiveControlComment"].Value == null)
                        {
                            row.Cells["PreventiveControlComment"].ReadOnly = true;
                        }
                        else
                        {
                            row.Cells["PreventiveControlComment"].ReadOnly = false;
                        }
                    }
                }
                // On 2c everything except the 2c answers is locked.
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
                {
                    row.Cells["HazardComment"].ReadOnly = true;
                    row.Cells["HazardName"].ReadOnly = true;
                    row.Cells["cb2aY"].ReadOnly = true;
                    row.Cells["cb2aN"].ReadOnly = true;
                    row.Cells["PreventiveControlName"].ReadOnly = true;
                    row.Cells["PreventiveControlComment"].ReadOnly = true;
                }
            }
        }

        
        /// <summary>
        /// Removes every checklist row of one hazard type and saves the list straight onto the
        /// selected record's step heading. Called from the 1a No handlers, so the selected node
        /// must be a record.
        /// </summary>
        private void RemoveHazardsOfType(string hazardType)
        {
            HACheckListXML1 row;
            // The rows are copied to a list first, because removing bound items changes
            // dataGridView1.Rows while it is being read.
            foreach (DataGridViewRow nRow in dataGridView1.Rows.Cast<DataGridViewRow>().ToList())
            {
                row = (HACheckListXML1)nRow.DataBoundItem;
                if (row.HazardType == hazardType)
                    this.HACheckListBindingSource.Remove(nRow.DataBoundItem);
            }

            // The remaining items are copied out of the binding source to become the stored
            // checklist.
            List<HACheckListXML1> chkList = new List<HACheckListXML1>();
            foreach (object item in HACheckListBindingSource.List)
            {
                row = (HACheckListXML1)item;
                chkList.Add(row);
            }

            ContentItemRecord1 record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            PlanBuilderDAL.SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(record);
            PlanBuilderDAL.HeadingXML1 heading1 = GuidanceManager.Instance.FindHeading3(subHeading);
            // The list is assigned to the heading's CheckList directly, not through
            // ResponseHACheckList as the other save paths do.
            heading1.CheckList = chkList;

            // Rebinding shows the grid without the removed type.
            BindCheckList(chkList);
        }

        /// <summary>
        /// Keeps the biological Yes/No pair exclusive and the 1a combo in step with Yes. It runs on
        /// every change of Checked, including those made by data binding.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            checkBox2.Enabled = !checkBox1.Checked;
            // Inserted at the top only when missing, so the combo never lists a category twice.
            // Ticking chemical and then biological gives "Biological", "Chemical".
            if (checkBox1.Checked && comboBox1.Items.IndexOf("Biological") == -1)
                comboBox1.Items.Insert(0, "Biological");
            else if (!checkBox1.Checked)
                comboBox1.Items.Remove("Biological");
        }

        /// <summary>
        /// The chemical version of checkBox1_CheckedChanged.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            checkBox4.Enabled = !checkBox3.Checked;
            if (checkBox3.Checked && comboBox1.Items.IndexOf("Chemical") == -1)
                comboBox1.Items.Insert(0, "Chemical");
            else if (!checkBox3.Checked)
                comboBox1.Items.Remove("Chemical");
        }

        /// <summary>
        /// The physical version of checkBox1_CheckedChanged.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            checkBox6.Enabled = !checkBox5.Checked;
            if (checkBox5.Checked && comboBox1.Items.IndexOf("Physical") == -1)
                comboBox1.Items.Insert(0, "Physical");
            else if (!checkBox5.Checked)
                comboBox1.Items.Remove("Physical");
        }
        
        private void labelheading1_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Choosing a type or control puts the cursor in textBox1, ready for the name or comment.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            textBox1.Focus();
        }

        /// <summary>
        /// Focus moves out of the grid to groupBox2 when the pointer leaves the grid.
        /// </summary>
        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            groupBox2.Select();
        }
        /// <summary>
        /// Refuses an empty hazard name in column 1 of a data row.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            // Other columns and the header row are not checked.
            if (row < 0 || col != 1) return;
            if (e.FormattedValue.ToString().Equals(string.Empty))
            {
                PlanBuilder.Forms.MessageB msgb = new PlanBuilder.Forms.MessageB("Hazard Name Cannot be Blank, please add a Hazard Name.", "Warning", "OK", "Warning");
                msgb.ShowDialog();
                // Cancel keeps the cell in edit mode until a name is entered.
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components only on an explicit dispose, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Constructors
        /// <summary>
        /// Signature for TabChangeRequest handlers; the arguments carry the tab index to show.
        /// </summary>
        public delegate void TabChangeRequestEventHandler(object sender, TabChangeEventArgs e);

        /// <summary>
        /// Carries one tab index, fixed when the event is raised. GoToTab is the only place in this
        /// control that creates it.
        /// </summary>
        public class TabChangeEventArgs : EventArgs
        {
            int _tabIndex = 0;
            public TabChangeEventArgs(int tabIndex)
            {
                _tabIndex = tabIndex;
            }
            public int TabIndex
            {
                get { return _tabIndex; }
            }
        }
      
        #endregion Constructors
        private enum NodeType
        {
            Content = 0,
            SubHeader = 1,
            Header = 2,
            Other = 3
        }

        private enum EditAction
        {
            AddAbove = 0,
            AddBelow = 1,
            Duplicate = 2,
            Edit = 3,
            Delete = 4
        }
    }
}
