using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;

using PlanBuilderDAL;
using PlanBuilderBRL;

using Microsoft.Win32;

namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        /// <summary>
        /// Binds the grid to the checklist, then greys the second column on rows where it cannot be
        /// used and hides the sub-items of each heading row whose cb1 is false. The row indexes are
        /// only valid for the two lists built in AddCheckBoxes.
        /// </summary>
        private void DataGrid_View(List<CheckListXML> CheckList)
        {
            // Clearing DataSource first makes the grid rebuild its rows from the binding source,
            // so the Rows indexes used below line up with the new CheckList entries.
            dataGridViewSupplier.DataSource = null;
            dataGridViewSupplier.DataSource = checkListXMLBindingSource;

            // A count of 38 means the checklist built by AddCheckBoxes with YesNoButton false; any
            // other count is treated as the 20-row list. The row indexes below are positions in
            // those string arrays, so adding, removing or reordering a string shifts every index
            // here and in dataGridViewSupplier_checkBoxview, dataGridViewSupplier_CellClick and
            // dataGridViewSupplier_SupInfo.
            if (CheckList.Count == 38)
            {
                // Greyed rows get a read-only second cell, which dataGridView1_CellPainting then
                // paints as a blank filled rectangle instead of a checkbox.
                for (Int32 i = 0; i < CheckList.Count; i++)          //colour grey
                    if (new Int32[] { 0, 2, 3, 4, 5, 7, 8, 9, 10, 12, 14, 15, 16, 17, 19, 21, 22, 23, 24 }.Contains(i))
                    {
                        dataGridViewSupplier.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                        dataGridViewSupplier.Rows[i].Cells[1].ReadOnly = true;

                    }


                // The heading row at index 6 ("(7) ... onsite audit") owns rows 7 to 12, its items
                // (i) to (vi). They stay hidden until that heading's cb1 is set.
                for (Int32 i = 6; i < CheckList.Count; i++)
                    if (new Int32[] { 7, 8, 9, 10, 11, 12 }.Contains(i) && (CheckList[6].cb1 == false))
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                // Row 13 ("(8) ... sampling and testing") owns its six sub-items, rows 14 to 19.
                for (Int32 i = 13; i < CheckList.Count; i++)
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && CheckList[13].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                // Row 20 ("(9) ... review of the supplier's ... records") owns rows 21 to 25,
                // items (i) to (v).
                for (Int32 i = 20; i < CheckList.Count; i++)
                    if (new Int32[] { 21, 22, 23, 24, 25 }.Contains(i) && CheckList[20].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                // Row 31 ("(15) When applicable ...") owns rows 32 to 37, which includes the
                // nested (iv)(A) and (B) lines.
                for (Int32 i = 31; i < CheckList.Count; i++)
                    if (new Int32[] { 32, 33, 34, 35, 36, 37 }.Contains(i) && CheckList[31].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
            }
            else           //colour grey
            {

                // Only the first 11 rows are scanned, so rows 11 to 19 of the 20-row list keep an
                // editable second column.
                for (Int32 i = 0; i < 11; i++)
                    if (new Int32[] { 0, 1, 2, 3, 4, 6, 7, 9, 10 }.Contains(i))
                    {
                        dataGridViewSupplier.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                        dataGridViewSupplier.Rows[i].Cells[1].ReadOnly = true;
                    }
                // In the 20-row list, row 5 ("(6) ... qualified facility") owns rows 6 and 7, and
                // row 8 ("(7) ... farm ...") owns rows 9 and 10.
                for (Int32 i = 5; i < CheckList.Count; i++)
                    if (new Int32[] { 6, 7 }.Contains(i) && CheckList[5].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }

                for (Int32 i = 8; i < CheckList.Count; i++)
                    if (new Int32[] { 9, 10 }.Contains(i) && CheckList[8].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                // Row 13 ("(10) When applicable ...") owns rows 14 to 19, the last six entries of
                // the 20-row list.
                for (Int32 i = 13; i < CheckList.Count; i++)
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && CheckList[13].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
            }
            // This subscribes again on every call. After several rebinds the handler runs once per
            // subscription for each painted cell.
            dataGridViewSupplier.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);

            // Forces a repaint so the new read-only cells are drawn by the CellPainting handler.
            dataGridViewSupplier.Invalidate();


        }




        private void treeViewMain_DragEnter1(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;

        }

        /// <summary>
        /// The drop target must be a content node or a sub-header, otherwise nothing happens. The
        /// source id stays null unless the dragged node's Tag is exactly a ContentItemRecord.
        /// </summary>
        private void treeViewMain_DragDrop1(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string dstId = null;
            Point clientPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode node = ((TreeView)sender).GetNodeAt(clientPoint);
            NodeType type = GetNodeType(node);
            if (type == NodeType.Content)
            {
                ContentItemRecord r = node.Tag as ContentItemRecord;
                if (r != null)
                    dstId = r.id;
            }
            else if (type == NodeType.SubHeader)
            {
                SubHeadingXML sh = node.Tag as SubHeadingXML;
                if (sh != null)
                    dstId = sh.id;
            }
            else
                return;

            string srcId = null;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeNode srcNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                // GetType() is an exact type check, so a subclass of ContentItemRecord is not
                // accepted. A null Tag would throw here.
                if (srcNode.Tag.GetType() == typeof(ContentItemRecord))
                {
                    ContentItemRecord r = srcNode.Tag as ContentItemRecord;
                    srcId = r.id;
                }
            }
            // MoveResponseContent returns an id, and that id is the one used below to reselect the
            // moved item.
            srcId = GuidanceManager.Instance.MoveResponseContent(srcId, dstId, false);

            // The scroll position is saved before LoadTreeNodes rebuilds the tree and put back
            // afterwards, so the view does not jump after a drop.
            Point pos = GetTreeViewScrollPos(treeViewMain);
            LoadTreeNodes(true);
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            List<ContentItemRecord> responseItems;
            responseItems = GuidanceManager.Instance.GetResponseItems();
            // If no response item matches the id, FindIndex returns -1, and that value is assigned
            // to Position.
            contentItemRecordBindingSource.Position = responseItems.FindIndex(0, r =>
            {
                return r.id == srcId;
            });
            SetTreeViewScrollPos(treeViewMain, pos);
        }

        /// <summary>
        /// A move is only allowed when a content node is dragged onto a content or sub-header node.
        /// The target is expanded while the drag hovers over it so a node can be dropped inside it.
        /// </summary>
        private void treeViewMain_DragOver1(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Initialize drop effect to none:
            e.Effect = DragDropEffects.None;

            // Get drag node data and make sure this is a node we can relocate
            NodeType srcType = NodeType.Other;
            // If the drag data holds no TreeNode, srcType stays Other. The check further down then
            // leaves the effect at None.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
            {
                TreeNode srcNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                srcType = GetNodeType(srcNode);
                if (srcType == NodeType.Other)
                    return;
            }

            // Is drop target valid?
            Point clientPoint = treeViewMain.PointToClient(new Point(e.X, e.Y));
            // handle auto scrolling
            DragScroll(clientPoint);
            // overlp into next node
            TreeViewHitTestInfo hitTestInfo = treeViewMain.HitTest(clientPoint);
            TreeNode dstNode = hitTestInfo.Node;
            // open a node so that we can move a node in to it 
            if (dstNode != null)
                dstNode.Expand();
            else
                return;

            NodeType dstType = GetNodeType(dstNode);

            // We can move a content item to a section or a content item.
            if (srcType == NodeType.Content)
            {
                if (dstType == NodeType.Content || dstType == NodeType.SubHeader)
                    e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Only nodes whose Tag is exactly a ContentItemRecord can start a drag. A node with a null
        /// Tag would throw on GetType().
        /// </summary>
        private void treeViewMain_ItemDrag1(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (node != null)
            {
                if (node.Tag.GetType() == typeof(ContentItemRecord))
                    this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }
        private void UpdateSelectedTreeNode()
        {
            ContentItemRecord r = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (r != null)
            {
                // Nodes are found by Name, searching all levels. When several match, the loop
                // leaves the last match selected.
                TreeNode[] nodes = treeViewMain.Nodes.Find(r.id, true);
                if (nodes != null)
                {
                    treeViewMain.BeginUpdate();
                    foreach (TreeNode node in nodes)
                    {
                        treeViewMain.SelectedNode = node;
                    }
                    treeViewMain.EndUpdate();
                }
            }
        }
        private void CheckList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == "ww")
            {

            }
        }
        /// <summary>
        /// Shows the explanation for the row that was entered. A grid with 38 rows uses the first
        /// table; every other row count uses the second table. Rows not listed clear the label.
        /// </summary>
        private void dataGridViewSupplier_SupInfo(int RowIndex)
        {
            if (dataGridViewSupplier.Rows.Count == 38)
            {
                switch (RowIndex)
                {
                    case 1:
                        labelWhyStatement.Text = "Required record if the user indicates that the supplier meets FSVP requirements.";
                        break;
                    case 13:
                        labelWhyStatement.Text = "Required record(s) if user conducts product testing as a verification activity. All information in (i-vi) must be included.";
                        break;
                    case 26:
                        labelWhyStatement.Text = "Required record(s) if user conducts other supplier verification activities that are not captured in other records.";
                        break;
                    case 27:
                        labelWhyStatement.Text = "Required record(s) if user chooses a verification activity in lieu of an audit";

                        break;
                    case 28:
                        labelWhyStatement.Text = "Required record(s) if the user indicates an inspection will be used in lieu of an onsite audit";
                        break;

                    case 29:
                        labelWhyStatement.Text = "Required record(s) if user indicates situations in which a supplier has demonstrated non-compliance";

                        break;
                    case 30:
                        labelWhyStatement.Text = "Required record(s) if user relies on an entity other than itself to conduct verification activities";
                        break;
                    case 31:
                        labelWhyStatement.Text = "Required record(s) if user relies on an entity other than itself to conduct verification activities";

                        break;
                    default:
                        labelWhyStatement.Text = "";
                        break;
                }
            }
            else  //DataGridView for - approved
            {
                switch (RowIndex)
                {
                    case 5:
                        labelWhyStatement.Text = "Required record(s) if user indicates a supplier is a qualified facility";
                        break;
                    case 8:
                        labelWhyStatement.Text = "Required record(s) if user indicates a supplier is a farm not subject to 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs";

                        break;
                    case 11:
                        labelWhyStatement.Text = "Required record(s) if user indicates situations in which a supplier has demonstrated non-compliance";
                        break;
                    case 12:
                        labelWhyStatement.Text = "Required record(s) if user relies on an entity other than itself to conduct verification activities";
                        break;
                    case 13:
                        labelWhyStatement.Text = "Required record(s) if user relies on an entity other than itself to conduct verification activities";
                        break;
                    default:
                        labelWhyStatement.Text = "";
                        break;
                }
            }
        }

        private void dataGridViewSupplier_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            dataGridViewSupplier_SupInfo(e.RowIndex);

        }

        /// <summary>
        /// Shows or hides the sub-item rows of a heading row after its second-column checkbox
        /// changes. Nothing happens unless col_grid is 1 and the grid holds exactly 38 or 20 rows.
        /// </summary>
        private void dataGridViewSupplier_checkBoxview(System.Boolean tt, Int32 col_grid, Int32 row_grid)
        {
            if (col_grid == 1 && dataGridViewSupplier.Rows.Count == 38)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 7, 8, 9, 10, 11, 12 }.Contains(i) && row_grid == 6)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && row_grid == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                    if (new Int32[] { 21, 22, 23, 24, 25 }.Contains(i) && row_grid == 20)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                    if (new Int32[] { 33, 34, 35, 36, 37, 32 }.Contains(i) && row_grid == 31)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                }
            }
            if (col_grid == 1 && dataGridViewSupplier.Rows.Count == 20)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 6, 7 }.Contains(i) && row_grid == 5)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                    if (new Int32[] { 9, 10 }.Contains(i) && row_grid == 8)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && row_grid == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = tt;
                    }
                }
            }
        }

        private void dataGridViewSupplier_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewSupplier_CellClick(sender, e);
        }
        /// <summary>
        /// The two checkbox columns act as a pair: a click moves the tick from one to the other.
        /// Column 2 and header clicks are ignored. The casts assume both cells always hold a bool,
        /// so a null value would throw.
        /// </summary>
        private void dataGridViewSupplier_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.RowIndex < 0)
                return;
            // When both boxes are clear, a click on column 1 first ticks column 0. The branch
            // below then sees column 0 as ticked and moves the tick to column 1, so the result is
            // column 1 ticked.
            if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value == false &&
                (bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value == false &&
                e.ColumnIndex == 1)
            {
                dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = true;
            }
            // When the second column becomes false, sub-rows are shown; when it becomes true, they
            // are hidden. This happens only when the click was in column 1, because checkBoxview
            // ignores other columns.
            if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value == false)
            {
                dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = true;
                dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value = false;
                dataGridViewSupplier_checkBoxview(true, e.ColumnIndex, e.RowIndex);
            }
            else
            {
                if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value == false)
                {
                    dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value = true;
                    dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = false;
                    dataGridViewSupplier_checkBoxview(false, e.ColumnIndex, e.RowIndex);
                }
            }
            // A click in column 0 toggles the visibility of each sub-row rather than setting it.
            // Because of this, repeated clicks can leave the rows out of step with the checkbox
            // values.
            if (e.ColumnIndex == 0 && dataGridViewSupplier.Rows.Count == 38)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 7, 8, 9, 10, 11, 12 }.Contains(i) && e.RowIndex == 6)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && e.RowIndex == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                    if (new Int32[] { 21, 22, 23, 24, 25 }.Contains(i) && e.RowIndex == 20)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                    if (new Int32[] { 33, 34, 35, 36, 37, 32 }.Contains(i) && e.RowIndex == 31)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                }
            }
            if (e.ColumnIndex == 0 && dataGridViewSupplier.Rows.Count == 20)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 6, 7 }.Contains(i) && e.RowIndex == 5)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                    if (new Int32[] { 9, 10 }.Contains(i) && e.RowIndex == 8)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && e.RowIndex == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = !dataGridViewSupplier.Rows[i].Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the checklist: YesNoButton false gives 38 rows, true gives 20. The row indexes
        /// throughout this class depend on these two counts and their order.
        /// </summary>
        private void AddCheckBoxes(bool YesNoButton)
        {
            // The grid and binding source are emptied before refilling so that the rows from the
            // previous list do not remain.
            dataGridViewSupplier.DataSource = null;
            checkListXMLBindingSource.DataSource = null;
            checkListXMLBindingSource.Clear();
            dataGridViewSupplier.Refresh();

            bool num = YesNoButton;
            List<CheckListXML> CheckListItem = new List<CheckListXML>();
            if (num == false)                                    // num false
            {
                // The PropertyChanged handler is attached only to this first instance. Each item
                // in the loop is a new CheckListXML without the handler.
                CheckListXML _id = new CheckListXML();
                _id.PropertyChanged += new PropertyChangedEventHandler(CheckList_PropertyChanged);

                string[] nam = { "(1) Written Supply-Chain Program;",
"(2) Documentation that the importer is in compliance with FSVP requirements;",
"(3) Documentation of the approval of the supplier;",
"(4) Written procedures for receiving raw materials and other ingredients;",
"(5) Documentation demonstrating use of the written procedures for receiving raw materials and other ingredients; ",
"(6) Documentation of the determination of the appropriate supplier verification activities for raw material(s) or ingredient(s);",
"(7) Documentation of onsite audit, including:",
"  (i) The name of the supplier subject to the onsite audit;",
"  (ii) Documentation of audit procedures;",
"  (iii) Dates of the audit;",
"  (iv) Conclusions of the audit;",
"  (v) Corrective actions taken in response to significant deficiencies identified during the audit; and ",
"  (vi) Documentation that the audit was conducted by a qualified auditor;",
"(8) Documentation of sampling and testing conducted as a supplier verification activity.  This documentation must include:",
"  (i) Raw material(s) or ingredient(s) tested (including lot number) and the number of samples tested;",
"  (ii) Test(s) conducted, including the analytical method(s) used;",
"  (iii) Date(s) on which the test(s) were conducted and the date of the report;",
"  (iv) Results of the testing;",
"  (v) Corrective actions taken in response to detection of hazards; and",
"  (vi) Information identifying the laboratory conducting the testing;",
"(9) Documentation of the review of the supplier’s relevant food safety records. This documentation must include:",
"  (i) Name of the supplier whose records were reviewed;",
"  (ii) Date(s) of review;",
"  (iii) General nature of the records reviewed;",
"  (iv) Conclusions of the review; and",
"  (v) Corrective actions taken in response to significant deficiencies identified during the review;",
"(10) Documentation of other appropriate supplier verification activities based on the supplier performance and the risk associated with the raw material(s) or ingredient(s);",
"(11) Documentation that supplier verification activities other than onsite audit control the hazard when a hazard in a raw material(s) or ingredient(s) will be controlled by the supplier and may cause SAHCODH;",
"(12) The written results of an appropriate inspection of the supplier for compliance with applicable FDA food safety regulations by FDA, or other regulatory authority, or the food safety authority of another country when the results of such an inspection is substituted for an onsite audit;",
"(13) Documentation of actions taken with respect to supplier non-conformance;",
"(14) Documentation of verification of a supply-chain-applied control applied by someone other than the supplier; and ",
"(15) When applicable, documentation of the receiving facility’s review and assessment of applicable documentation from someone other than the receiving facility that/of:",
"  (i) Written procedures for receiving raw materials and other ingredients are being followed;",
"  (ii) Determination of the appropriate supplier verification activities for raw materials and other ingredients;",
"  (iii) Conducting the appropriate supplier verification activities for raw materials and other ingredients;",
"  (iv) Applicable documentation, from its supplier, of:",
"    (A) The results of sampling and testing conducted by the supplier; or",
"    (B) The results of an audit conducted by a third-party qualified auditor in accordance with §§ 117.430(f) and 117.435; and (v) Verification activities when a supply-chain-applied control is applied by an entity other than the receiving facility’s supplier."
                            };

                // Each string is added both to the binding source shown by the grid and to
                // CheckListItem, which is saved with the plan, so the two lists hold the same
                // instances.
                foreach (String name in nam)
                {
                    _id = new CheckListXML();
                    _id.content = name;
                    checkListXMLBindingSource.Add(_id);
                    CheckListItem.Add(_id);
                }

            }
            else                                                 // num true
            {
                CheckListXML _id = new CheckListXML();
                _id.PropertyChanged += new PropertyChangedEventHandler(CheckList_PropertyChanged);

                string[] nam = {"(1) Written Supply-Chain Program;",
"(2) Documentation of the approval of the supplier;",
"(3) Written procedures for receiving raw materials and other ingredients;",
"(4) Documentation demonstrating use of the written procedures for receiving raw materials and other ingredients; ",
"(5) Documentation of the determination of the appropriate supplier verification activities for raw material(s) or ingredient(s);",
"(6) The following documentation of an alternative verification activity for a supplier that is a qualified facility:",
"   (i) Documentation that the supplier is a qualified facility as defined by § 117.3, before approving the supplier and on an annual basis thereafter; and",
"  (ii) The written assurance that the supplier is producing the raw material(s) or ingredient(s) in compliance with applicable FDA food safety regulations or relevant laws and regulations of a country whose food safety system FDA has officially recognized;",
"(7) The following documentation of an alternative verification activity for a supplier that is a farm that supplies a raw material(s) or ingredient(s) and is not a covered farm under 21 CFR Part 112, or is a shell egg producer with <3,000 laying hens:",
"  (i) The written assurance that supplier is not a covered farm under 21 CFR Part 112 in accordance with § 112.4(a), or in accordance with §§ 112.4(b) and 112.5, or has fewer than 3,000 laying hens, respectively, before approving the supplier and on an annual basis thereafter; and",
"  (ii) The written assurance that the farm acknowledges that its food is subject to section 402 of the Federal Food, Drug, and Cosmetic Act or the relevant laws and regulations of a country whose food safety system FDA has officially recognized;",
"(8) Documentation of actions taken with respect to supplier non-conformance;",
"(9) Documentation of verification of a supply-chain-applied control applied by someone other than the supplier; and",
"(10) When applicable, documentation of the receiving facility’s review and assessment of applicable documentation from someone other than the receiving facility that/of:",
"  (i) Written procedures for receiving raw materials and other ingredients are being followed;",
"  (ii) Determination of the appropriate supplier verification activities for raw materials and other ingredients;",
"  (iii) Conducting the appropriate supplier verification activities for raw materials and other ingredients;",
"  (iv) Applicable documentation, from its supplier, of:",
"    (A) The results of sampling and testing conducted by the supplier; or",
"    (B) The results of an audit conducted by a third-party qualified auditor in accordance with §§ 117.430(f) and 117.435; and (v) Verification activities when a supply-chain-applied control is applied by an entity other than the receiving facility’s supplier."
                            };

                foreach (String name in nam)
                {
                    _id = new CheckListXML();
                    _id.content = name;
                    checkListXMLBindingSource.Add(_id);
                    CheckListItem.Add(_id);
                }
            }

            DataGrid_View(CheckListItem);
            // This needs a selected node. If none is selected it throws, and if the node's Tag is
            // not a ContentItemRecord, _sg is null when passed on.
            ContentItemRecord _sg = treeViewMain.SelectedNode.Tag as ContentItemRecord;
            SubHeadingXML page2 = GuidanceManager.Instance.FindSubHeading(_sg);
            GuidanceManager.Instance.ResponseCheckList(CheckListItem, page2);


        }
        /// <summary>
        /// In the second column, read-only cells are filled with their back colour and the default
        /// paint is skipped, so the greyed rows show no checkbox at all.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (dataGridViewSupplier.Columns[1].Index == e.ColumnIndex && e.RowIndex >= 0)
            {

                if (dataGridViewSupplier[e.ColumnIndex, e.RowIndex].ReadOnly)
                {
                    using (Brush gridBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        //Erase the cell.
                        e.Graphics.FillRectangle(gridBrush, e.CellBounds);
                        e.Handled = true;

                    }
                }
            }
        }
        private void dataGridViewSupplier_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void checkedListBox10a_SelectedIndexChanged(object sender, EventArgs e)
        {

        }









    }
}
