using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlanBuilderBRL;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using PlanBuilderDAL;
using System.Reflection;
using PlanBuilder.Printing;
using PlanBuilder.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : UserControl
    {
        /// <summary>
        /// Clearing the Chemical check also clears the saved comment; checkCH and checkCH1 together
        /// decide whether the chemical responses are rebuilt.
        /// </summary>
        private void checkBox3_Click(object sender, EventArgs e)
        {

            // The first two characters of the node text are the step label ("1a", "2a"). Text
            // shorter than two characters throws here.
            string topLevelNodeNumber = treeViewMain.SelectedNode.Text.Substring(0, 2);
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;

            if (!checkBox3.Checked)
            {
                mainRecord.comments2 = "";
                mainRecord.checkBox3 = false;
            }
            SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
            HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
            // When the selected node is a subheading or heading rather than a content record, the
            // parent heading is looked up from the tag, and the label is taken from the first
            // record under its first subheading.
            if (top == null)
            {
                subHeading = treeViewMain.SelectedNode.Tag as SubHeadingXML1;

                top = GuidanceManager.Instance.FindHeading3(subHeading);
                if (top != null)
                    topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;

            }
            // Past this point top is assumed not null; a tag of any other type throws on the items
            // access below.
            if (top == null)
            {
                top = treeViewMain.SelectedNode.Tag as HeadingXML1;
                topLevelNodeNumber = top.items[0].items[0].items[0].itemNumberLabel;
            }
            // checkCH only follows the box while step 1a is selected, so it holds the 1a answer
            // when step 2a compares against it.
            if (topLevelNodeNumber == "1a")
            {
                checkCH = checkBox3.Checked;
            }
            if (topLevelNodeNumber == "1a" || topLevelNodeNumber == "2a")
            {
                // The responses are rebuilt unless all three flags are set, so they are recomputed
                // whenever any one of them is off.
                if (!(checkCH && checkCH1 && checkBox3.Checked))
                    GuidanceManager.Instance.HazardResponseItemsCH(top);
            }
        }
        /// <summary>
        /// The "No" box (4) for Chemical disables the "Yes" box (3), so both can never be ticked
        /// together.
        /// </summary>
        private void checkBox4_Click(object sender, EventArgs e)
        {
            checkBox3.Enabled = !checkBox4.Checked;
            if (checkBox4.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a")
            {
                // The record two visible nodes below 1a is taken as the matching 2a record, and
                // its Chemical answers are cleared. This depends on the order of the tree and on
                // those nodes being expanded.
                ContentItemRecord1 Record = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as ContentItemRecord1;
                if (Record != null)
                {
                    Record.checkBox3 = false;
                    Record.checkBox4 = false;
                }
                // Chemical is no longer offered as a hazard type, and existing Chemical hazards go
                // through the "No" handling.
                comboBox1.Items.Remove("Chemical");
                if (treeViewMain.SelectedNode != null)
                    Click_NoButton("Chemical");

            }
            checkBox246a();
            if (checkBox4.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                // The 2a record sits two visible nodes above, back at 1a. checkBox246b runs only
                // when every other type is answered "No", either saved on 1a or ticked now.
                ContentItemRecord1 Record = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;
                if ((Record.checkBox2 || (!Record.checkBox2 && checkBox2.Checked)) && (Record.checkBox6 || (!Record.checkBox6 && checkBox6.Checked)))
                {
                    checkBox246b();
                }
            }
            if (checkBox4.Checked == false && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox4 = false;
                checkBox246c(Record);
                treeNodeRefresh();
            }
            // While 1a is selected, unticking any "No" box resets the record, unless the next node
            // is the "preventive controls required" step.
            if ((checkBox2.Checked == false || checkBox4.Checked == false || checkBox6.Checked == false)
                 && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && (treeViewMain.SelectedNode.NextVisibleNode == null || treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox4 = false;
                checkBox246d(Record);
                treeNodeRefresh();
            }
        }
        /// <summary>
        /// This is the Physical counterpart of checkBox3_Click. It uses comments3, checkBox5 and
        /// the checkPH/checkPH1 flags in the same way.
        /// </summary>
        private void checkBox5_Click(object sender, EventArgs e)
        {

            string topLevelNodeNumber = treeViewMain.SelectedNode.Text.Substring(0, 2);
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            if (!checkBox5.Checked)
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
            if (topLevelNodeNumber == "1a" || topLevelNodeNumber == "2a")
            {
                if (!(checkPH && checkPH1 && checkBox5.Checked))
                    GuidanceManager.Instance.HazardResponseItemsPH(top);
            }
        }
        /// <summary>
        /// This mirrors checkBox4_Click for Physical, with boxes 5 and 6.
        /// </summary>
        private void checkBox6_Click(object sender, EventArgs e)
        {
            checkBox5.Enabled = !checkBox6.Checked;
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
                    Click_NoButton("Physical");

            }
            checkBox246a();
            if (checkBox6.Checked == true && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;
                if ((Record.checkBox2 || (!Record.checkBox2 && checkBox2.Checked)) && (Record.checkBox4 || (!Record.checkBox4 && checkBox4.Checked)))
                {
                    checkBox246b();
                }
            }
            if (checkBox6.Checked == false && treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox6 = false;
                checkBox246c(Record);
                treeNodeRefresh();
            }
            if ((checkBox2.Checked == false || checkBox4.Checked == false || checkBox6.Checked == false)
                && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && (treeViewMain.SelectedNode.NextVisibleNode == null || treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
            {
                ContentItemRecord1 Record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                Record.checkBox6 = false;
                checkBox246d(Record);
                treeNodeRefresh();
            }
        }
        /// <summary>
        /// A null name list makes the import drop the HA record and reload the tree. The same
        /// record stays selected, found by id, and then the view moves to tab 1.
        /// </summary>
        private void buttonImportStep_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> keyValuePairs = GuidanceManager.Instance.GetProcessNameList();
            Dictionary<string, string> keyValuePairs1 = GuidanceManager.Instance.CreateList3ByIDs();
            if (keyValuePairs == null)
            {
                ContentItemRecord1 mainRecord1 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                int posId1 = mainRecord1.id;
                GuidanceManager.Instance.DeleteHARecord();
                var scrollpos1 = GetTreeViewScrollPos(treeViewMain);
                LoadTreeViewNodes(true, "0");
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                var index1 = GuidanceManager.Instance.GetResponseItems3();
                contentItemRecordBindingSource.Position = index1.FindIndex(0, p => p.id == posId1);
                UpdateSelectedTreeNode();
                SetTreeViewScrollPos(treeViewMain, scrollpos1);
                go_tab(1);
            }
            else if(keyValuePairs.Count == 0)
            {
                MessageB B = new MessageB("There are no Product/Process Names and associated Process Steps to be imported from the Preliminary Steps Tab", "Information", "OK", "Information");
                B.ShowDialog();
            }
            else
            {
                // Each imported process name either updates the existing heading with the same
                // value or adds a new product heading.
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
                    if(checkList == false)
                    AddProduct(item1.Key, item1.Value);
                }
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();

                LoadTreeViewNodes(true, "0");
                // Index 0 under the root is skipped; only the product headings get the bold font.
                for (int j = 1; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    System.Drawing.Font boldFont = new System.Drawing.Font(this.Font, FontStyle.Bold);
                    treeViewMain.Nodes[0].Nodes[j].NodeFont = boldFont;
                }
                // The first product heading (index 1) stays expanded and the rest are collapsed.
                for (int j = 2; j <= treeViewMain.Nodes[0].Nodes.Count - 1; j++)
                {
                    treeViewMain.Nodes[0].Nodes[j].Collapse();
                }
                // A heading whose value no longer appears in the imported names is deleted, so the
                // tree stays in step with the Preliminary Steps. If FindHeading3hp returns null,
                // reading top1.id throws.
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
                        HeadingXML1 top1 = GuidanceManager.Instance.FindHeading3hp(item1.Value);
                        GuidanceManager.Instance.DeleteResponseHeading3(top1.id);
                    }

                }
                // The tree is rebuilt after the deletions, and the bold and collapse formatting is
                // applied again because LoadTreeViewNodes rebuilds the nodes.
                var scrollpos = GetTreeViewScrollPos(treeViewMain);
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
                SetTreeViewScrollPos(treeViewMain, scrollpos);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Yes/No columns (2, 3) and the preventive-control columns (7, 8) react to a
            // click. Header clicks (RowIndex -1) are ignored.
            if ((e.ColumnIndex != 2 && e.ColumnIndex != 3 && e.ColumnIndex != 7 && e.ColumnIndex != 8) || e.RowIndex < 0 || dataGridView1.Rows.Count == 0) return;

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
            {
                List<int> RowList = new List<int>();
                RowList.Add(e.RowIndex);
                // The clicked row is grouped with the rows below it that have the same hazard name
                // and type. Rows for one hazard must therefore sit next to each other.
                for (int i = e.RowIndex; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i + 1].Cells[1].Value.ToString() == dataGridView1.Rows[i].Cells[1].Value.ToString()
                        && dataGridView1.Rows[i + 1].Cells[0].Value.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString()
                        && dataGridView1.Rows[i].Cells[1].Value.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString())
                    {
                        RowList.Add(i + 1);
                    }
                }
                foreach (int j in RowList)
                {

                    // Columns 2 and 3 act as a Yes/No toggle for every row in the group. Choosing
                    // No also clears columns 7 and 8.
                    if ((bool)dataGridView1.Rows[j].Cells[2].Value == false && (bool)dataGridView1.Rows[j].Cells[3].Value == false && e.ColumnIndex == 3)
                    {
                        dataGridView1.Rows[j].Cells[2].Value = true;
                    }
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
                // After the toggle, the extra rows of the group are removed so that one hazard row
                // is left. The indexes stay valid because rows are removed from the binding
                // source, not the grid, and the grid is rebuilt afterwards in refreshDeleteRow.
                if (RowList.Count > 1)
                {
                    RowList.RemoveAt(0);
                    foreach (int j in RowList)
                    {
                        HACheckListBindingSource.Remove(dataGridView1.Rows[j].DataBoundItem);
                    }
                    refreshDeleteRow();
                }
            }
            // On step 2c, columns 7 and 8 are only active when the hazard is marked Yes. This
            // block keeps them consistent with each other as a pair.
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
                if ((bool)dataGridView1.Rows[e.RowIndex].Cells[7].Value == false && (e.ColumnIndex == 7 || e.ColumnIndex == 8))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[8].Value = false;
                    // A Supply-Chain PC row shows a pointer to the supply-chain tab and stops
                    // there, so the remaining updates to column 7 do not run.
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
        /// Any edit to a checklist item clears the saved signature information.
        /// </summary>
        private void CheckList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            GuidanceManager.Instance.ClearSignatureInfo();
        }
        internal void UpdateComboBoxFilter(List<string> ComboNameList)
        {
            comboBox1.Items.Clear();
            if (ComboNameList.Count() > 0)
            {
                comboBox1.Items.AddRange(ComboNameList.ToArray());
            }
        }
        /// <summary>
        /// Only columns 0 and 7 onwards, when not boolean, can merge with the row above. Row 0 must
        /// not be passed, because row - 1 would be invalid.
        /// </summary>
        bool IsTheSameCellValue(int column, int row)
        {
            DataGridViewCell cell1 = dataGridView1[column, row];
            DataGridViewCell cell2 = dataGridView1[column, row - 1];
            if (cell1.Value == null || cell2.Value == null || cell1.FormattedValueType == Type.GetType("System.Boolean") || column == 1 || column == 3 || column == 2 || column == 5 || column == 4 || column == 6)
            {
                return false;
            }
            return cell1.Value.ToString() == cell2.Value.ToString();
        }
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((dataGridView1.Columns[2].Index == e.ColumnIndex && e.RowIndex >= 0) || (dataGridView1.Columns[3].Index == e.ColumnIndex && e.RowIndex >= 0))
            {
                // Read-only grey cells in a grouped row have the checkbox glyph painted over, so
                // only the background shows.
                if (dataGridView1[e.ColumnIndex, e.RowIndex].ReadOnly == true && dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor == System.Drawing.Color.LightGray)
                {
                    // Overload the cell Background drawing
                    using (Brush backgroundBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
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
            if (e.RowIndex < 1 || e.ColumnIndex < 0)
                return;

            if (IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
            {
                e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            }
            else
            {
                e.AdvancedBorderStyle.Top = dataGridView1.AdvancedCellBorderStyle.Top;
            }
        }
        private void buttonAddNumber_Click(object sender, EventArgs e)
        {
            ContentItemRecord1 mainRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            // Step 1a needs both a hazard type and a name. Step 2b needs a preventive control
            // chosen from the combo.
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
                HACheckListXML1 CurrentCheckList = (HACheckListXML1)HACheckListBindingSource.Current;
                if (CurrentCheckList == null && mainRecord.itemNumberLabel == "2b") return;
                HACheckListXML1 NewCheckList = new HACheckListXML1();
                List<HACheckListXML1> CheckList = new List<HACheckListXML1>();
                SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(mainRecord);
                HeadingXML1 top = GuidanceManager.Instance.FindHeading3(subHeading);
                CheckList = GuidanceManager.Instance.GetResponseHACheckList(CheckList, top);
                bool eq2ac = false;
                if (CurrentCheckList != null)
                {
                    // When q2ac is set and the current row has no control yet, the current row is
                    // filled in place instead of a new row being added.
                    if (CurrentCheckList.PreventiveControlName == null && q2ac)
                    {
                        NewCheckList = CurrentCheckList;
                        eq2ac = true;
                    }
                }
                NewCheckList.PropertyChanged += new PropertyChangedEventHandler(CheckList_PropertyChanged);
                // With q2ac set, a copy of the current hazard is made with the chosen preventive
                // control, so one hazard can have several control rows.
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
                        HACheckListBindingSource.Add(NewCheckList);
                        CheckList.Add(NewCheckList);
                        HACheckListBindingSource.MoveLast();
                    }
                }
                else
                {
                    NewCheckList.HazardType = Convert.ToString(comboBox1.SelectedItem);
                    NewCheckList.HazardName = textBox1.Text;
                    bool check = true;
                    // The type and name pair must be unique within the checklist of this heading.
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
                textBox1.Text = "";
                comboBox1.SelectedItem = null;
                // The grid is rebuilt before saving, so the grouping and read-only styling match
                // the new list.
                CheckList = DataGrid_View(CheckList);
                GuidanceManager.Instance.ResponseHACheckList(CheckList, top);
            }
        }

        private void buttonDeleteNumber_Click(object sender, EventArgs e)
        {
            MessageB B;
            B = new MessageB("Are you sure you want to delete the selected items?", "Delete", "YesNoCancel", "Question");
            DialogResult DR = B.ShowDialog();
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
            // On 1a, deleting one row deletes every row of the same hazard, including its control
            // rows.
            foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
            {
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a")
                {
                    HACheckListXML1 CL = (HACheckListXML1)row.DataBoundItem;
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
            refreshDeleteRow();
        }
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
            GuidanceManager.Instance.ResponseHACheckList(CheckList, top);
            CheckList = DataGrid_View(CheckList);
        }
        /// <summary>
        /// Values repeated from the row above are shown as blank, to support the merged look.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == 0) return;

            if (IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
        }
        private List<HACheckListXML1> DataGrid_View(List<HACheckListXML1> CheckList)
        {
            // DataSource is set to null first so the grid rebinds to the list returned by GetHA.
            dataGridView1.DataSource = null;

            HACheckListXML1 CurrentCheckList = (HACheckListXML1)HACheckListBindingSource.Current;
            dataGridView1.DataSource = GuidanceManager.Instance.GetHA(CheckList);

            List<HACheckListXML1> CheckList1 = (List<HACheckListXML1>)dataGridView1.DataSource;
            // Every row after the first that repeats the hazard of the row above is greyed and
            // locked in columns 1 to 4, so these fields can be edited on the first row only.
            for (int i = 1; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i - 1].Cells[1].Value.ToString() == dataGridView1.Rows[i].Cells[1].Value.ToString()
                    && dataGridView1.Rows[i - 1].Cells[0].Value.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString())
                {
                    dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[2].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[3].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                    dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[i].Cells[4].ReadOnly = true;
                }
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
                {
                    if ((bool)dataGridView1.Rows[i].Cells[2].Value == false)
                    {
                        dataGridView1.Rows[i].Cells[8].Style.BackColor = Color.LightGray;
                        dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.LightGray;
                    }
                }
            }
            // A painting handler is added on every rebuild, so it may be attached more than once.
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            DataGridViewRow r = new DataGridViewRow();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                r = dataGridView1.Rows[i];
                // The row matching the current item is selected and scrolled into view. If
                // CurrentCheckList is null, this throws.
                if (r.Cells[1].Value.Equals(CurrentCheckList.HazardName) && r.Cells[0].Value.Equals(CurrentCheckList.HazardType)
                     || (r.Cells[5].Value != null && r.Cells[1].Value.Equals(CurrentCheckList.HazardName) && r.Cells[0].Value.Equals(CurrentCheckList.HazardType) && r.Cells[5].Value.Equals(CurrentCheckList.PreventiveControlName)))
                {
                    if (dataGridView1.FirstDisplayedScrollingRowIndex >= 0)
                        dataGridView1.FirstDisplayedScrollingRowIndex = i;
                    dataGridView1.CurrentCell = r.Cells[0];
                    r.Selected = true;
                    break;
                }
            }
            // GetHA is called a second time here; the list returned is not the grid's data source.
            return GuidanceManager.Instance.GetHA(CheckList);
        }
    }
}
