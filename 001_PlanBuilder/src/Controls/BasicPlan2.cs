using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using System.Windows.Forms.VisualStyles;
using PlanBuilder.Properties;
using PlanBuilder.Forms;


namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        /// <summary>
        /// Handler for clicking checkBox1 on the current item. The item's section is the first two
        /// characters of the selected node's text. Under "3h" the box can only stay checked once
        /// comments exist. Under "3i", checking a second box clears the following supplier
        /// comments, but only after the user confirms.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // This is the index of the last top-level section under the root node.
            // Node_MoveNextItem uses it as a limit when moving forward.
            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3h")
            {
                if (checkBox1.Checked == true)
                {
                    // Under 3h the two boxes exclude each other, so checking this one clears
                    // checkBox2.
                    this.checkBox2.Checked = false;
                }

                // The item is marked before the comment check below. A refused check has already
                // been recorded by then, even though the box is unchecked again afterwards.
                MarkCurrentItemInTreeAsComplete();
                if (checkBox1.Checked == true)
                {
                    if (this.textBoxComments.Text != "")
                        this.Node_MoveNextItem(maxNodeIndex, 1);
                    else
                    {
                        // With no comment, the click is undone so the box never stays checked
                        // without text.
                        checkBox1.Checked = false;
                        MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Warning", "OK", "Warning");
                        info.ShowDialog();
                    }
                }
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i")
            {
                // Both boxes match here: either both were just checked, or the click left both
                // unchecked. In both cases the previous answer no longer holds, so its dependent
                // comments are cleared.
                if ((checkBox2.Checked == true && checkBox1.Checked == true) || (checkBox2.Checked == false && checkBox1.Checked == false))
                {
                    MessageB info = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                    DialogResult result = info.ShowDialog();


                    if (result == DialogResult.Yes)
                    {
                        MarkCurrentItemInTreeAsComplete();
                        // This assumes that the four visible nodes after the selected 3i item are
                        // its supplier-information items. If the tree is collapsed or reordered,
                        // NextVisibleNode points to other nodes or to null.
                        ContentItemRecord super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;

                        // After the user confirms, only checkBox1 stays checked, so the boxes act
                        // as an either/or pair again.
                        checkBox2.Checked = false;

                        //The following is to put the correct check/empty images onto the category and subheading.
                        var node = new TreeNode();
                        node = treeViewMain.SelectedNode.Parent;
                        TreeNodeCollection nodes = node.Nodes;

                        this.treeViewMain.BeginUpdate();

                        // The sibling icons are rebuilt because their comments were just cleared.
                        // An item counts as complete if either box is checked or it has a
                        // non-empty comment.
                        foreach (TreeNode child in nodes)
                        {
                            // The cast uses as, so a sibling whose Tag is not a ContentItemRecord
                            // gives null, and the next line then throws.
                            super = child.Tag as ContentItemRecord;

                            if (super.checkBox1 == true || super.checkBox2 == true || (super.comment != "" && super.comment != null))
                                child.ImageKey = "Check";
                            else
                                child.ImageKey = "Empty";
                        }

                        this.treeViewMain.EndUpdate();

                    }
                    else
                    {
                        // On Cancel the click is reverted, and no comments are touched.
                        checkBox1.Checked = !checkBox1.Checked;
                    }
                    
                }

            }

        }

        /// <summary>
        /// This mirrors the 3i branch of checkBox1_Click with the roles swapped. After a confirmed
        /// clear, only checkBox2 stays checked. Later, a checked checkBox2 shows guidance on
        /// verification that replaces the onsite audit.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {
            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i")
            {
                if ((checkBox2.Checked == true && checkBox1.Checked == true) || (checkBox2.Checked == false && checkBox1.Checked == false))
                {
                    MessageB info = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                    DialogResult result = info.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        MarkCurrentItemInTreeAsComplete();
                        ContentItemRecord comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;

                        checkBox1.Checked = false;



                        //The following is to put the correct check/empty images onto the category and subheading.
                        var node = new TreeNode();
                        node = treeViewMain.SelectedNode.Parent;
                        TreeNodeCollection nodes = node.Nodes;

                        this.treeViewMain.BeginUpdate();

                        foreach (TreeNode child in nodes)
                        {
                            comment = child.Tag as ContentItemRecord;

                            if (comment.checkBox1 == true || comment.checkBox2 == true || (comment.comment != "" && comment.comment != null))
                                child.ImageKey = "Check";
                            else
                                child.ImageKey = "Empty";
                        }

                        this.treeViewMain.EndUpdate();

                    }
                    else
                    {
                        // The click is reverted. The return then skips the guidance message below,
                        // which would otherwise fire for a checkbox the user just cancelled.
                        checkBox2.Checked = !checkBox2.Checked;
                        return; //please do not remove this return function.
                    }

                }

            }

            // This is reached with checkBox2 checked either after a confirmed clear, or when
            // checkBox1 was unchecked and no confirmation was needed.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i")
            {
                if (checkBox2.Checked == true)
                {
                    MessageB info = new MessageB("Describe the verification activities that will be conducted in lieu of an onsite audit.", "Information", "OK", "Information");
                    info.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Handler for the "currently doing" answer. It and checkBoxIgnore and checkBoxGap form a
        /// mutually exclusive choice. Under 2c, switching between answers clears the comments of
        /// the item that follows, but only after the user confirms. Other sections then move the
        /// selection forward or show guidance.
        /// </summary>
        private void checkBoxCurrentlyDoing_Click(object sender, EventArgs e)
        {
            // The Ignore state is captured before it is cleared below. This lets the code tell a
            // switch from Ignore apart from a fresh check, and restore Ignore if the user cancels.
            bool checkBoxIgnoreValue = this.checkBoxIgnore.Checked;
            if (this.checkBoxCurrentlyDoing.Checked){
                this.checkBoxIgnore.Checked = false;
                this.checkBoxGap.Checked = false;
            }

            // Switching 2c from Ignore to Currently Doing makes the Ignore-path answers obsolete.
            // Those are children 0 and 6 of the next visible node, which must have at least 7
            // children.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == true && checkBoxIgnoreValue == true)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult result0 = msg1.ShowDialog();
                if (result0 == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    // The index refers to a fixed child layout under the node after 2c. Changing
                    // that subheading's item order would clear the wrong comments.
                    ContentItemRecord comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[0].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[6].Tag;
                    comment.comment = "";

                    this.checkBoxIgnore.Checked = false;
                    this.checkBoxGap.Checked = false;
                }
                else
                {
                    
                    // On Cancel both boxes are restored and the rest of the handler is skipped, so
                    // nothing is marked or moved.
                    this.checkBoxCurrentlyDoing.Checked = false;
                    this.checkBoxIgnore.Checked = checkBoxIgnoreValue;
                    return;
                }
            }




            // Unchecking Currently Doing on 2c clears the answers that belong to that path:
            // children 2–4 and 7–12, which need at least 13 children. Child 8 also has its two
            // checkboxes reset.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == false)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult res = msg1.ShowDialog();

                if (res == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    ContentItemRecord comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[2].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[3].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[4].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[7].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[8].Tag;
                    comment.checkBox1 = false;
                    comment.checkBox2 = false;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[9].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[10].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[11].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[12].Tag;
                    comment.comment = "";



                }
                else
                {
                    
                    // On Cancel the box is re-checked, because the click had already unchecked it.
                    this.checkBoxCurrentlyDoing.Checked = true;
                    this.checkBoxIgnore.Checked = checkBoxIgnoreValue;
                    return;
                }
            }

            // Section enabling and completion marks are refreshed only after any confirmation has
            // passed. A cancelled change returns before this point.
            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();

            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;



            // For 1a–1c, choosing Currently Doing only shows guidance. The Ignore handler advances
            // the selection instead.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && checkBoxCurrentlyDoing.Checked == true)
            {
                MessageB info = new MessageB("You do not need to develop and implement a supply-chain Program because you are not a receiving facility.", "Warning", "OK", "Warning");
                info.ShowDialog();
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1b" && checkBoxCurrentlyDoing.Checked == true)
            {
                MessageB info = new MessageB("You do not need a supply-Chain program. Provide justification as to why you are exempt from this requirement.", "Warning", "OK", "Warning");
                info.ShowDialog();
            }


            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1c" && checkBoxCurrentlyDoing.Checked == true)
            {
                MessageB info = new MessageB("Please provide justification as to why you do not need a Supply-Chain Program.", "Warning", "OK", "Warning");
                info.ShowDialog();
            }


            // The icons of the subheading after 2c are recomputed, because the confirmation above
            // may have cleared some of its comments.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
            {
                TreeNode tn = new TreeNode();
                tn = treeViewMain.SelectedNode.NextVisibleNode;
                TreeNodeCollection tnc = tn.Nodes;
                
                this.treeViewMain.BeginUpdate();
                
                foreach (TreeNode child in tnc)
                {
                    ContentItemRecord category = child.Tag as ContentItemRecord;

                    if (category.checkBox1 == true || category.checkBox2 == true || (category.comment != "" && category.comment != null))
                        child.ImageKey = "Check";
                    else
                        child.ImageKey = "Empty";
                }

                this.treeViewMain.EndUpdate();
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == true)
            {
                // The numbers passed to Node_MoveNextItem differ by path: 3 here and 2 for Ignore.
                // This lets each answer land on a different item in the following block.
                this.AddCheckBoxes(false);
                Node_MoveNextItem(maxNodeIndex, 3);
            }


            // With neither answer chosen, the supplier grid is unbound and the checklist source
            // emptied.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == false && checkBoxIgnore.Checked == false)
            {
                this.dataGridViewSupplier.DataSource = null;
                this.checkListXMLBindingSource.DataSource = null;
                this.checkListXMLBindingSource.Clear();

                this.dataGridViewSupplier.Refresh();



                ContentItemRecord cir = treeViewMain.SelectedNode.Tag as ContentItemRecord;
                SubHeadingXML subHeading = GuidanceManager.Instance.FindSubHeading(cir);
                // ResponseCheckList receives an empty list here. The list is not kept or bound
                // afterwards.
                List<CheckListXML> bindsource = new List<CheckListXML>();

                GuidanceManager.Instance.ResponseCheckList(bindsource, subHeading);
            }

            // A checked checkBox2 on 3i advances only when comments exist. Otherwise it is
            // unchecked again.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i" && checkBox2.Checked == true)
            {
                if (this.textBoxComments.Text != "")
                    Node_MoveNextItem(maxNodeIndex, 1);
                else
                {
                    this.checkBox2.Checked = false;
                    MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Error", "OK", "Error");
                    info.ShowDialog();
                }
            }
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3j" && checkBoxCurrentlyDoing.Checked == true)
            {
                if (this.textBoxComments.Text != "")
                    Node_MoveNextItem(maxNodeIndex, 1);
                else
                {
                    this.checkBoxCurrentlyDoing.Checked = false;
                    MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Error", "OK", "Error");
                    info.ShowDialog();
                }
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3l" && checkBoxCurrentlyDoing.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 6);
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "6a" && checkBoxCurrentlyDoing.Checked == true)
            {
                // If the root's last node is the bare "Unapproved Suppliers" heading, nothing is
                // done, so no deletion prompt appears.
                if (treeViewMain.Nodes[0].LastNode.Text == "Unapproved Suppliers")
                {
                }
                else
                {
                    int posId = 0;                    

                    // Choosing Currently Doing on 6a deletes every unapproved supplier at once,
                    // after the user confirms.
                    MessageB info = new MessageB("All existing unapproved supplier(s) and corresponding ingredient(s) will be deleted. Click OK to confirm or Cancel to exit. \nNote: If you intend to delete a single unapproved supplier, right click the supplier name and confirm deletion.", "Warning", "OKCancel", "Warning");
                    DialogResult dr = info.ShowDialog();

                    if (dr == DialogResult.Cancel)
                    {
                        // On Cancel the earlier Ignore answer is restored. This happens even if
                        // Ignore was not the previous state.
                        this.checkBoxCurrentlyDoing.Checked = false;
                        this.checkBoxIgnore.Checked = true;
                    }
                    else
                    {                        
                        ContentItemRecord cir = (ContentItemRecord)this.treeViewMain.SelectedNode.Tag;
                        // The id is kept so the same item can be reselected after the tree and
                        // binding source are rebuilt.
                        posId = cir.id;
                        GuidanceManager.Instance.DeleteUnuproovedUser();
                        // The scroll position is saved before LoadTreeNodes rebuilds the tree and
                        // restored afterwards, so the view does not jump.
                        Point tvp = GetTreeViewScrollPos(treeViewMain);
                        LoadTreeNodes(true);
                        contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                        List<ContentItemRecord> list = GuidanceManager.Instance.GetResponseItems();
                        // FindIndex returns -1 if the item is gone after the reload.
                        contentItemRecordBindingSource.Position = list.FindIndex(0, delegate(ContentItemRecord item)
                        {
                            return item.id == posId;
                        });
                        UpdateSelectedTreeNode();
                        SetTreeViewScrollPos(treeViewMain, tvp);
                    }
                }
            }
        }

        /// <summary>
        /// Choosing Gap clears the other two answers. No comments are cleared and the selection is
        /// not moved.
        /// </summary>
        private void checkBoxGap_Click(object sender, EventArgs e)
        {
            if (this.checkBoxGap.Checked)
            {
                this.checkBoxCurrentlyDoing.Checked = false;
                this.checkBoxIgnore.Checked = false;
            }

            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();
        }

        /// <summary>
        /// Handler for the "not applicable" answer. It mirrors checkBoxCurrentlyDoing_Click: a
        /// confirmed clear applies under 2c, and the other sections advance the selection.
        /// </summary>
        private void checkBoxIgnore_Click(object sender, EventArgs e)
        {
            // The Currently Doing state from before the click is needed both to detect a switch
            // and to restore it on Cancel.
            bool checkBoxCurrentlyDoingValue = this.checkBoxCurrentlyDoing.Checked;
            
            
            if (this.checkBoxIgnore.Checked)
            {
                checkBoxCurrentlyDoingValue = this.checkBoxCurrentlyDoing.Checked;

                this.checkBoxCurrentlyDoing.Checked = false;
                this.checkBoxGap.Checked = false;
            }




            // Switching 2c from Currently Doing to Ignore clears the Currently Doing answers:
            // children 2–4 and 7–12. Children 2 and 8 also have their boxes reset.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxIgnore.Checked == true && checkBoxCurrentlyDoingValue == true)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult result0 = msg1.ShowDialog();
                if (result0 == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    ContentItemRecord comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[2].Tag;
                    comment.checkBox1 = false;
                    comment.checkBox2 = false;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[3].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[4].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[7].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[8].Tag;
                    comment.checkBox1 = false;
                    comment.checkBox2 = false;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[9].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[10].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[11].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[12].Tag;
                    comment.comment = "";

                    this.checkBoxCurrentlyDoing.Checked = false;
                    this.checkBoxGap.Checked = false;
                }
                else
                {
                    // On Cancel, Ignore is unchecked again and Currently Doing is restored.
                    this.checkBoxIgnore.Checked = false;
                    
                    this.checkBoxCurrentlyDoing.Checked = checkBoxCurrentlyDoingValue;
                    return;
                }
            }




            // Unchecking Ignore on 2c clears the Ignore-path comments, children 0 and 6.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxIgnore.Checked == false)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult res = msg1.ShowDialog();

                if (res == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    ContentItemRecord comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[0].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[6].Tag;
                    comment.comment = "";
                }
                else
                {
                    // On Cancel the box is re-checked, because the click had already unchecked it.
                    this.checkBoxIgnore.Checked = true;
                    
                    this.checkBoxCurrentlyDoing.Checked = checkBoxCurrentlyDoingValue;
                    return;
                }
            }

            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();

            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count - 1;

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a" && checkBoxIgnore.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 1);
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1b" && checkBoxIgnore.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 1);
            }


            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1c" && checkBoxIgnore.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 1);
            }


            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
            {
                TreeNode tn = new TreeNode();
                tn = treeViewMain.SelectedNode.NextVisibleNode;
                TreeNodeCollection tnc = tn.Nodes;

                this.treeViewMain.BeginUpdate();

                foreach (TreeNode child in tnc)
                {
                    ContentItemRecord category = child.Tag as ContentItemRecord;

                    if (category.checkBox1 == true || category.checkBox2 == true || (category.comment != "" && category.comment != null))
                        child.ImageKey = "Check";
                    else
                        child.ImageKey = "Empty";
                }

                this.treeViewMain.EndUpdate();
            }


            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxIgnore.Checked == true)
            {
                this.AddCheckBoxes(false);
                Node_MoveNextItem(maxNodeIndex, 2);
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == false && checkBoxIgnore.Checked == false)
            {
                this.dataGridViewSupplier.DataSource = null;
                this.checkListXMLBindingSource.DataSource = null;
                this.checkListXMLBindingSource.Clear();

                this.dataGridViewSupplier.Refresh();


                ContentItemRecord cir = treeViewMain.SelectedNode.Tag as ContentItemRecord;
                SubHeadingXML subHeading = GuidanceManager.Instance.FindSubHeading(cir);
                List<CheckListXML> bindsource = new List<CheckListXML>();

                GuidanceManager.Instance.ResponseCheckList(bindsource, subHeading);
            }




            // Under 3i with checkBox1 checked, the selection jumps 9 items ahead, but only when
            // comments exist.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i" && checkBox1.Checked == true)
            {
                if (this.textBoxComments.Text != "")
                    Node_MoveNextItem(maxNodeIndex, 9);
                else
                {
                    this.checkBox1.Checked = false;
                    MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Error", "OK", "Error");
                    info.ShowDialog();
                }
            }
            // Under 3j, Ignore jumps 8 items ahead, but only when a comment is present. Otherwise
            // it is unchecked again.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3j" && checkBoxIgnore.Checked == true)
            {
                if (this.textBoxComments.Text != "")
                    Node_MoveNextItem(maxNodeIndex, 8);
                else
                {
                    this.checkBoxIgnore.Checked = false;
                    MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Error", "OK", "Error");
                    info.ShowDialog();
                }
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3l" && checkBoxIgnore.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 1);
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "6a" && checkBoxIgnore.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 1);
            }
        }

        /// <summary>
        /// Empties the tree. BeginUpdate and EndUpdate prevent repainting while each node is
        /// removed.
        /// </summary>
        public void Close()
        {
            treeViewMain.BeginUpdate();

            treeViewMain.Nodes.Clear();

            treeViewMain.EndUpdate();

        }//Close

        private void contentItemRecordBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {

        }

        private void contentItemRecordBindingSource_PositionChanged(object sender, EventArgs e)
        {

        }

        private void contextMenuStripCopy_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms != null)
            {
                // The action is matched on the item's display text, so renaming the menu item
                // stops the copy.
                if (e.ClickedItem.Text == "Copy")
                {
                    string text = cms.SourceControl.Text;
                    System.Windows.Forms.Clipboard.SetText(text);
                }
            }
        }

        private void deleteHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseHeader(EditAction.Delete);
        }

        private void deleteQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseQuestion(EditAction.Delete);
        }

        private void deleteSubHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseSubHeader(EditAction.Delete);
        }
        /// <summary>
        /// Scrolls the tree one line while dragging, once the point is within 30 pixels of the
        /// bottom or top edge.
        /// </summary>
        private void DragScroll(Point pt)
        {
            if ((pt.Y + 30) > this.treeViewMain.Height)
                SendMessage(this.treeViewMain.Handle, WM_VSCROLL, (int)ScrollBarCommands.SB_LINEDOWN, 0);
            else if (pt.Y < (this.treeViewMain.Top + 30))
                SendMessage(this.treeViewMain.Handle, WM_VSCROLL, (int)ScrollBarCommands.SB_LINEUP, 0);
        }

        private void duplicateQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseQuestion(EditAction.Duplicate);
        }



        private void editQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseQuestion(EditAction.Edit);
        }

        private void editHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseHeader(EditAction.Edit);
        }

        #region Event Handlers
        /// <summary>
        /// Adds, edits or deletes a supplier heading. The heading label holds the supplier name and
        /// a comment, separated by "@@@".
        /// </summary>
        private void EditResponseHeader(EditAction action)
        {
            // The labels are indexed by the EditAction value, so this order must match that enum.
            string[] actionLabels = {
                "Add Header Above",
                "Add Header Below",
                "Duplicate Header",
                "Edit Supplier",
                "Delete Supplier"
            };

            // Only headings are handled. Any other selected node is ignored.
            if (this.treeViewMain.SelectedNode == null ||
                this.treeViewMain.SelectedNode.Tag == null ||
                this.treeViewMain.SelectedNode.Tag.GetType() != typeof(HeadingXML))
                return;

            HeadingXML tag = this.treeViewMain.SelectedNode.Tag as HeadingXML;
            EditGuidanceHeadingForm form = new EditGuidanceHeadingForm();
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = actionLabels[(int)action];
            switch (action)
            {
                case EditAction.AddAbove:
                    form.LabelHeader = "Add Above Header " + tag.label;
                    break;
                case EditAction.AddBelow:
                    form.LabelHeader = "Add Below Header " + tag.label;
                    break;
                //If we  are deleting the header node we need to confirm and tell us about children being deleted.
                case EditAction.Delete:
                    form.LabelHeader = "Delete Supplier ";

                    // The label must contain "@@@". Otherwise IndexOf returns -1 and Substring
                    // throws.
                    form.TextBoxHeaderText = tag.label.Substring(0, tag.label.IndexOf("@@@"));
                    form.TextBoxCommentText = tag.label.Substring(tag.label.IndexOf("@@@") + 3);
                    form.TextBoxHeaderReadOnly = true;
                    form.TextBoxCommentReadOnly = true;

                    form.LabelCommentVisible = true;

                    form.LabelWarningVisible = true;
                    break;

                default:
                    form.TextBoxHeaderText = tag.label.Substring(0, tag.label.IndexOf("@@@"));
                    form.TextBoxCommentText = tag.label.Substring(tag.label.IndexOf("@@@") + 3);
                    form.LabelCommentVisible = true;
                    break;

            }

            //We need to cancel out of this function if the user clicks cancel
            DialogResult result = form.ShowDialog(this);
            // Cancel leaves the data and the tree unchanged.
            if (result == DialogResult.Cancel)
                return;

            string newLabel = form.TextBoxHeaderText;
            bool confirmdelete = form.ChkboxWarningChecked;
            string posId = tag.id;

            switch (action)
            {
                case EditAction.AddAbove:
                    GuidanceManager.Instance.CreateResponseHeading(newLabel, tag.id, true);
                    break;
                case EditAction.AddBelow:
                    GuidanceManager.Instance.CreateResponseHeading(newLabel, tag.id, false);
                    break;
                case EditAction.Edit:
                    {
                        //Since you are editing the supplier name, it also need to edit the same name in supplier contact.
                        for (int i = supplierContactsBindingSource.Count - 1; i > -1; i--)
                        {
                            if (((ContactXML)supplierContactsBindingSource[i]).contactName == tag.label.Substring(0, tag.label.IndexOf("@@@")))
                            {
                                ((ContactXML)supplierContactsBindingSource[i]).contactName = newLabel;
                            }
                        }

                        GuidanceManager.Instance.UpdateResponseHeading(tag.id, form.TextBoxHeaderText + "@@@" + form.TextBoxCommentText);
                        tag.label = form.TextBoxHeaderText + "@@@" + form.TextBoxCommentText;
                        this.treeViewMain.SelectedNode.Text = newLabel;
                    }
                    break;
                case EditAction.Delete:
                    // A delete goes ahead only if the warning checkbox on the form was ticked.
                    // Otherwise nothing is reloaded.
                    if (confirmdelete == false)
                    {
                        return;
                    }
                    else
                    {
                        GuidanceManager.Instance.DeleteResponseHeading(tag.id);

                        // The loop walks backward so RemoveAt does not shift the indexes that are
                        // still to be checked.
                        for (int i = supplierContactsBindingSource.Count - 1; i > -1; i--)
                        {
                            if (((ContactXML)supplierContactsBindingSource[i]).contactName == tag.label.Substring(0, tag.label.IndexOf("@@@")))
                            {
                                supplierContactsBindingSource.RemoveAt(i);
                            }
                        }
                    }
                    break;
            }

            // The tree is rebuilt from the manager after any change. The scroll position and the
            // current item are restored around the rebuild.
            Point tvp = GetTreeViewScrollPos(this.treeViewMain);
            LoadTreeNodes(true);

            this.contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            // posId is the heading's id. The position becomes -1 if no response item has that id.
            List<ContentItemRecord> list = GuidanceManager.Instance.GetResponseItems();
            this.contentItemRecordBindingSource.Position = list.FindIndex(0, delegate(ContentItemRecord item)
            {
                return item.id == posId;
            });
            SetTreeViewScrollPos(this.treeViewMain, tvp);
        }
        #endregion
    }
}
