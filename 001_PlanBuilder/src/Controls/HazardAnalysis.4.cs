using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using PlanBuilderDAL;
using PlanBuilderBRL;

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : UserControl
    {
        #region Event Handlers
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Each MoveNext in the loop keeps the binding source position in step with the item
            // being examined, so the scan must start from the first item.
            HACheckListBindingSource.MoveFirst();

            // Editing is re-enabled on every row entry; only a matching row whose control is "N/A"
            // disables it again.
            comboBox1.Enabled = true;
            textBox1.ReadOnly = false;
            buttonAddNumber.Enabled = true;

            TreeNode selectedNode = treeViewMain.SelectedNode;

            List<HACheckListXML1> luPreventiveControl = new List<HACheckListXML1>();

            ContentItemRecord1 record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            PlanBuilderDAL.SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(record);
            PlanBuilderDAL.HeadingXML1 heading1 = GuidanceManager.Instance.FindHeading3(subHeading);
            luPreventiveControl = GuidanceManager.Instance.GetResponseHACheckList(luPreventiveControl, heading1);

            foreach (HACheckListXML1 chkRow in HACheckListBindingSource)
            {
                // A blank hazard name cell is set to "Error" so the ToString comparisons below do
                // not throw on null.
                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value == null)
                    dataGridView1.Rows[e.RowIndex].Cells[1].Value = "Error";

                // A row matches when type and name agree and either the row has no preventive
                // control yet or the control names also agree; the binding source position is left
                // on the matching item.
                if ((chkRow.HazardType.ToString() == dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() &&
                chkRow.HazardName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() &&
                dataGridView1.Rows[e.RowIndex].Cells[5].Value == null) || 
                (chkRow.HazardType.ToString() == dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() &&
                chkRow.HazardName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() &&
                dataGridView1.Rows[e.RowIndex].Cells[5].Value != null &&
                chkRow.PreventiveControlName.ToString() == dataGridView1.Rows[e.RowIndex].Cells[5].Value.ToString()))
                {
                    // The filtering applies only while the "2b" section node is selected; the
                    // check compares the first two characters of the node text, so a node text
                    // shorter than two characters throws.
                    if (selectedNode.Text.Substring(0, 2) == "2b")
                    {
                        UpdateComboBoxFilter(PreventiveControlComboNameList);
                        if (chkRow.PreventiveControlName == "N/A")
                        {
                            comboBox1.Enabled = false;
                            textBox1.ReadOnly = true;
                            buttonAddNumber.Enabled = false;
                        }
                        else
                        {
                            // Removes from the combo every control already used for this hazard,
                            // so only the controls still free are offered.
                            foreach (HACheckListXML1 item in luPreventiveControl)
                            {
                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardName == chkRow.HazardName.ToString())
                                    comboBox1.Items.Remove(item.PreventiveControlName);

                                // Biological and physical hazards never get "Food Allergen PC" as
                                // a choice.
                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardType.Contains("Biological"))
                                    comboBox1.Items.Remove("Food Allergen PC");

                                if (item.HazardType == chkRow.HazardType.ToString() && item.HazardType.Contains("Physical"))
                                    comboBox1.Items.Remove("Food Allergen PC");
                            }
                        }
                    }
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

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;


            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The checked state of column 2 of the clicked row decides the locking of every
                // row, not each row's own value; a null cell in that column throws on the cast.
                if (!(bool)dataGridView1.Rows[e.RowIndex].Cells[2].Value)
                {
                    row.Cells["PreventiveControlComment"].ReadOnly = true;
                    if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a")
                    {
                        // In section "2a" clearing column 2 also clears the preventive control
                        // values in columns 5 and 6 of the clicked row.
                        dataGridView1.Rows[e.RowIndex].Cells[5].Value = null;
                        dataGridView1.Rows[e.RowIndex].Cells[6].Value = null;
                    }
                    if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
                    {
                        row.Cells["cb2dY"].ReadOnly = true;
                        row.Cells["cb2dN"].ReadOnly = true;
                    }
                }
                if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2b")
                {
                    row.Cells["HazardName"].ReadOnly = true;
                    row.Cells["HazardComment"].ReadOnly = true;
                    row.Cells["cb2aY"].ReadOnly = true;
                    row.Cells["cb2aN"].ReadOnly = true;

                    if (!(bool)dataGridView1.Rows[e.RowIndex].Cells[2].Value)
                    {
                        row.Cells["PreventiveControlComment"].ReadOnly = true;
                    }

                    // With column 3 unchecked and no control chosen, the control comment stays
                    // editable only if it already holds text.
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
                // Section "2c" locks every column except the "2d" yes and no checkboxes.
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

        
        private void Click_NoButton(string HazardType)
        {
            HACheckListXML1 row;
            // The rows are copied to a list first because removing items from the binding source
            // changes the Rows collection during the loop.
            foreach (DataGridViewRow nRow in dataGridView1.Rows.Cast<DataGridViewRow>().ToList())
            {
                row = (HACheckListXML1)nRow.DataBoundItem;
                if (row.HazardType == HazardType)
                    this.HACheckListBindingSource.Remove(nRow.DataBoundItem);
            }

            // After removal the remaining items become the heading's checklist, so answering no
            // for a type drops all of its hazards from the saved plan as well as from the grid.
            List<HACheckListXML1> chkList = new List<HACheckListXML1>();
            foreach (object item in HACheckListBindingSource.List)
            {
                row = (HACheckListXML1)item;
                chkList.Add(row);
            }

            ContentItemRecord1 record = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            PlanBuilderDAL.SubHeadingXML1 subHeading = GuidanceManager.Instance.FindSubHeading(record);
            PlanBuilderDAL.HeadingXML1 heading1 = GuidanceManager.Instance.FindHeading3(subHeading);
            heading1.CheckList = chkList;

            chkList = DataGrid_View(chkList);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the "yes" box disables its paired box and offers the hazard type in the
            // combo; the IndexOf check keeps the type from being inserted twice, and unchecking
            // removes it.
            checkBox2.Enabled = !checkBox1.Checked;
            if (checkBox1.Checked && comboBox1.Items.IndexOf("Biological") == -1)
                comboBox1.Items.Insert(0, "Biological");
            else
                comboBox1.Items.Remove("Biological");
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            checkBox4.Enabled = !checkBox3.Checked;
            if (checkBox3.Checked && comboBox1.Items.IndexOf("Chemical") == -1)
                comboBox1.Items.Insert(0, "Chemical");
            else
                comboBox1.Items.Remove("Chemical");
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            checkBox6.Enabled = !checkBox5.Checked;
            if (checkBox5.Checked && comboBox1.Items.IndexOf("Physical") == -1)
                comboBox1.Items.Insert(0, "Physical");
            else
                comboBox1.Items.Remove("Physical");
        }
        
        private void labelheading1_Click(object sender, EventArgs e)
        {

        }
        
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            textBox1.Focus();
        }

        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            // Moving focus away from the grid when the mouse leaves ends any cell edit, which
            // triggers validation and commit.
            groupBox2.Select();
        }
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            // Only the hazard name column is validated; an empty name cancels validation and keeps
            // the focus in the cell until a name is entered.
            if (row < 0 || col != 1) return;
            if (e.FormattedValue.ToString().Equals(string.Empty))
            {
                PlanBuilder.Forms.MessageB msgb = new PlanBuilder.Forms.MessageB("Hazard Name Cannot be Blank, please add a Hazard Name.", "Warning", "OK", "Warning");
                msgb.ShowDialog();
                e.Cancel = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
