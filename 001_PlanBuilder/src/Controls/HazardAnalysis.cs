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

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : UserControl
    {
        #region private methods

        private void TreeNodeSelected(object item)
        {
            if (item == null)
            {
                // clear display
                contentItemRecordBindingSource.Filter = "";
            }
            else if (item.GetType() == typeof(PlanBuilderDAL.HeadingXML1))
            {
                var heading = item as PlanBuilderDAL.HeadingXML1;
                if (heading.label != "Hazard Analysis")
                {
                    // Caches the 1a answers for the step's first question. checkBox1, checkBox3
                    // and checkBox5 are the 'Yes' boxes for biological, chemical and physical. A
                    // heading must hold at least one item, each nested one level deep, or this
                    // indexing throws.
                    checkBH = heading.items[0].items[0].items[0].checkBox1;
                    checkCH = heading.items[0].items[0].items[0].checkBox3;
                    checkPH = heading.items[0].items[0].items[0].checkBox5;
                    // A second item, when present, gets its own cached set of answers.
                    if (heading.items.Count > 1)
                    {
                        checkBH1 = heading.items[1].items[0].items[0].checkBox1;
                        checkCH1 = heading.items[1].items[0].items[0].checkBox3;
                        checkPH1 = heading.items[1].items[0].items[0].checkBox5;
                    }
                }


                // Restricts the bound content items to this heading. The id is quoted so that the
                // filter expression treats it as a string.
                contentItemRecordBindingSource.Filter = "headingID = " + ConvertUtil.QuoteIt(heading.id);
                var frm = new PlanBuilder.Forms.HintDialog();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.checkBoxHide.Visible = false;
                var records = this.contentItemRecordBindingSource.DataSource as List<ContentItemRecord1>;
                if (records != null)
                {
                }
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
                    // Headings labelled with zero-padded step numbers such as "Step 01" are shown
                    // as "Step 1". Only the first zero is dropped, so "Step 001" becomes "Step
                    // 01".
                    labelheading1.Text = heading.label.Replace("Step 0", "Step ");
                    buttonAddProduct.Visible = false;
                    buttonImportStep.Visible = false;
                }
            }
            // hazard analysis sub-heading
            else if (item.GetType() == typeof(PlanBuilderDAL.SubHeadingXML1))
            {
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
                    // Ampersands are doubled so that label text shows them literally instead of
                    // treating them as mnemonic prefixes.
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
                var content = item as ContentItemRecord1;
                MarkCurrentItemInTreeAsComplete();
                var subHeading = GuidanceManager.Instance.FindSubHeading(content);
                var heading = PlanBuilderBRL.GuidanceManager.Instance.FindHeading3(subHeading);
                ContentItemRecord1 record = item as ContentItemRecord1;
                var records = this.contentItemRecordBindingSource.DataSource as List<ContentItemRecord1>;
                // Moves the binding position to the selected record. FindIndex returns -1 when
                // there is no match, and records must be non-null here.
                if (records.Count > 0 && record.id != null)
                {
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
                    // Each Yes/No pair is mutually exclusive: checking one box disables its
                    // partner.
                    checkBox2.Enabled = !checkBox1.Checked;
                    checkBox1.Enabled = !checkBox2.Checked;
                    checkBox3.Enabled = !checkBox4.Checked;
                    checkBox4.Enabled = !checkBox3.Checked;
                    checkBox5.Enabled = !checkBox6.Checked;
                    checkBox6.Enabled = !checkBox5.Checked;
                }
                if (record.itemNumberLabel == "2b")
                {
                    flowLayoutPanel2.Visible = true;
                }
            }
        }

        #region private methods
        private void UpdateSelectedTreeNode(string subheadingID)
        {
            // Find searches all levels by node key. It returns an empty array rather than null
            // when nothing matches.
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
        #region public methods

        public void HazardAnalysis_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                LoadTreeViewNodes(false, "0");
                // select first node in tree
                treeViewMain.SelectedNode = treeViewMain.Nodes[0].FirstNode;
                AddEventHandlers();
                // Gives the left pane two thirds of the combined width. For example, widths of 300
                // and 600 give a distance of 600.
                splitContainerRight.SplitterDistance = Convert.ToInt32((this.tableLayoutPanelSectionDescription.Width + this.tableLayoutPanelRightSide.Width) * 2 / 3);
                dataGridView1.AutoGenerateColumns = false;
                // Columns are addressed by position here. These indexes must match the designer
                // column order used elsewhere by name and index.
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

        private void buttonplus_Click(object sender, EventArgs e)
        {
            float f1 = labelWhyStatement.Font.Size;
            float f2 = label10.Font.Size;
            // Each click grows the font by 1.25 points. From the default 8.25, thirteen clicks
            // reach 24.5. Both labels take f1, so label10 follows labelWhyStatement's size.
            f1 = f1 + 1.25F;
            f2 = f2 + 1.25F;
            labelWhyStatement.Font = new Font(labelWhyStatement.Font.Name, f1, labelWhyStatement.Font.Style, labelWhyStatement.Font.Unit);
            label10.Font = new Font(label10.Font.Name, f1, label10.Font.Style, label10.Font.Unit);
            // Disables enlarging once both sizes reach the upper bound. The label10 threshold of
            // 24.50 differs from 24.25.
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
        private void buttonApplySampleContent_Click(object sender, EventArgs e)
        {
            float f3 = labelWhyStatement.Font.Size;
            float f4 = label10.Font.Size;
            f3 = f3 - 1.25F;
            f4 = f4 - 1.25F;
            labelWhyStatement.Font = new Font(labelWhyStatement.Font.Name, f3, labelWhyStatement.Font.Style, labelWhyStatement.Font.Unit);
            label10.Font = new Font(label10.Font.Name, f3, label10.Font.Style, label10.Font.Unit);

            // Shrinking stops at 8.25 points, the lower bound that matches the enlarge steps.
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

        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The shared visibility setup runs first, and the rest of this handler then overrides
            // it for the selected node type. Because of this order, the settings below take
            // effect.
            TreeNodeSelected(e.Node.Tag);
            treeViewMain.ContextMenuStrip = null;
            treeViewMain.AllowDrop = true;
            groupBox1.Visible = false;
            flowLayoutPanel2.Visible = false;
            dataGridView1.Visible = false;
            groupBox2.Visible = false;
            // AutoScroll is turned off while the many visibility changes run and turned back on at
            // the end. An early return above that point leaves it off.
            tableLayoutPanelSectionDescription.AutoScroll = false;
            var node = treeViewMain.SelectedNode;

            if (node == null || node.Tag == null)
                return;

            var item = node.Tag;
            if (item.GetType() == typeof(PlanBuilderDAL.HeadingXML1))
            {
                var heading = item as PlanBuilderDAL.HeadingXML1;
                // The heading context menu is offered only in manual mode and never on the heading
                // whose index is "0".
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

            if (item.GetType() == typeof(PlanBuilderBRL.ContentItemRecord1))
            {

                tableLayoutPanelCheckBoxes.Visible = true;
                labelHeading.Visible = true;
                labelheading1.Visible = false;
                labelExplanation.Visible = true;
                tableLayoutPanel1.Visible = true;
                labelWhyStatement.Visible = true;
                textBoxProductName.Visible = false;
                // Restores every answer column before the per-question branches hide the columns
                // that do not apply to the selected question.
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
                // The grid and binding source are cleared before a fresh checklist is bound, so
                // rows from the previously selected step do not stay visible while the new list
                // loads.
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
                // The checklist is reloaded for the heading that owns the selected content item,
                // found from the item through its sub-heading.
                list = GuidanceManager.Instance.GetResponseHACheckList(list, heading);
                // loading each item into check list
                if (list.Count > 0)
                {
                    foreach (var item1 in list)
                    {
                        HACheckListBindingSource.Add(item1);
                    }

                    DataGrid_View(list);
                }
                // The 1a gates run only inside a step heading and never on 1a itself, so 1a stays
                // reachable while it is still incomplete.
                if (heading.label != "Hazard Analysis" && record.itemNumberLabel != "1a")
                {
                    var check1a = heading.items[0].items[0].items[0];

                    // Each hazard category is a Yes/No pair: 1/2 is biological, 3/4 chemical and
                    // 5/6 physical. The check fails when both boxes of any pair are clear, so
                    // every category needs an answer before any question after 1a can be viewed.
                    if ((!check1a.checkBox1 && !check1a.checkBox2) || (!check1a.checkBox3 && !check1a.checkBox4) || (!check1a.checkBox5 && !check1a.checkBox6))
                    {
                        var f = new MessageB("In order to navigate to the next question, please select 'Yes' or 'No' for each hazard category in question 1a.", "Warning", "OK", "Warning");
                        var Message = f.ShowDialog();
                        if (Message == DialogResult.OK)
                        {
                            TreeNode newNode = new TreeNode();
                            newNode = treeViewMain.SelectedNode;
                            // Walks from the selected content node back up to the first content
                            // item of the step, which is question 1a. This assumes the node before
                            // the selected one sits under a sibling of a sub-heading, so the tree
                            // must keep that nesting or the chain throws on a null.
                            treeViewMain.SelectedNode = newNode.PrevVisibleNode.PrevNode.Parent.FirstNode.FirstNode;
                            return;
                        }
                    }
                    var Checklist = GuidanceManager.Instance.GetComboBoxCheckList(heading);
                    // A category answered 'Yes' in 1a must have at least one hazard name of that
                    // type in the checklist. For example, ticking biological with no "Biological"
                    // entry sends the user back to 1a.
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
                        textBoxProductName.Visible = true;
                        buttonAddProduct.Visible = true;
                        label8.Visible = true;
                        label8.Text = "\nYou must enter Product/Process Name, Step Number and Process Step Name in the following format:" + "\n\nExamples:\n\nFor Processes up to 99 Process Steps, use the examples:\n\nMilk: Step01: Raw Milk Receiving\nMilk: Step02: Raw Milk Storage\nMilk: Step03: Pasteurization\n\nFor Processes up to 999 Process Steps, use the examples:\n\nPeanut Butter: Step001: Receiving Shell Peanuts\nPeanut Butter: Step002: Storage of Shell Peanuts\nPeanut Butter: Step003: Processing";
                    }
                }
                else
                {
                    dataGridView1.Visible = true;
                    groupBox2.Visible = true;
                }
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
                    checkBox2.Enabled = !checkBox1.Checked;
                    checkBox1.Enabled = !checkBox2.Checked;
                    checkBox3.Enabled = !checkBox4.Checked;
                    checkBox4.Enabled = !checkBox3.Checked;
                    checkBox5.Enabled = !checkBox6.Checked;
                    checkBox6.Enabled = !checkBox5.Checked;
                    flowLayoutPanel2.Visible = true;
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
                    var combo = HazardComboNameList;
                    // Every operand here reads checkBox1, so the condition is true exactly when
                    // checkBox1 is unchecked.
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
                    // The combo box list keeps at most one entry for each category whose 'Yes' box
                    // is checked. The add steps and the remove steps together keep it in sync with
                    // the current answers.
                    if (!checkBox1.Checked)
                        combo.Remove("Biological");
                    if (!checkBox3.Checked)
                        combo.Remove("Chemical");
                    if (!checkBox5.Checked)
                        combo.Remove("Physical");
                    UpdateComboBoxFilter(combo);
                    groupBox1.Visible = true;
                    q2ac = false;
                    // When every category is answered 'No' there are no hazards to enter, so the
                    // entry group is hidden.
                    if (checkBox2.Checked && checkBox4.Checked && checkBox6.Checked)
                        groupBox2.Visible = false;
                }
                if (record.itemNumberLabel == "2a")
                {
                    dataGridView1.Columns["cb2dY"].Visible = false;
                    dataGridView1.Columns["cb2dN"].Visible = false;
                    dataGridView1.Columns["PreventiveControlName"].Visible = false;
                    dataGridView1.Columns["PreventiveControlComment"].Visible = false;
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        // From 2a on, hazard names entered in 1a can no longer be edited.
                        row.Cells["HazardName"].ReadOnly = true;
                    }
                }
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
                        row.Cells["HazardComment"].ReadOnly = true;
                        row.Cells["HazardName"].ReadOnly = true;
                        row.Cells["cb2aY"].ReadOnly = true;
                        row.Cells["cb2aN"].ReadOnly = true;

                        // lock Preventive Control Name and Preventive Control Comment field
                        if (!Convert.ToBoolean(row.Cells["cb2aY"].Value))
                        {
                            row.Cells["PreventiveControlComment"].ReadOnly = true;
                            row.Cells["PreventiveControlComment"].Value = "N/A";
                            row.Cells["PreventiveControlName"].Value = "N/A";
                        }

                        // A row not answered 'No' gets editable control fields again, and any
                        // earlier "N/A" placeholder is cleared. The two checks run in this order,
                        // so a row with both boxes clear is first set to "N/A" and then cleared
                        // again.
                        if (!Convert.ToBoolean(row.Cells["cb2aN"].Value))
                        {
                            row.Cells["PreventiveControlComment"].ReadOnly = false;
                            if (row.Cells["PreventiveControlComment"].Value != null && row.Cells["PreventiveControlComment"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlComment"].Value = null;
                            if (row.Cells["PreventiveControlName"].Value != null && row.Cells["PreventiveControlName"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlName"].Value = null;
                        }

                        // The first two characters of the node text decide whether the row checks
                        // run. Node captions must therefore start with the item number, such as
                        // "2b".
                        if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2b")
                        {
                            // Only the first grid row is checked here. If its 2a answer is not
                            // 'Yes', the inputs for adding a preventive control are disabled for
                            // the whole grid.
                            if (!Convert.ToBoolean(dataGridView1.Rows[0].Cells["cb2aY"].Value))
                            {
                                textBox1.ReadOnly = true;
                                buttonAddNumber.Enabled = false;
                                comboBox1.Enabled = false;
                            }

                            // This removes from the combo box any preventive control already named
                            // for the same hazard type and name, so a row cannot get the same
                            // control twice. "Food Allergen PC" is also removed for biological and
                            // physical hazard rows.
                            foreach (HACheckListXML1 CheckListrow in list)
                            {
                                if ((CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString()) && CheckListrow.HazardName == row.Cells["HazardName"].Value.ToString())
                                    comboBox1.Items.Remove(CheckListrow.PreventiveControlName);
                                if (CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString() && CheckListrow.HazardType.Contains("Biological"))
                                    comboBox1.Items.Remove("Food Allergen PC");
                                if (CheckListrow.HazardType == row.Cells["HazardType"].Value.ToString() && CheckListrow.HazardType.Contains("Physical"))
                                    comboBox1.Items.Remove("Food Allergen PC");

                            }

                            if ((row.Cells["HazardComment"].Value == null))
                            {
                                // Two PrevVisibleNode hops move the selection back to the earlier
                                // question. Setting SelectedNode raises AfterSelect again inside
                                // this handler, and the break stops this loop from acting on rows
                                // of a view that has already been rebuilt.
                                treeViewMain.SelectedNode = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode;
                                var f = new MessageB("A comment must be entered for each Hazard Name before navigating to question 2b.", "Warning", "OK", "Warning");
                                f.ShowDialog();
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
                if (record.itemNumberLabel == "2c")
                {
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        row.Cells["HazardComment"].ReadOnly = true;
                        row.Cells["HazardName"].ReadOnly = true;
                        row.Cells["cb2aY"].ReadOnly = true;
                        row.Cells["cb2aN"].ReadOnly = true;
                        row.Cells["PreventiveControlName"].ReadOnly = true;
                        row.Cells["PreventiveControlComment"].ReadOnly = true;
                        row.Cells["HazardComment"].ReadOnly = true;
                        // This applies the same 2a rule as question 2b, and also locks the 2c
                        // Yes/No cells and greys out columns 7 and 8. It depends on those column
                        // indexes staying the 2c Y and N columns set in HazardAnalysis_Load.
                        if (!Convert.ToBoolean(row.Cells["cb2aY"].Value))
                        {
                            row.Cells["cb2dY"].ReadOnly = true;
                            row.Cells["cb2dN"].ReadOnly = true;
                            row.Cells["PreventiveControlComment"].Value = "N/A";
                            row.Cells["PreventiveControlName"].Value = "N/A";
                            row.Cells[8].Style.BackColor = Color.LightGray;
                            row.Cells[7].Style.BackColor = Color.LightGray;
                        }

                        if (!Convert.ToBoolean(row.Cells["cb2aN"].Value))
                        {
                            row.Cells["cb2dY"].ReadOnly = false;
                            row.Cells["cb2dN"].ReadOnly = false;
                            if (row.Cells["PreventiveControlComment"].Value != null && row.Cells["PreventiveControlComment"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlComment"].Value = null;
                            if (row.Cells["PreventiveControlName"].Value != null && row.Cells["PreventiveControlName"].Value.ToString() == "N/A")
                                row.Cells["PreventiveControlName"].Value = null;
                        }

                        // This check runs after any "N/A" fill, so it only blocks rows that needed
                        // a preventive control and have no comment.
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
            tableLayoutPanelSectionDescription.AutoScroll = true;

        }

        void contentItemRecordBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
        {

        }

        private void checkBoxGap_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCompletedSubHeadings();
        }
    }
}
