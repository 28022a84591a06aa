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
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.ComponentModel;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using static PlanBuilder.Controls.TreeViewScroll;


namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        /// <summary>
        /// Handles the first option box. Its meaning depends on the selected item: for 3h it is the
        /// single modified-requirements box, and for 3i it is Onsite audit beside checkBox2, with
        /// captions set by VisibleSections. A CheckBox toggles its state before raising Click, so
        /// every test below reads the state after the click.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // maxNodeIndex is the index of the last top-level section under the root, so
            // Node_MoveNextItem may walk as far as the deepest last node of the whole tree.
            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;
            // The selected node's text is expected to start with its two-character item label.
            // Substring(0, 2) needs at least two characters.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3h")
            {
                if (checkBox1.Checked == true)
                {
                    // For 3h, checking the first box clears the second, so at most one of them
                    // stays checked.
                    this.checkBox2.Checked = false;
                }

                // The item is marked before the comment check below. A refused check is marked
                // again once the box is unchecked.
                MarkCurrentItemInTreeAsComplete();
                if (checkBox1.Checked == true)
                {
                    // A non-empty comment is required before moving on. With a comment, the
                    // selection advances one question.
                    if (this.textBoxComments.Text != "")
                        this.Node_MoveNextItem(maxNodeIndex, 1);
                    else
                    {
                        checkBox1.Checked = false;
                        MarkCurrentItemInTreeAsComplete();
                        MessageB info = new MessageB("Please insert the Comments first, then Select the Checkbox.", "Warning", "OK", "Warning");
                        info.ShowDialog();
                    }
                }
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i")
            {
                // Confirmation is asked only when the click leaves both boxes in the same state.
                // Checking Onsite audit while Other verification activity is checked asks, and so
                // does unchecking it while the other is unchecked. Going from no box to one box
                // asks nothing.
                if ((checkBox2.Checked == true && checkBox1.Checked == true) || (checkBox2.Checked == false && checkBox1.Checked == false))
                {
                    MessageB info = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                    DialogResult result = info.ShowDialog();


                    if (result == DialogResult.Yes)
                    {
                        MarkCurrentItemInTreeAsComplete();
                        // The four visible nodes after the selected one must be content items,
                        // because the casts throw for any other tag type. Each of their comments
                        // is set to null.
                        ContentItemRecord super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;
                        super = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        super.comment = null;

                        // After Yes, checkBox2 is cleared, so at most checkBox1 is left checked.
                        checkBox2.Checked = false;

                        //The following is to put the correct check/empty images onto the category and subheading.
                        var node = new TreeNode();
                        // The siblings under the selected item's parent are recoloured, because
                        // their comments were just cleared.
                        node = treeViewMain.SelectedNode.Parent;
                        TreeNodeCollection nodes = node.Nodes;

                        this.treeViewMain.BeginUpdate();

                        foreach (TreeNode child in nodes)
                        {
                            super = child.Tag as ContentItemRecord;

                            // An item counts as answered when either option box is set or its
                            // comment is non-empty. Null and empty comments both give the Empty
                            // icon.
                            if (super.checkBox1 == true || super.checkBox2 == true || (super.comment != "" && super.comment != null))
                                child.ImageKey = "Check";
                            else
                                child.ImageKey = "Empty";
                        }

                        this.treeViewMain.EndUpdate();

                    }
                    else
                    {
                        // Cancel undoes the click by flipping checkBox1 back, and no comment
                        // changes.
                        checkBox1.Checked = !checkBox1.Checked;
                    }
                    
                }

            }

        }

        /// <summary>
        /// Handles the second option box, which for 3i is Other verification activity. Like
        /// checkBox1_Click, it confirms before clearing the comments of the next four items when
        /// the click leaves both boxes equal, but here checkBox1 is the one unchecked. Afterwards,
        /// a checked box prompts for the verification activities that replace the audit.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {
            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3i")
            {
                // This is the same both-or-neither test as in checkBox1_Click. For example,
                // checking this box while Onsite audit is checked asks first.
                if ((checkBox2.Checked == true && checkBox1.Checked == true) || (checkBox2.Checked == false && checkBox1.Checked == false))
                {
                    MessageB info = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                    DialogResult result = info.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        MarkCurrentItemInTreeAsComplete();
                        // Null comments are written here, as in checkBox1_Click. The icon test
                        // below treats null and empty alike.
                        ContentItemRecord comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;
                        comment = (ContentItemRecord)this.treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.NextVisibleNode.Tag;
                        comment.comment = null;

                        // Unchecking checkBox1 leaves Other verification activity as the only
                        // choice when this click checked it.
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
                        // Cancel flips the box back. The return keeps the information dialog below
                        // from showing for a click that was undone.
                        checkBox2.Checked = !checkBox2.Checked;
                        return; //please do not remove this return function.
                    }

                }

            }

            // This is reached after a confirmed change or when no confirmation was needed. A
            // checked box here shows the prompt for the activities that replace the audit.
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
        /// Handles the box captioned No; VisibleSections and treeViewMain_AfterSelect caption
        /// checkBoxIgnore Yes and this box No for 1a–1c, 2c and 6a. It keeps Yes, No and gap
        /// exclusive, confirms and clears dependent comments when the 2c answer changes, and
        /// refreshes the icons. Then, per item label, it shows guidance, builds the records
        /// checklist or moves the selection on. Every early return after a refused confirmation
        /// skips all later steps.
        /// </summary>
        private void checkBoxCurrentlyDoing_Click(object sender, EventArgs e)
        {
            // The states from before the click are kept so that a refused confirmation can restore
            // them.
            bool checkBoxIgnoreValue = this.checkBoxIgnore.Checked;
            bool checkBoxGapValue = this.checkBoxGap.Checked;
            // Checking No clears Yes and gap, so at most one of the three stays checked.
            if (this.checkBoxCurrentlyDoing.Checked){
                this.checkBoxIgnore.Checked = false;
                this.checkBoxGap.Checked = false;
            }

            // This branch is the switch from Yes to No on 2c: No is now checked, and Yes was
            // checked before the click.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == true && checkBoxIgnoreValue == true)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult result0 = msg1.ShowDialog();
                if (result0 == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    // Children 0 and 6 of the node after the 2c item are cleared when Yes is given
                    // up, the same two that checkBoxIgnore_Click clears when Yes is unchecked. The
                    // node needs at least seven children.
                    ContentItemRecord comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[0].Tag;
                    comment.comment = "";

                    comment = (ContentItemRecord)tn.NextVisibleNode.Nodes[6].Tag;
                    comment.comment = "";

                    this.checkBoxIgnore.Checked = false;
                    this.checkBoxGap.Checked = false;
                }
                else
                {
                    
                    // Refusal undoes the click: No goes back to unchecked, Yes to its earlier
                    // value, and nothing else runs.
                    this.checkBoxCurrentlyDoing.Checked = false;
                    this.checkBoxIgnore.Checked = checkBoxIgnoreValue;
                    return;
                }
            }




            // This runs whenever No ends up unchecked on 2c, which here means the user has just
            // cleared No.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == false)
            {
                MessageB msg1 = new MessageB("All comments entered for the Potential Supplier Information will be deleted for this supplier! Please click Yes to confirm the deletion", "Warning", "YesCancel", "Warning");
                DialogResult res = msg1.ShowDialog();

                if (res == DialogResult.Yes)
                {
                    TreeNode tn = treeViewMain.SelectedNode;

                    // Children 2, 3, 4 and 7 to 12 are cleared when No is given up, and child 8
                    // also loses both option boxes. This set does not overlap children 0 and 6,
                    // and children 1 and 5 are cleared by neither answer. The node needs at least
                    // thirteen children.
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
                    
                    // Refusal puts No back to checked and Yes to its earlier value.
                    this.checkBoxCurrentlyDoing.Checked = true;
                    this.checkBoxIgnore.Checked = checkBoxIgnoreValue;
                    return;
                }
            }

            // From here on the answer is accepted. The icons are updated only after the boxes
            // settle, because MarkCurrentItemInTreeAsComplete reads the on-screen controls through
            // IsComplete().
            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();

            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count-1;



            // On No, items 1a, 1b and 1c only show a guidance message and do not move the
            // selection. The Yes path in checkBoxIgnore_Click advances one question instead.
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


            // For 2c, the children of the following node are recoloured, since any comments
            // cleared above belong to them.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c")
            {
                TreeNode tn = new TreeNode();
                tn = treeViewMain.SelectedNode.NextVisibleNode;
                TreeNodeCollection tnc = tn.Nodes;
                
                this.treeViewMain.BeginUpdate();
                
                foreach (TreeNode child in tnc)
                {
                    ContentItemRecord category = child.Tag as ContentItemRecord;

                    // The same answered rule is used as elsewhere: either option box set, or a
                    // comment that is neither null nor empty.
                    if (category.checkBox1 == true || category.checkBox2 == true || (category.comment != "" && category.comment != null))
                        child.ImageKey = "Check";
                    else
                        child.ImageKey = "Empty";
                }

                this.treeViewMain.EndUpdate();
            }

            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2c" && checkBoxCurrentlyDoing.Checked == true)
            {
                // No on 2c builds the 38-row records checklist and moves three questions ahead.
                // Yes, in checkBoxIgnore_Click, builds the 20-row list and moves two.
                this.AddCheckBoxes(false);
                Node_MoveNextItem(maxNodeIndex, 3);
            }


            // With neither answer left on 2c, the grid and its binding source are emptied. An
            // empty list is then passed to ResponseCheckList together with the item's sub-heading.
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

            // This 3i test reads checkBox2. With a comment present it moves one question ahead;
            // without one it unchecks checkBox2 and shows an error.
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
            // For 3j, No needs a comment before moving one question on. Without a comment, No is
            // unchecked again.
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

            // 3l with No jumps six questions ahead.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "3l" && checkBoxCurrentlyDoing.Checked == true)
            {
                Node_MoveNextItem(maxNodeIndex, 6);
            }

            // When the last top-level node is the Unapproved Suppliers heading, nothing is
            // deleted. Otherwise the user must confirm removal of all unapproved suppliers and
            // their ingredients.
            if (treeViewMain.SelectedNode.Text.Substring(0, 2) == "6a" && checkBoxCurrentlyDoing.Checked == true)
            {
                if (treeViewMain.Nodes[0].LastNode.Text == "Unapproved Suppliers")
                {
                }
                else
                {
                    string posId = null;

                    MessageB info = new MessageB("All existing unapproved supplier(s) and corresponding ingredient(s) will be deleted. Click OK to confirm or Cancel to exit. \nNote: If you intend to delete a single unapproved supplier, right click the supplier name and confirm deletion.", "Warning", "OKCancel", "Warning");
                    DialogResult dr = info.ShowDialog();

                    // On Cancel, the Yes, No and gap boxes go back to their values from before the
                    // click. Sections and icons are then refreshed for that restored state.
                    if (dr == DialogResult.Cancel)
                    {
                        // On Cancel the earlier answer is restored, with the sections and marks.
                        this.checkBoxCurrentlyDoing.Checked = false;
                        this.checkBoxIgnore.Checked = checkBoxIgnoreValue;
                        this.checkBoxGap.Checked = checkBoxGapValue;
                        this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
                        this.MarkCurrentItemInTreeAsComplete();
                        this.MarkSubHeadingsInTreeComplete();
                    }
                    else
                    {                        
                        // The selected item's id is saved before the reload, so the binding source
                        // can be put back on the same record afterwards.
                        ContentItemRecord cir = (ContentItemRecord)this.treeViewMain.SelectedNode.Tag;
                        posId = cir.id;
                        GuidanceManager.Instance.DeleteUnapprovedSuppliers();
                        // The scroll position is read before LoadTreeNodes(true), which clears and
                        // rebuilds the tree and selects the first top-level node.
                        Point tvp = GetTreeViewScrollPos(treeViewMain);
                        LoadTreeNodes(true);
                        // Rebinding to a fresh response list replaces the list set inside
                        // LoadTreeNodes. FindIndex then locates the saved id in it.
                        contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                        List<ContentItemRecord> list = GuidanceManager.Instance.GetResponseItems();
                        contentItemRecordBindingSource.Position = list.FindIndex(0, delegate(ContentItemRecord item)
                        {
                            return item.id == posId;
                        });
                        // UpdateSelectedTreeNode selects the node named with the current record's
                        // id. The saved scroll is applied after that, because selecting a node can
                        // scroll the tree.
                        UpdateSelectedTreeNode();
                        SetTreeViewScrollPos(treeViewMain, tvp);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the gap box exclusive with Yes and No and refreshes the sample button and the
        /// icons. No confirmation or navigation is tied to this box.
        /// </summary>
        private void checkBoxGap_Click(object sender, EventArgs e)
        {
            if (this.checkBoxGap.Checked)
            {
                this.checkBoxCurrentlyDoing.Checked = false;
                this.checkBoxIgnore.Checked = false;
            }

            // EnableSections runs before the two marking calls, in the same order as in the other
            // answer handlers.
            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();
        }

        /// <summary>
        /// Handles the box captioned Yes and mirrors checkBoxCurrentlyDoing_Click. It keeps the
        /// boxes exclusive, confirms before clearing dependent comments on 2c, and refreshes the
        /// icons. Then it makes per-label moves; 1a–1c, 3l and 6a each advance one question on Yes.
        /// </summary>
        private void checkBoxIgnore_Click(object sender, EventArgs e)
        {
            // No's state is saved before any change so a refused confirmation can put it back.
            bool checkBoxCurrentlyDoingValue = this.checkBoxCurrentlyDoing.Checked;
            
            
            if (this.checkBoxIgnore.Checked)
            {
                checkBoxCurrentlyDoingValue = this.checkBoxCurrentlyDoing.Checked;

                this.checkBoxCurrentlyDoing.Checked = false;
                this.checkBoxGap.Checked = false;
            }




            // The switch from No to Yes on 2c clears children 2, 3, 4 and 7 to 12 of the following
            // node. This is the set checkBoxCurrentlyDoing_Click clears when No is unchecked. Here
            // child 2 also loses its option boxes.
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
                    // Refusal unchecks Yes, restores No and stops before any marking or
                    // navigation.
                    this.checkBoxIgnore.Checked = false;
                    
                    this.checkBoxCurrentlyDoing.Checked = checkBoxCurrentlyDoingValue;
                    return;
                }
            }




            // Unchecking Yes on 2c clears children 0 and 6, the pair that both handlers tie to
            // leaving Yes.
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
                    // Refusal re-checks Yes and restores No.
                    this.checkBoxIgnore.Checked = true;
                    
                    this.checkBoxCurrentlyDoing.Checked = checkBoxCurrentlyDoingValue;
                    return;
                }
            }

            this.EnableSections(this.checkBoxIgnore.Checked, this.checkBoxCurrentlyDoing.Checked, this.checkBoxGap.Checked);
            this.MarkCurrentItemInTreeAsComplete();
            this.MarkSubHeadingsInTreeComplete();

            // As in the No handler, this bounds Node_MoveNextItem by the last top-level section.
            int maxNodeIndex = this.treeViewMain.Nodes[0].Nodes.Count - 1;

            // On Yes, each of 1a, 1b and 1c advances one question.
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


            // The following node's children are recoloured after any comments were cleared above.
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
                // Yes on 2c builds the 20-row checklist and moves two questions ahead.
                this.AddCheckBoxes(true);
                Node_MoveNextItem(maxNodeIndex, 2);
            }

            // With neither answer left, the grid is emptied and an empty list is handed to
            // ResponseCheckList with the sub-heading.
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




            // This 3i test reads checkBox1, Onsite audit. With a comment it jumps nine questions;
            // without one it unchecks checkBox1 and warns.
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
            // 3j on Yes jumps eight questions when a comment exists. Otherwise Yes is unchecked
            // and an error is shown.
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

            // 3l and 6a on Yes each advance one question, with no comment required.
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
        /// Empties the tree inside BeginUpdate/EndUpdate so it repaints once. A later LoadTreeNodes
        /// without refresh rebuilds it, since that method returns early only when nodes exist.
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
            // sender is the context menu; its SourceControl is the control the menu was opened on.
            ContextMenuStrip cms = sender as ContextMenuStrip;
            if (cms != null)
            {
                // Only the entry captioned Copy acts; that control's whole Text goes to the
                // clipboard.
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
        /// Scrolls the tree one line while a drag hovers within 30 pixels of its bottom or top
        /// edge. It is called on every DragOver, so resting there keeps scrolling. For example,
        /// with a tree 400 high, a point at Y 375 scrolls down (375 + 30 &gt; 400) and a point at Y
        /// 20 scrolls up.
        /// </summary>
        private void DragScroll(Point pt)
        {
            if ((pt.Y + 30) > this.treeViewMain.Height)
                SendMessage(this.treeViewMain.Handle, WM_VSCROLL, (int)ScrollBarCommands.SB_LINEDOWN, 0);
            else if (pt.Y < 30)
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
        private void EditResponseHeader(EditAction action)
        {
            // Indexed by (int)action, so the order must match the EditAction values 0 to 4.
            string[] actionLabels = {
                "Add Header Above",
                "Add Header Below",
                "Duplicate Header",
                "Edit Supplier",
                "Delete Supplier"
            };

            // The type comparison is exact: only nodes tagged with HeadingXML itself go on.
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

                    // Splits the stored label at the first @@@, giving the name before it and the
                    // comment after its three characters. The label is expected to contain the
                    // separator, since Substring(0, -1) throws.
                    form.TextBoxHeaderText = tag.label.Substring(0, tag.label.IndexOf("@@@"));
                    form.TextBoxCommentText = tag.label.Substring(tag.label.IndexOf("@@@") + 3);
                    // Delete shows both values read-only together with the warning box. That box's
                    // checked state is read after the dialog as the confirmation.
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
            if (result == DialogResult.Cancel)
                return;

            // newLabel holds only the name; the Edit case joins the comment back on.
            string newLabel = form.TextBoxHeaderText;
            bool confirmdelete = form.ChkboxWarningChecked;
            string posId = tag.id;

            // Duplicate has no case in this switch, so for it the dialog only leads to the reload
            // below.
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
                            // Matching uses the old name, taken from tag.label before it is
                            // overwritten below. The contacts must therefore be renamed before the
                            // label changes.
                            if (((ContactXML)supplierContactsBindingSource[i]).contactName == tag.label.Substring(0, tag.label.IndexOf("@@@")))
                            {
                                ((ContactXML)supplierContactsBindingSource[i]).contactName = newLabel;
                            }
                        }

                        // The stored label and the in-memory tag get the joined name@@@comment
                        // form. The node text gets the name alone, as LoadTreeNodes would show it.
                        GuidanceManager.Instance.UpdateResponseHeading(tag.id, form.TextBoxHeaderText + "@@@" + form.TextBoxCommentText);
                        tag.label = form.TextBoxHeaderText + "@@@" + form.TextBoxCommentText;
                        this.treeViewMain.SelectedNode.Text = newLabel;
                    }
                    break;
                case EditAction.Delete:
                    // Without the warning box checked, the delete is dropped and no reload
                    // happens.
                    if (confirmdelete == false)
                    {
                        return;
                    }
                    else
                    {
                        GuidanceManager.Instance.DeleteResponseHeading(tag.id);

                        // Contacts are walked from the end so that RemoveAt does not shift entries
                        // not yet visited.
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

            // The scroll position is read before the rebuild and written back after it, keeping
            // the view where the user left it.
            Point tvp = GetTreeViewScrollPos(this.treeViewMain);
            LoadTreeNodes(true);

            this.contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            List<ContentItemRecord> list = GuidanceManager.Instance.GetResponseItems();
            // The position is looked up by the heading's id in the list of content items.
            this.contentItemRecordBindingSource.Position = list.FindIndex(0, delegate(ContentItemRecord item)
            {
                return item.id == posId;
            });
            SetTreeViewScrollPos(this.treeViewMain, tvp);
        }
        #endregion

        public BasicPlan2()
        {
            InitializeComponent();
           
        }


        #region Scrollbar Functionality
        // Avoids the mystery of tree view always returning to top node when selecting node or after a refresh
        private Point GetTreeViewScrollPos(TreeView treeView)
        {
            // Reads the horizontal (bar 0) and vertical (bar 1) scroll positions into X and Y.
            return new Point(GetScrollPos((int)treeView.Handle, 0), GetScrollPos((int)treeView.Handle, 1));
        }

        private void SetTreeViewScrollPos(TreeView treeView, Point scrollPosition)
        {
            // Writes both positions back, with redraw requested, in the same bar order
            // GetTreeViewScrollPos used.
            SetScrollPos(treeView.Handle, 0, scrollPosition.X, true);
            SetScrollPos(treeView.Handle, 1, scrollPosition.Y, true);
        }
        #endregion

        /// <summary>
        /// Set by IsComplete(ContentItemRecord) when a 2c item's checklist is answered, and used up
        /// by the section 5 item that follows it.
        /// </summary>
        private bool resultIsComp = false;

        public event TabChangeRequestEventHandler TabChangeRequest;

        /// <summary>
        /// Selects the question that stands the given number of questions further down the tree,
        /// or the last one before the end of the top-level section maxNodeIndex.
        /// </summary>
        private void Node_MoveNextItem(int maxNodeIndex, int count)
        {
            // last is the deepest last descendant of the section at maxNodeIndex. When that is the
            // final section, last is the final node in tree order.
            TreeNode last = treeViewMain.Nodes[0].Nodes[maxNodeIndex];
            while (last.LastNode != null)
                last = last.LastNode;
            TreeNode target = treeViewMain.SelectedNode;
            // Walks forward in tree order and counts only content items. The walk stops when count
            // reaches zero, on reaching last, or at the end of the tree. Example: from 3h with
            // count 1, the next content item is chosen, and sub-heading nodes passed on the way do
            // not use up the count.
            for (TreeNode node = target; node != null && node != last && count > 0; )
            {
                node = NextInTree(node);
                if (node != null && node.Tag is ContentItemRecord)
                {
                    target = node;
                    count--;
                }
            }
            // If no content item follows, target is still the starting node and the selection
            // stays where it was.
            treeViewMain.SelectedNode = target;
        }

        /// <summary>
        /// Returns the pre-order successor: the first child if there is one; otherwise the next
        /// sibling of the node itself or of its nearest ancestor that has one. After the last node
        /// it returns null.
        /// </summary>
        private static TreeNode NextInTree(TreeNode node)
        {
            if (node.Nodes.Count > 0)
                return node.Nodes[0];
            while (node != null && node.NextNode == null)
                node = node.Parent;
            return node == null ? null : node.NextNode;
        }

        private void buttonApplySampleContent_Click(object sender, EventArgs e)
        {
            // Replaces the comment box text with the current record's sample content. Nothing
            // happens when no record is current.
            ContentItemRecord record = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (record != null)
                textBoxComments.Text = record.sampleContent;
        }

        /// <summary>
        /// Adds the sample content to the end of the comment.
        /// </summary>
        private void buttonplus_Click(object sender, EventArgs e)
        {
            // When the stored comment is null or empty, the sample is used alone, so no leading
            // line break appears.
            ContentItemRecord record = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (record != null)
                textBoxComments.Text = string.IsNullOrEmpty(record.comment) ? record.sampleContent : record.comment + Environment.NewLine + record.sampleContent;
        }

        private void addSubHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResponseSubHeader(EditAction.AddBelow);
        }

        /// <summary>
        /// Adds a question under the selected ingredient, whose own question was deleted.
        /// </summary>
        private void addQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a selected sub-heading node qualifies, and the new item always gets the label
            // 2c.
            SubHeadingXML subHeading = treeViewMain.SelectedNode == null ? null : treeViewMain.SelectedNode.Tag as SubHeadingXML;
            if (subHeading == null)
                return;
            EditGuidanceContentForm form = new EditGuidanceContentForm();
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = "Add Question";
            form.LabelHeading = subHeading.label;
            form.LabelQuestion = "Add Question 2c";
            if (form.ShowDialog(this) == DialogResult.Cancel)
                return;
            // The returned item's id is used after the reload to put the binding source on the new
            // question.
            ContentItemXML item = GuidanceManager.Instance.CreateResponseContentItem("2c", form.TextBoxQuestionText, form.TextBoxDescriptionText, form.TextBoxSamplePlanContentText, subHeading.id);

            Point treeScrollPos = GetTreeViewScrollPos(treeViewMain);
            LoadTreeNodes(true);
            List<ContentItemRecord> list = GuidanceManager.Instance.GetResponseItems();
            contentItemRecordBindingSource.DataSource = list;
            contentItemRecordBindingSource.Position = list.FindIndex(0, x => x.id == item.id);
            SetTreeViewScrollPos(treeViewMain, treeScrollPos);
        }


        /// <summary>
        /// The values double as indexes into the label arrays of the three Edit methods, so they
        /// must stay 0 to 4 in this order.
        /// </summary>
        private enum EditAction
        {
            AddAbove = 0,
            AddBelow = 1,
            Duplicate = 2,
            Edit = 3,
            Delete = 4
        }
        /// <summary>
        /// The kind of a tree node, decided by GetNodeType from the exact type of the node's Tag.
        /// </summary>
        private enum NodeType
        {
            Other = 0,
            Header = 1,
            SubHeader = 2,
            Content = 3
        }

        /// <summary>
        /// A null Tag, or any other type including subclasses of the three, gives Other.
        /// </summary>
        private NodeType GetNodeType(TreeNode node)
        {
            NodeType result = NodeType.Other;

            if (node.Tag != null)
            {
                if (node.Tag.GetType() == typeof(ContentItemRecord))
                {
                    result = NodeType.Content;
                }
                else if (node.Tag.GetType() == typeof(SubHeadingXML))
                {
                    result = NodeType.SubHeader;
                }
                else if (node.Tag.GetType() == typeof(HeadingXML))
                {
                    result = NodeType.Header;
                }
                else
                {
                    result = NodeType.Other;
                }
            }
            return result;
        }

        /// <summary>
        /// Edits or deletes the selected ingredient sub-heading through its dialog. The sub-heading
        /// must have a first question; that question's label and explanation fill the description
        /// fields and are updated along with it. The add actions open the dialog but make no
        /// change.
        /// </summary>
        private void EditResponseSubHeader(EditAction action)
        {
            string[] ActionLabels = { "Add SubHeader Above", "Add SubHeader Below", "Duplicate SubHeader", "Edit Ingredient", "Delete Ingredient" };
            if (treeViewMain.SelectedNode != null)
            {
                if (treeViewMain.SelectedNode.Tag == null || treeViewMain.SelectedNode.Tag.GetType() != typeof(SubHeadingXML)) return;
                else
                {
                    SubHeadingXML subHeading = treeViewMain.SelectedNode.Tag as SubHeadingXML;
                    // Returns quietly when there is no first question to edit alongside the
                    // sub-heading.
                    if (subHeading.items.Count == 0 || subHeading.items[0] == null) return;

                    QuestionXML question = subHeading.items[0];

                    EditGuidanceSubHeadingForm form = new EditGuidanceSubHeadingForm();
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Text = ActionLabels[(int)action];

                    TreeNode parentNode = treeViewMain.SelectedNode.Parent;

                    if (parentNode != null && parentNode.Tag != null && parentNode.Tag.GetType() == typeof(HeadingXML))
                    {
                        HeadingXML heading = parentNode.Tag as HeadingXML;
                        // The supplier heading is shown by name only, cut at @@@ when present.
                        form.LabelHeading = heading.label.Contains("@@@") ? heading.label.Substring(0, heading.label.IndexOf("@@@")) : heading.label;
                    }
                    
                    switch (action)
                    {
                        case EditAction.AddAbove:
                            form.LabelSubHeader = "Add Above SubHeader " + subHeading.index;
                            break;
                        case EditAction.AddBelow:
                            form.LabelSubHeader = "Add Below SubHeader " + subHeading.index;
                            break;
                        case EditAction.Delete:
                            form.LabelSubHeader = "Delete Ingredient " + subHeading.index;
                            form.TextBoxSubHeaderText = subHeading.label;
                            form.TextBoxDescriptionText = subHeading.items[0].label;
                            form.TextBoxExplanationText = subHeading.items[0].explanation;
                            form.TextBoxSubHeaderReadOnly = true;
                            form.TextBoxDescriptionReadOnly = true;
                            form.TextBoxExplanationReadOnly = true;
                            form.LabelWarningVisible = true;
                            break;
                        default:
                            form.TextBoxSubHeaderText = subHeading.label;
                            form.TextBoxDescriptionText = subHeading.items[0].label;
                            form.TextBoxExplanationText = subHeading.items[0].explanation;
                            break;
                    }
                    DialogResult result = form.ShowDialog(this);

                    if (result == DialogResult.Cancel) return;

                    string origText = form.TextBoxSubHeaderText;
                    string descriptionText = form.TextBoxDescriptionText;
                    string explanationText = form.TextBoxExplanationText;
                    // The position is restored by the sub-heading's id after the reload.
                    string positionId = subHeading.id;

                    switch (action)
                    {
                        case EditAction.AddAbove:
                            // Add above and Add below make no store call, so they only reload.
                            break;
                        case EditAction.AddBelow:
                            break;
                        case EditAction.Edit:
                            // The store is updated first, then the in-memory objects and the node
                            // text, so the tree shows the new name even before the reload below.
                            GuidanceManager.Instance.UpdateResponseSubHeading(subHeading.id, origText, descriptionText, explanationText);
                            subHeading.label = origText;
                            question.label = descriptionText;
                            question.explanation = explanationText;
                            treeViewMain.SelectedNode.Text = origText;
                            break;
                        case EditAction.Delete:
                            // Unless the supplier's first node is 6c (an unapproved supplier), a
                            // delete also removes the three sibling sub-headings that follow,
                            // furthest first, and then the selected one.
                            if (treeViewMain.SelectedNode.Parent.FirstNode.Text.Substring(0, 2) != "6c")
                            {
                                // This needs at least three siblings after the selected node; with
                                // fewer, NextNode gives null and the chain throws.
                                SubHeadingXML Child1 = treeViewMain.SelectedNode.NextNode.Tag as SubHeadingXML;
                                SubHeadingXML Child2 = treeViewMain.SelectedNode.NextNode.NextNode.Tag as SubHeadingXML;
                                SubHeadingXML Child3 = treeViewMain.SelectedNode.NextNode.NextNode.NextNode.Tag as SubHeadingXML;
                                GuidanceManager.Instance.DeleteResponseSubHeading(Child3.id);
                                GuidanceManager.Instance.DeleteResponseSubHeading(Child2.id);
                                GuidanceManager.Instance.DeleteResponseSubHeading(Child1.id);
                            }                          
                            GuidanceManager.Instance.DeleteResponseSubHeading(subHeading.id);
                            break;
                    }

                    Point treeScrollPos = GetTreeViewScrollPos(treeViewMain);

                    LoadTreeNodes(true);
                                       
                    contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                    List<ContentItemRecord> List = GuidanceManager.Instance.GetResponseItems();
                    
                    contentItemRecordBindingSource.Position = List.FindIndex(0, x => x.id == positionId);

                    SetTreeViewScrollPos(treeViewMain, treeScrollPos);
                }
            }

        }

        /// <summary>
        /// Runs the question dialog for the selected content item and applies add, duplicate, edit
        /// or delete through GuidanceManager. It then rebuilds the tree and puts the binding source
        /// on the new, edited or neighbouring item.
        /// </summary>
        private void EditResponseQuestion(EditAction action)
        {

            // Indexed by (int)action, like the other label arrays.
            string[] ActionLabels = { "Add Question Above", "Add Question Below", "Duplicate Question", "Edit Question", "Delete Question" }; ;
            if (treeViewMain.SelectedNode != null)
            {
                // Only nodes tagged exactly with ContentItemRecord are edited.
                if (treeViewMain.SelectedNode.Tag == null || treeViewMain.SelectedNode.Tag.GetType() != typeof(ContentItemRecord)) return;

                ContentItemRecord record = treeViewMain.SelectedNode.Tag as ContentItemRecord;

                EditGuidanceContentForm form = new EditGuidanceContentForm();
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = ActionLabels[(int)action];

                TreeNode parentNode = treeViewMain.SelectedNode.Parent;               

                if (parentNode != null && parentNode.Tag != null && parentNode.Tag.GetType() == typeof(SubHeadingXML))
                {
                    SubHeadingXML subHeading = parentNode.Tag as SubHeadingXML;
                    form.LabelHeading = subHeading.label;
                }

                switch (action)
                {
                    case EditAction.AddAbove:
                        form.LabelQuestion = "Add Above Question " + record.itemNumberLabel;
                        break;
                    case EditAction.AddBelow:
                        form.LabelQuestion = "Add Below Question " + record.itemNumberLabel;
                        break;
                    // Duplicate and Delete share the read-only setup, and the question caption is
                    // then replaced for Delete.
                    case EditAction.Duplicate:
                    case EditAction.Delete:
                        form.LabelQuestion = "Duplicate Question " + record.itemNumberLabel;
                        if (action == EditAction.Delete)
                        {
                            form.LabelQuestion = "Delete Question " + record.itemNumberLabel;
                        }
                        form.TextBoxQuestionText = record.measureStatement;
                        form.TextBoxDescriptionText = record.whyStatement;
                        form.TextBoxSamplePlanContentText = record.sampleContent;
                        form.TextBoxQuestionReadOnly = true;
                        form.TextBoxDescriptionReadOnly = true;
                        form.TextBoxSamplePlanContentReadOnly = true;
                        break;
                    default:
                        form.LabelQuestion = "Edit Question " + record.itemNumberLabel;
                        form.TextBoxQuestionText = record.measureStatement;
                        form.TextBoxDescriptionText = record.whyStatement;
                        form.TextBoxSamplePlanContentText = record.sampleContent;
                        break;
                }
                DialogResult result = form.ShowDialog(this);

                if (result == DialogResult.Cancel) return;

                string origText = form.TextBoxQuestionText;
                string descriptionText = form.TextBoxDescriptionText;
                string samplePlanContent = form.TextBoxSamplePlanContentText;
                string positionId = record.id;

                // item stays null for Edit and Delete; only the create calls set it.
                ContentItemXML item = null;
                switch (action)
                {
                    case EditAction.AddAbove:
                        // The new item takes the selected item's number label and is placed before
                        // it (true). positionId moves to the new item.
                        item = GuidanceManager.Instance.CreateResponseContentItem(record.itemNumberLabel, origText, descriptionText, samplePlanContent, record.id, true);
                        positionId = item.id;
                        break;
                    case EditAction.AddBelow:
                    // Duplicate is created like Add Below, after the selected item, from the
                    // form's read-only values.
                    case EditAction.Duplicate:
                        item = GuidanceManager.Instance.CreateResponseContentItem(record.itemNumberLabel, origText, descriptionText, samplePlanContent, record.id, false);
                        positionId = item.id;
                        break;
                    case EditAction.Edit:
                        GuidanceManager.Instance.UpdateResponseContentItem(positionId, origText, descriptionText, samplePlanContent);
                        record.measureStatement = origText;
                        record.whyStatement = descriptionText;
                        
                        record.sampleContent = samplePlanContent;

                        // The node text is the formatted number prefix followed by the new
                        // question text.
                        treeViewMain.SelectedNode.Text = record.itemNumberFormattedLabel + origText;
                        break;
                    case EditAction.Delete:
                        TreeNode NodeToDelete = null ;
                        // After the delete, the position goes to the first content item under the
                        // same parent.
                        if (parentNode.FirstNode != null)
                        {
                            NodeToDelete = parentNode.FirstNode;
                            ContentItemRecord Record = NodeToDelete.Tag as ContentItemRecord;
                            if (Record != null)
                                positionId = Record.id;
                        }                     
                        else
                        {
                            NodeToDelete = parentNode;
                            SubHeadingXML SubHeading = NodeToDelete.Tag as SubHeadingXML;                            
                            if (SubHeading.items[0] != null)
                                positionId = SubHeading.items[0].id;
                        }
                        GuidanceManager.Instance.DeleteResponseContentItem(record.id);
                        break;
                }

                // The scroll is captured after the store change and before the rebuild, the same
                // order as the other edit paths.
                Point treeScrollPos = GetTreeViewScrollPos(treeViewMain);

                LoadTreeNodes(true);
                
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                List<ContentItemRecord> List = GuidanceManager.Instance.GetResponseItems();
                
                contentItemRecordBindingSource.Position = List.FindIndex(0, x => x.id == positionId);

                SetTreeViewScrollPos(treeViewMain, treeScrollPos);
            }
        }

        private void editSubHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditResponseSubHeader(EditAction.Edit);
        }

        /// <summary>
        /// Every branch enables the sample-content button, so the outcome is the same for any flag
        /// values.
        /// </summary>
        private void EnableSections(bool ignoreFlag, bool doingNowFlag, bool gapFlag)
        {
            if (doingNowFlag)
            {
                buttonApplySampleContent.Enabled = true;
            }
            else if (gapFlag)
            {
                buttonApplySampleContent.Enabled = true;
            }            
            else
            {
                buttonApplySampleContent.Enabled = true;
            }
        }

        /// <summary>
        /// Sets which detail controls show for an item label. Later blocks override earlier ones:
        /// the label list that sets the Yes/No boxes always follows the checkBoxYes block, and the
        /// 1a/2b and 2b/6c blocks can hide the comment box after the chain showed it. Labels with
        /// no branch get blank option captions and the Yes/No captions.
        /// </summary>
        private void VisibleSections(bool checkBoxYesFlag, string itemNumberLabel)
        {

            dataGridViewSupplier.Visible = false;
            textBoxComments.Visible = true;
            labelComments.Visible = true;


            if (checkBoxYesFlag)
            {
                checkBoxIgnore.Visible = true;                
                checkBoxCurrentlyDoing.Visible = true;
            }

            // Supplier entry appears only for 2a and 6b.
            if (itemNumberLabel == "2a" || itemNumberLabel == "6b")
            {
                labelSupplierName.Visible = true;
                textBoxSupplierName.Visible = true;
                buttonAddSupplier.Visible = true;
                
            }
            else
            {
                labelSupplierName.Visible = false;
                textBoxSupplierName.Visible = false;
                buttonAddSupplier.Visible = false;
            }

            // 3b has an empty branch, so the option boxes keep the state left by the previously
            // shown item.
            if (itemNumberLabel == "3b")
            {
            }
            else if (itemNumberLabel == "3c")
            {
                // 3c and 3i show two option boxes with their own captions; 3h shows only the
                // first.
                checkBox1.Text = "supplier";
                checkBox2.Text = "supplier's supplier";
                checkBox1.Visible = true;
                checkBox2.Visible = true;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabel == "3d")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabel == "3e")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabel == "3g")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "3h")
            {
                checkBox1.Text = "Supplier qualifies for modified requirements";
                checkBox1.Visible = true;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "3l")
            {
                groupBox3a.Visible = false;
                textBoxComments.Visible = true;
                labelComments.Visible = true;
            }
            else if (itemNumberLabel == "3i")
            {
                checkBox1.Text = "Onsite audit";
                checkBox2.Text = "Other verification activity";
                checkBox1.Visible = true;
                checkBox2.Visible = true;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabel == "3m")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "3j")
            {
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "3k")
            {
                checkBox1.Text = "Supplier";
                checkBox2.Text = "Myself";
                checkBox3.Text = "Other";
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "6a")
            {
                checkBoxIgnore.Text = "Yes";
                checkBoxCurrentlyDoing.Text = "No";
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabel == "5a")
            {
                // 5a shows the records grid in place of the comment box.
                dataGridViewSupplier.Visible = true;
                textBoxComments.Visible = false;
                labelComments.Visible = false;
                groupBox3a.Visible = false;
            }
            else
            {
                checkBox1.Text = "";
                checkBox2.Text = "";
                checkBox3.Text = "";
                checkBox4.Text = "";
                checkBox5.Text = "";
                checkBox6.Text = "";
                groupBox3a.Visible = false;
                dataGridViewSupplier.Visible = false;
                textBoxComments.Visible = true;
                labelComments.Visible = true;
                checkBoxIgnore.Text = "Yes";
                checkBoxCurrentlyDoing.Text = "No";
            }

            // Only these labels show the Yes/No pair, whatever checkBoxYes decided above.
            if (itemNumberLabel == "1a" || itemNumberLabel == "1b" || itemNumberLabel == "1c" || itemNumberLabel == "2c" || itemNumberLabel == "3f" || itemNumberLabel == "6a")
            {
                checkBoxIgnore.Visible = true;
                checkBoxCurrentlyDoing.Visible = true;
            }
            else
            {
                checkBoxIgnore.Visible = false;
                checkBoxCurrentlyDoing.Visible = false;
            }

            if (itemNumberLabel == "1a" || itemNumberLabel == "2b")
            {
                labelComments.Visible = false;
                textBoxComments.Visible = false;
            }

            if (itemNumberLabel == "2b" || itemNumberLabel == "6c")
            {
                buttonAddIngredient.Visible = true;
                textBoxIngredientName.Visible = true;
                textBoxComments.Visible = false;
                labelComments.Visible = false;
            }
            else
            {
                buttonAddIngredient.Visible = false;
                textBoxIngredientName.Visible = false;
            }
        }

        /// <summary>
        /// Decides completion from the on-screen controls, not from a stored record. Any of the
        /// eight answer boxes, or a non-empty comment, counts. For a section 5 item with grid rows,
        /// any checklist row with cb1 set also counts; the grid can only turn the result true,
        /// never false.
        /// </summary>
        private bool IsComplete()
        {
            bool result = false;

            if (checkBoxIgnore.Checked || checkBoxCurrentlyDoing.Checked || checkBox1.Checked || checkBox2.Checked || checkBox3.Checked || checkBox4.Checked || checkBox5.Checked || checkBox6.Checked || textBoxComments.Text != "")
                result = true;


            ContentItemRecord currentRecord = contentItemRecordBindingSource.Current as ContentItemRecord;

            if (dataGridViewSupplier.RowCount > 0 && currentRecord != null && currentRecord.itemNumberLabel.Substring(0, 1) == "5")
            {
                bool check1 = false;
                List<CheckListXML> checkCollection = new List<CheckListXML>();

                // The binding source's items are copied to a list and then scanned with a running
                // OR, so one row with cb1 set is enough.
                foreach (CheckListXML check in checkListXMLBindingSource.List)
                {
                    checkCollection.Add(check);
                }

                foreach (CheckListXML n in checkCollection)
                {
                    check1 = check1 || n.cb1;
                }

                if (check1)
                    result = true;

            }



            return result;

        }

        /// <summary>
        /// Judges a stored record rather than the controls. LoadTreeNodes calls it in tree order,
        /// which matters because a 2c result reaches the next section 5 item through resultIsComp.
        /// </summary>
        private bool IsComplete(ContentItemRecord record)
        {
            bool result = false;
            if (record.ignore || record.doingNow || record.checkBox1 || record.checkBox2 || record.checkBox3 || record.checkBox4 || record.checkBox5 || record.checkBox6 ||
                (record.comment != null && record.comment != ""))
                result = true;

            

            // A complete 2c checklist only sets the flag; the 2c item's own result still comes
            // from its fields.
            if (record.itemNumberLabel.Substring(0,2) == "2c")
            {
                if (GuidanceManager.Instance.GetCompleteCheckList(record))
                {
                    resultIsComp = true;
                }
            }

            // The first section 5 item reached uses the flag and resets it. For example, a 2c with
            // a complete checklist followed by 5a marks 5a Check even with no comment, and a later
            // section 5 item is judged on its own fields.
            if (record.itemNumberLabel.Substring(0,1) == "5")
            {
                if (resultIsComp)
                {
                    resultIsComp = false;
                    result = true;
                }
            }
            return result;

        }

        private void labelSampleContent_Click(object sender, EventArgs e)
        {
            // Gives the label focus so the ContainsFocus test in its PreviewKeyDown handler passes
            // on Ctrl+C.
            labelSampleContent.Focus();
            
        }

    
        private void labelSampleContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Copies the whole label text on Ctrl+C, but only while the label holds focus.
            if (labelSampleContent.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelSampleContent.Text);
        }

        private void labelWhyStatement_Click(object sender, EventArgs e)
        {
            // Focuses the label for the Ctrl+C copy handled below.
            labelWhyStatement.Focus();
            
        }

        private void labelWhyStatement_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+C copies this label's full text while it holds focus.
            if (labelWhyStatement.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelWhyStatement.Text);
        }
        private void labelExplanation_Click(object sender, EventArgs e)
        {
            // Focuses the label for the Ctrl+C copy handled below.
            labelExplanation.Focus();
            
        }

        private void labelExplanation_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+C copies this label's full text while it holds focus.
            if (labelExplanation.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelExplanation.Text);

        }

        
        private void labelQuest_Click(object sender, EventArgs e)
        {
            // Focuses the label for the Ctrl+C copy handled below.
            labelQuest.Focus();
            
        }

        private void labelQuest_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+C copies this label's full text while it holds focus.
            if (labelQuest.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelQuest.Text);
        }

        private void labelMeasureStatement_Click(object sender, EventArgs e)
        {
            // Focuses the label for the Ctrl+C copy handled below.
            labelMeasureStatement.Focus();
            
        }

        private void labelMeasureStatement_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+C copies this label's full text while it holds focus.
            if (labelMeasureStatement.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelMeasureStatement.Text);
        }

        /// <summary>
        /// Builds the tree from GuidanceManager's response headings, sub-headings and content
        /// records. Node names are set to ids so that Nodes.Find can locate nodes in the marking
        /// and selection helpers. It ends with the icons refreshed and the first top-level node
        /// selected.
        /// </summary>
        public void LoadTreeNodes(bool refresh = false)
        {
            // Without refresh, an existing tree is kept as it is.
            if (!refresh && treeViewMain.Nodes != null && treeViewMain.Nodes.Count > 0)
                return;
            
            if (refresh && treeViewMain.Nodes != null)
            {
                treeViewMain.Nodes.Clear();
            }

            
            List<TreeNode> headNodes = new List<TreeNode>();

            TreeNode selectedTreeNode = null;

            // Completion icons are computed during the build with IsComplete(record), in heading,
            // sub-heading and record order.
            List<ContentItemRecord> contentItemRecordList = GuidanceManager.Instance.GetResponseItems();
            // Mono's binding source keeps its old position into the new list: it starts again at 0.
            contentItemRecordBindingSource.Position = 0;
            contentItemRecordBindingSource.DataSource = contentItemRecordList;
            foreach (HeadingXML heading in GuidanceManager.Instance.Response.items)
            {
                TreeNode parentNode = new TreeNode(heading.label);
                
                // A heading node shows the name before @@@, while its Tag keeps the full label.
                if (heading.label.Contains("@@@"))
                              {
                    parentNode = new TreeNode(heading.label.Substring(0,heading.label.IndexOf("@@@")));
                }
                parentNode.Name = heading.id;
                parentNode.Tag = heading;
                parentNode.ImageKey = "Folder";

                headNodes.Add(parentNode);

                foreach (SubHeadingXML subheading in heading.items)
                {
                    string ItemIndex = subheading.label;
                    // A sub-heading whose first question has an index is shown as that index, a
                    // dot and the label, for example "2. Add Ingredient". Otherwise the label is
                    // shown alone.
                    if (subheading.items != null && subheading.items.Count > 0)
                    {
                        QuestionXML selectQuestion = subheading.items[0] as QuestionXML;
                        if (selectQuestion != null && selectQuestion.index != "")
                            ItemIndex = selectQuestion.index + ". " + subheading.label;
                        else if (selectQuestion != null)
                            ItemIndex = subheading.label;
                    }

                    TreeNode subNode = new TreeNode(ItemIndex);                   
                    subNode.Name = subheading.id;
                    subNode.Tag = subheading;
                    subNode.ImageKey = "Folder";
                    // Add Ingredient sub-headings get no node of their own; their items are
                    // attached straight to the heading in the else branch below.
                    if (subheading.label != "Add Ingredient")
                        parentNode.Nodes.Add(subNode);
                   
                    // Records are matched to the sub-heading by subHeadingID, in the order of the
                    // response list.
                    foreach (ContentItemRecord record in contentItemRecordList.Where(x => x.subHeadingID == subheading.id))
                    {

                        TreeNode contentNode = new TreeNode(record.measureFormattedStatement);
                        contentNode.Name = record.id;
                        contentNode.Tag = record;
                        bool isCompleted = IsComplete(record);

                        contentNode.ImageKey = isCompleted ? "Check" : "Empty"; 
                        if (subheading.label != "Add Ingredient")
                            subNode.Nodes.Add(contentNode);
                        else
                            parentNode.Nodes.Add(contentNode);

                        #region sort out selected node

                        // The first content item becomes the candidate selection. The tree is
                        // empty at this point, either cleared above or never filled.
                        if (selectedTreeNode == null && treeViewMain.Nodes.Count == 0)
                            selectedTreeNode = contentNode;
                        // A 3a item replaces a 1a candidate, and a 3b item replaces a 2a
                        // candidate.
                        if (contentNode.Text.Substring(0, 2) == "3a" && selectedTreeNode.Text.Substring(0, 2) == "1a")
                            selectedTreeNode = contentNode;
                        if (contentNode.Text.Substring(0, 2) == "3b" && selectedTreeNode.Text.Substring(0, 2) == "2a")
                            selectedTreeNode = contentNode;
                        #endregion
                    }
                }
            }

            treeViewMain.BeginUpdate();
            // Mono keeps the selected node through Clear; the selection is dropped with the nodes.
            treeViewMain.SelectedNode = null;
            treeViewMain.Nodes.Clear();

            // All headings hang under one root with empty text, which is why callers address
            // sections as Nodes[0].Nodes[i].
            TreeNode newRootNode = new TreeNode("");
            newRootNode.ImageKey = "All";
            treeViewMain.Nodes.Add(newRootNode);

            newRootNode.Nodes.AddRange(headNodes.ToArray());
            newRootNode.ExpandAll();

            newRootNode.EnsureVisible();

            // Every section except the first is collapsed, and inside section 1 every child except
            // the first. The tree must have at least two sections for Nodes[1] to exist.
            for (int counter = 1; counter <= treeViewMain.Nodes[0].Nodes.Count - 1; counter++)
            {
                treeViewMain.Nodes[0].Nodes[counter].Collapse();
            }

            for (int counter = 1; counter <= treeViewMain.Nodes[0].Nodes[1].Nodes.Count - 1; counter++)
            {
                treeViewMain.Nodes[0].Nodes[1].Nodes[counter].Collapse();
            }

            if (treeViewMain.SelectedNode != null)
            {
                treeViewMain.SelectedNode = (selectedTreeNode == null) ?
                    newRootNode.PrevVisibleNode.PrevNode : treeViewMain.SelectedNode.PrevVisibleNode.PrevNode;
            }

            // The sample button is set from the candidate record. That record is not selected
            // itself, since the last line selects the first top-level node.
            if (selectedTreeNode != null && selectedTreeNode.Tag != null && selectedTreeNode.Tag.GetType() == typeof(ContentItemRecord))
            {
                ContentItemRecord record = selectedTreeNode.Tag as ContentItemRecord;
                EnableSections(record.ignore, record.doingNow, record.gap);
            }


            Cursor.Current = Cursors.Default;
            treeViewMain.EndUpdate();

            // The icons are refreshed after EndUpdate; both helpers find nodes by name in the
            // finished tree.
            MarkSubHeadingsInTreeComplete();

            MarkCurrentItemInTreeAsComplete();

            treeViewMain.SelectedNode = treeViewMain.Nodes[0].FirstNode;

        }

        /// <summary>
        /// Sets the icon of each node named with the current record's id from IsComplete(), that
        /// is, from the controls on screen rather than from the record.
        /// </summary>
        private void MarkCurrentItemInTreeAsComplete()
        {
            ContentItemRecord itemRecord = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (itemRecord != null)
            {
                // Searches every level of the tree for nodes whose Name is the record id.
                TreeNode[] nodes = treeViewMain.Nodes.Find(itemRecord.id, true);
                if (nodes != null)
                {
                    treeViewMain.BeginUpdate();
                    foreach (TreeNode n in nodes)
                    {
                        
                    if (IsComplete())
                               n.ImageKey = "Check";
                        else n.ImageKey = "Empty";
                    }
                    treeViewMain.EndUpdate();
                }
            }
        }

        private void MarkSubHeadingsInTreeComplete()
        {
            // For each sub-heading id, the matching node shows Check when Completed reports true
            // and Folder otherwise.
            List<SubHeadingRecord> allSubHeadings = GuidanceManager.Instance.GetSubHeadings();
            foreach (SubHeadingRecord subHeading in allSubHeadings)
            {
                TreeNode[] nodes = treeViewMain.Nodes.Find(subHeading.id, true);
                if (nodes != null)
                {
                    treeViewMain.BeginUpdate();
                    foreach (TreeNode n in nodes)
                    {
                        
                            if (GuidanceManager.Instance.Completed(subHeading.id))
                                n.ImageKey = "Check";
                            else n.ImageKey = "Folder";
                        
                    }
                    treeViewMain.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the content children of the section that holds guidance question 11. That
        /// section's node is found by the question's parentID, which is used as a node name.
        /// </summary>
        private void ResetVulnerabilitiesSection()
        {
            GuidanceQuestionXML question = GuidanceManager.Instance.FindGuidanceQuestionByIndex("11");
            if (question != null)
            {
                TreeNode[] parentSectionNodeCollection = treeViewMain.Nodes.Find(question.parentID, true);
                if (parentSectionNodeCollection != null && parentSectionNodeCollection.Length > 0)
                {
                    treeViewMain.BeginUpdate();
                    parentSectionNodeCollection[0].Nodes.Clear();
                    TreeNode parentSectionNode = parentSectionNodeCollection[0];

                    List<ContentItemRecord> contentItemRecordList = GuidanceManager.Instance.GetResponseItems();
                    // The records chosen are those whose subHeadingID equals the section node's
                    // Name, which LoadTreeNodes set to the id.
                    foreach (ContentItemRecord record in contentItemRecordList.Where(x => x.subHeadingID == parentSectionNode.Name))
                    {
                        TreeNode contentNode = new TreeNode(record.measureFormattedStatement);
                        contentNode.Name = record.id;
                        contentNode.Tag = record;
                        // IsComplete(record) also reads and resets resultIsComp, so this rebuild
                        // takes part in the same 2c-to-section-5 hand-over.
                        bool isCompleted = IsComplete(record);

                        contentNode.ImageKey = isCompleted ? "Check" : "Empty"; 
                        parentSectionNode.Nodes.Add(contentNode);
                    }
                    treeViewMain.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Prepares the detail pane for a node's Tag: icons first, then a layout for a heading, a
        /// sub-heading or a content item. For content items it also moves the binding source to the
        /// record and, for section 9 items, carries answers between records in the same 22-record
        /// block. treeViewMain_AfterSelect calls this before applying its own per-label settings,
        /// which override many of these.
        /// </summary>
        private void TreeNodeSelected(object item)
        {
                // Marking happens before the binding source moves, so it applies to the record
                // still current, the one being left.
                MarkCurrentItemInTreeAsComplete();
                MarkSubHeadingsInTreeComplete();
           
            textBoxComments.Visible = true;
            labelExplanation.Visible = true;
            tableLayoutPanel1.Visible = true;      
            
            // In an unfocused tree the item will be null
            if (item == null)
            {
                // focus the dialog on the first item                
                List<ContentItemRecord> foo = contentItemRecordBindingSource.DataSource as List<ContentItemRecord>;
                if (foo != null)
                {
                    contentItemRecordBindingSource.Position = 0;
                }                                
            }
            else
            {
                if (item.GetType() == typeof(HeadingXML))
                {
                    HeadingXML heading = item as HeadingXML;

                    // Heading pane: the question table and every answer control are hidden and the
                    // note label is shown. Adding a sub-heading stays disabled here;
                    // treeViewMain_AfterSelect may enable it afterwards.
                    addSubHeaderToolStripMenuItem.Enabled = false;
                    tableLayoutPanel1.Visible = false;
                    labelHeading.Visible = false;
                    labelNote.Visible = true;
                    labelComments.Visible = false;
                    checkBoxIgnore.Visible = false;
                    checkBoxCurrentlyDoing.Visible = false;
                    checkBox1.Visible = false;
                    checkBox2.Visible = false;
                    checkBox3.Visible = false;
                    checkBox4.Visible = false;
                    checkBox5.Visible = false;
                    checkBox6.Visible = false;
                    labelSupplierName.Visible = false;
                    textBoxSupplierName.Visible = false;
                    buttonAddSupplier.Visible = false;
                    buttonAddIngredient.Visible = false;
                    textBoxIngredientName.Visible = false;
                    groupBox3a.Visible = false;
                    labelWhyStatement.Visible = false;
                    dataGridViewSupplier.Visible = false;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    label5.Visible = true;
                    checkBoxExportComments.Visible = false;
                    // For a name@@@tip heading, the note shows "name: tip" and the comment
                    // controls stay hidden.
                    if (heading.label.Contains("@@@"))
                    {
                        string tip;
                        tip = heading.label.Substring(heading.label.IndexOf("@@@") + 3);
                        labelHeading.Visible = false;
                        labelComments.Visible = false;
                        textBoxComments.Visible = false;

                        labelExplanation.Visible = false;
                        tableLayoutPanel1.Visible = false;
                        checkBoxExportComments.Visible = false;

                        labelComments.Text = "Comments: " + tip;
                        labelNote.Text = heading.label.Substring(0, heading.label.IndexOf("@@@")) + ": " + tip;
                        label5.Text = ""; 
                    }
                    
                }
                else if (item.GetType() == typeof(SubHeadingXML))
                {
                    SubHeadingXML subHeading = item as SubHeadingXML;

                    // Adding a question stays disabled here; treeViewMain_AfterSelect enables it
                    // afterwards when the first child has no items.
                    addQuestionToolStripMenuItem.Enabled = false;
                    tableLayoutPanel1.Visible = false;
                    labelHeading.Visible = false;
                    labelNote.Visible = true;
                    labelComments.Visible = false;
                    textBoxComments.Visible = false;
                    checkBoxIgnore.Visible = false;
                    checkBoxCurrentlyDoing.Visible = false;
                    checkBox1.Visible = false;
                    checkBox2.Visible = false;
                    checkBox3.Visible = false;
                    checkBox4.Visible = false;
                    checkBox5.Visible = false;
                    checkBox6.Visible = false;
                    labelSupplierName.Visible = false;
                    textBoxSupplierName.Visible = false;
                    buttonAddSupplier.Visible = false;
                    buttonAddIngredient.Visible = false;

                    labelWhyStatement.Visible = false;
                    textBoxIngredientName.Visible = false;
                    groupBox3a.Visible = false;
                    dataGridViewSupplier.Visible = false;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    label5.Visible = false;
                    checkBoxExportComments.Visible = false;
                    labelComments.Text="Comments:";
                    // For a sub-heading label with @@@, the note shows only the part before the
                    // separator.
                    if (subHeading.label.Contains("@@@"))
                    {
                        string tip;
                        tip = subHeading.label.Substring(subHeading.label.IndexOf("@@@") + 3);
                        labelHeading.Visible = false;
                        labelComments.Visible = false;
                        textBoxComments.Visible = false;

                        labelExplanation.Visible = false;
                        tableLayoutPanel1.Visible = false;
                        checkBoxExportComments.Visible = false;

                        labelComments.Text = "Comments: " + tip;
                        labelNote.Text = subHeading.label.Substring(0, subHeading.label.IndexOf("@@@"));                        
                    }
                    
                }
                else
                {
                    // The content branch sets EnableSections and VisibleSections from the record,
                    // then shows the comment controls and enables the answer boxes before the
                    // per-record rules run.
                    ContentItemRecord record = item as ContentItemRecord;
                    List<ContentItemRecord> recordList = contentItemRecordBindingSource.DataSource as List<ContentItemRecord>;
                    EnableSections(record.ignore, record.doingNow, record.gap);
                    VisibleSections(record.checkBoxYes, record.itemNumberLabel);
                    dataGridViewSupplier.Visible = false;
                    textBoxComments.Visible = true;
                    labelComments.Visible = true;
                    labelWhyStatement.Visible = true;
                    labelNote.Visible = false;
                    checkBoxExportComments.Visible = false;
                    // Read-only and disabled states left by the previous item are reset here; the
                    // rules in treeViewMain_AfterSelect set them again.
                    textBoxComments.ReadOnly = false;
                    checkBoxIgnore.Enabled = true;
                    checkBoxCurrentlyDoing.Enabled = true;
                    checkBox1.Enabled = true;
                    checkBox2.Enabled = true;
                    checkBox3.Enabled = true;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    label5.Visible = false;
                    textBoxSupplierName.Enabled = true;
                    buttonAddSupplier.Enabled = true;
                    textBoxComments.Enabled = true;
                    
                    if (recordList != null && record != null)
                    {
                        // Position follows the record with the same id. If none matches, FindIndex
                        // returns -1 and that index is then used to read the list.
                        contentItemRecordBindingSource.Position = recordList.FindIndex(
                            0, (i) => i.id == record.id);

                        // The & operator evaluates both sides, so the list is read at Position
                        // even when Position is 0. For 6b, if the record second from the end has
                        // doingNow set, supplier entry and the comment box are disabled.
                        if ((contentItemRecordBindingSource.Position != 0) & recordList[contentItemRecordBindingSource.Position].measureFormattedStatement.Substring(0, 2) == "6b")
                        {
                            if (recordList[contentItemRecordBindingSource.Count - 2].doingNow == true)
                            {
                                textBoxSupplierName.Enabled = false;
                                buttonAddSupplier.Enabled = false;
                                textBoxComments.Enabled = false;
                            }
                        }

                        // Section 9 items are grouped in blocks of n = 22 records after a 4-record
                        // offset, and m is the block number. Example: Position 30 gives m = (30 -
                        // 4) / 22 = 1, so the controlling records are 36, 37, 39 and 40 and the
                        // dependents are 37 to 45.
                        if ((contentItemRecordBindingSource.Position != 0) & recordList[contentItemRecordBindingSource.Position].measureFormattedStatement.Substring(0, 1) == "9")
                        {
                            int n = 22;
                            int m = (contentItemRecordBindingSource.Position - 4) / n;

                            // Each dependent takes checkBoxIgnore from the first controller that
                            // applies: record 14's ignore; record 15's ignore for 16 onward;
                            // record 17's doingNow for 18 onward; then record 18's checkBox2 for
                            // 19 and its checkBox1 for 20. A set controller clears the dependent's
                            // answers, options and comment, except that for 19 and 20 only the
                            // comment is cleared.
                            for (int i = 15; i <= 23; i++)
                            {
                                recordList[i + n * m].checkBoxIgnore = recordList[14 + n * m].ignore;
                                if (recordList[14 + n * m].ignore == true)
                                {
                                    recordList[i + n * m].doingNow = false;
                                    recordList[i + n * m].ignore = false;
                                    recordList[i + n * m].comment = "";
                                    recordList[i + n * m].checkBox1 = false;
                                    recordList[i + n * m].checkBox2 = false;
                                    recordList[i + n * m].checkBox3 = false;
                                }
                                else
                                {
                                    if (i > 15)
                                    {
                                        recordList[i + n * m].checkBoxIgnore = recordList[15 + n * m].ignore;
                                        if (recordList[15 + n * m].ignore == true)
                                        {
                                            recordList[i + n * m].doingNow = false;
                                            recordList[i + n * m].ignore = false;
                                            recordList[i + n * m].comment = "";
                                            recordList[i + n * m].checkBox1 = false;
                                            recordList[i + n * m].checkBox2 = false;
                                            recordList[i + n * m].checkBox3 = false;
                                        }
                                        else
                                        {
                                            if (i > 17)
                                            {
                                                recordList[i + n * m].checkBoxIgnore = recordList[17 + n * m].doingNow;
                                                if (recordList[17 + n * m].doingNow == true)
                                                {
                                                    recordList[i + n * m].doingNow = false;
                                                    recordList[i + n * m].ignore = false;
                                                    recordList[i + n * m].comment = "";
                                                    recordList[i + n * m].checkBox1 = false;
                                                    recordList[i + n * m].checkBox2 = false;
                                                    recordList[i + n * m].checkBox3 = false;
                                                }
                                                else
                                                {
                                                    if (i == 19)
                                                    {
                                                        recordList[i + n * m].checkBoxIgnore = recordList[18 + n * m].checkBox2;
                                                        if (recordList[18 + n * m].checkBox2 == true) recordList[i + n * m].comment = "";
                                                    }
                                                    if (i == 20)
                                                    {
                                                        recordList[i + n * m].checkBoxIgnore = recordList[18 + n * m].checkBox1;
                                                        if (recordList[18 + n * m].checkBox1 == true) recordList[i + n * m].comment = "";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Once the cascade is done, the caption is reset and the sections are
                        // applied again for the record.
                        labelComments.Text = "Comments:";
                        EnableSections(record.ignore, record.doingNow, record.gap);
                        VisibleSections(record.checkBoxYes, record.itemNumberLabel);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on each selection: TreeNodeSelected first, then per-node settings here that
        /// override it. Setting SelectedNode inside this handler raises it again for the new node,
        /// which is how the 2c and 5a redirects below show their target item.
        /// </summary>
        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNodeSelected(e.Node.Tag);
            // The context menu and the transient inputs are reset, so each node type can set its
            // own.
            treeViewMain.ContextMenuStrip = null;
            treeViewMain.AllowDrop = true;
            textBoxIngredientName.Text = "";
            textBoxSupplierName.Text = "";
            richTextBox1.Visible = false;
            label5.Visible = true;
            TreeNode currentNode = treeViewMain.SelectedNode;
            if (currentNode == null || currentNode.Tag == null)
                return;

            // AutoScroll is off while controls are shown and hidden, and is turned back on at the
            // end.
            tableLayoutPanelSectionDescription.AutoScroll = false;

            object item = currentNode.Tag;
            if (item.GetType() == typeof(HeadingXML))                          
                {
                    
                    HeadingXML heading = item as HeadingXML;
                    HintDialog hd = new HintDialog();
                    hd.StartPosition = FormStartPosition.CenterParent;
                    hd.checkBoxHide.Visible = false;                   
                    label5.Visible = true;                    
                // Headings with index 1, 2 or 6 get no context menu, so they cannot be edited or
                // deleted from the tree.
                if (heading.index != "1" && heading.index != "2" && heading.index != "6")
                    treeViewMain.ContextMenuStrip = contextMenuStripHeading;
                
                if (heading.label=="Supply-Chain Preventive Controls")
                { labelNote.Text = "Supply-Chain Preventive Controls";
                label5.Text = "";
                }
                   
                if (heading.label == "Using approved suppliers")
                {
                    labelNote.Text = "Using Approved Suppliers";
                    label5.Visible = false;
                    richTextBox1.Visible = true;
                    // The rich text is set first so the control produces its own RTF, and more
                    // text is then appended inside it.
                    richTextBox1.Rtf = @"{\rtf1\ansi Only the receiving facility can approve suppliers (21 CFR 117.415). The receiving facility must document that approval before receiving raw materials or other ingredients from those suppliers. For each of the approved suppliers, you must determine the appropriate supplier verification activities, including frequency of conducting supplier verification activities.}";
                    // Copies the RTF up to, but not including, its last closing brace, so the
                    // lines appended next land inside the document group.
                    var rightSide = new StringBuilder(richTextBox1.Rtf, 0, richTextBox1.Rtf.LastIndexOf('}'), richTextBox1.Rtf.Length);
                    rightSide.AppendLine(@"\line");
                    rightSide.Append(@"\b Using unapproved suppliers \b0");
                    rightSide.AppendLine(@"\line");
                    rightSide.AppendLine(@"\line");
                    rightSide.Append(@"You may use raw materials or other ingredients from unapproved suppliers on a temporary basis, provided that such raw materials or ingredients have been subject to adequate verification activities before acceptance and use (21 CFR 117.420(a)(2)).");
                    richTextBox1.Rtf = rightSide.ToString();
                }
                    
                if (heading.label == "Unapproved Suppliers")
                { labelNote.Text = "Unapproved Suppliers";
                label5.Text = "";}

                    // Supplier headings carry name@@@comment; the note shows both parts and the
                    // comment label is hidden.
                    if (heading.label.Contains("@@@"))
                    {
                        labelComments.Visible = false;
                        string tip;
                        tip = heading.label.Substring(heading.label.IndexOf("@@@") + 3);
                        labelNote.Text = heading.label.Substring(0, heading.label.IndexOf("@@@")) + ": " + tip;
                        label5.Text = "";                     
                    }

                    addSubHeaderToolStripMenuItem.Enabled = false;
                    tableLayoutPanel1.Visible = false;
                    labelHeading.Visible = false;
                    labelNote.Visible = true;
                    textBoxComments.Visible = false;
                    checkBoxIgnore.Visible = false;
                    checkBoxCurrentlyDoing.Visible = false;
                    checkBox1.Visible = false;
                    checkBox2.Visible = false;
                    checkBox3.Visible = false;
                    checkBox4.Visible = false;
                    checkBox5.Visible = false;
                    checkBox6.Visible = false;
                    labelSupplierName.Visible = false;
                    textBoxSupplierName.Visible = false;
                    buttonAddSupplier.Visible = false;
                    buttonAddIngredient.Visible = false;
                    textBoxIngredientName.Visible = false;
                    groupBox3a.Visible = false;
                    labelWhyStatement.Visible = false;
                    dataGridViewSupplier.Visible = false;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    checkBoxExportComments.Visible = false;
                    // A heading with no sub-headings can get one from the menu.
                    if (heading.items != null && heading.items.Count == 0)
                    {
                        addSubHeaderToolStripMenuItem.Enabled = true;
                    }
                }
                else if (item.GetType() == typeof(SubHeadingXML))
                {
                    label5.Visible = false;
                    SubHeadingXML subHeading = item as SubHeadingXML;
                    // Only sub-headings with an empty index get the sub-heading context menu, such
                    // as the ingredient sub-headings that buttonAddIngredient_Click creates.
                    if (subHeading.index == "")
                        treeViewMain.ContextMenuStrip = contextMenuStripSubHeading;
                    
                    // The note defaults to the label; the checks below change the wording of known
                    // labels and add guidance text for some.
                    labelNote.Text = subHeading.label;
                    if (subHeading.label == "Requirement for a supply-chain program")
                    {labelNote.Text = "Requirement for a supply-chain program";}
                    
                    if (subHeading.label == "Supplier approval")
                    {labelNote.Text = "Supplier Approval";}
                    

                    if (subHeading.label == "Using unapproved suppliers")
                    {labelNote.Text = "Using Unapproved Suppliers";}
                   

                    if (subHeading.label == "Potential Supplier Information")
                    {labelNote.Text = "Potential Supplier Information";
                    label5.Text = "When determining whether or not to approve a supplier, you must consider the hazard(s) relevant to the raw material or ingredient, the entity controlling the hazard, supplier performance, supplier food safety history, applicable FDA food safety regulations and any other relevant information."; 
                    label5.Visible = true;}

                    if (subHeading.label == "Records checklist")
                    { labelNote.Text = "Records Checklist"; label5.Visible = true;
                    label5.Text = "21 CFR 117.475 describes the supply-chain program records that must be maintained by the facility. However, a checklist of the records is not a required component of the food safety plan. You may use this checklist to make sure that your recordkeeping is complete. This checklist will not automatically appear in your food safety plan, but you may opt to include it by clicking on “Tools” and selecting “Include Supply-Chain Records Document Checklist in Plan”.";
                    }
                    

                    if (subHeading.label == "Written Procedures for Receiving Raw Materials & Ingredients")
                    { labelNote.Text = "Written Procedures for Receiving" + Environment.NewLine + "Raw Materials and Ingredients"; }

                    if (subHeading.label.Contains("@@@"))
                    {
                        labelNote.Text = subHeading.label.Substring(0, subHeading.label.IndexOf("@@@"));
                    }

                    addQuestionToolStripMenuItem.Enabled = false;
                    tableLayoutPanel1.Visible = false;
                    labelHeading.Visible = false;
                    labelNote.Visible = true;
                    labelComments.Visible = false;
                    textBoxComments.Visible = false;
                    checkBoxIgnore.Visible = false;
                    checkBoxCurrentlyDoing.Visible = false;
                    checkBox1.Visible = false;
                    checkBox2.Visible = false;
                    checkBox3.Visible = false;
                    checkBox4.Visible = false;
                    checkBox5.Visible = false;
                    checkBox6.Visible = false;
                    labelSupplierName.Visible = false;
                    textBoxSupplierName.Visible = false;
                    buttonAddSupplier.Visible = false;
                    buttonAddIngredient.Visible = false;

                    labelWhyStatement.Visible = false;
                    textBoxIngredientName.Visible = false;
                    groupBox3a.Visible = false;
                    dataGridViewSupplier.Visible = false;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    checkBoxExportComments.Visible = false;
                    // The first child must have a non-null items list, as the comment below
                    // states.
                    if (subHeading.items != null && subHeading.items.Count > 0)
                    {
                        // This expects the first child to have a non-null items list. Questions
                        // can be added only when that first child has no items.
                        if (subHeading.items[0].items.Count == 0)
                        {
                            addQuestionToolStripMenuItem.Enabled = true;
                        }
                    }                    
                }
                else if (item.GetType() == typeof(ContentItemRecord))
                {
                    ContentItemRecord record = item as ContentItemRecord;
                    treeViewMain.ContextMenuStrip = contextMenuStripContent;

                    // Neighbour records are read by visible position: three nodes up, one node up,
                    // and the node before the parent. A cast with as gives null when the node is
                    // not a content item, and the rules below test PCresponseRecord for null.
                    ContentItemRecord currentRecord = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord responseRecord = treeViewMain.SelectedNode.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord PCresponseRecord = treeViewMain.SelectedNode.Parent.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord lastRecord = null;
                    // lastRecord, two nodes up, is read only when the parent has a previous
                    // sibling.
                    if (treeViewMain.SelectedNode.Parent.PrevNode != null)
                        lastRecord = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord;
                    EnableSections(record.ignore, record.doingNow, record.gap);
                    VisibleSections(record.checkBoxYes, record.itemNumberLabel);
                    dataGridViewSupplier.Visible = false;
                    textBoxComments.Visible = true;
                    labelHeading.Visible = true;
                    labelComments.Visible = true;
                    labelWhyStatement.Visible = true;
                    labelNote.Visible = false;
                    label5.Visible = false;
                    checkBoxExportComments.Visible = false;
                    textBoxComments.ReadOnly = false;
                    checkBoxIgnore.Enabled = true;
                    checkBoxCurrentlyDoing.Enabled = true;
                    checkBox1.Enabled = true;
                    checkBox2.Enabled = true;
                    checkBox3.Enabled = true;
                    buttonApplySampleContent.Visible = true;
                    buttonplus.Visible = true;
                    if (record.checkBoxYes==true)
                    {
                        checkBoxIgnore.Visible = true;
                        checkBoxCurrentlyDoing.Visible = true;                    
                    }

                    // Section 3 questions need an earlier answer: the first item under the
                    // parent's previous sibling is checked. With neither Yes nor No set on it, the
                    // user is told and sent to that item.
                    if (record.itemNumberLabel.Substring(0, 1) == "3")
                    {
                        ContentItemRecord tempRecord = treeViewMain.SelectedNode.Parent.PrevNode.FirstNode.Tag as ContentItemRecord;
                        if (tempRecord.ignore == false && tempRecord.doingNow == false)
                        {
                  MessageB newDialog = new MessageB("In order to provide a response to the next question, a response is required for question 2c. Is the supplier a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens?", "Information", "OK", "Information");
                  DialogResult dr = newDialog.ShowDialog();
                         if (dr == DialogResult.OK)
                {
                     TreeNode tempNode = new TreeNode();
                       tempNode = treeViewMain.SelectedNode;
                      // Selecting that node runs this handler again for it. The return stops the
                      // rest of the setup for the node that was left.
                      treeViewMain.SelectedNode = tempNode.Parent.PrevNode.FirstNode;
                 return;
                }
            }
                    }
                   

                    // The grid is emptied, then refilled from the checklist saved for the item
                    // reached by PrevVisibleNode, three PrevNode steps and FirstNode.
                    // BindCheckList then greys and hides rows according to the list length.
                    if (record.itemNumberLabel == "5a")
                    {
                        checkListXMLBindingSource.DataSource = null; //to clear the data grid
                        checkListXMLBindingSource.Clear();
                        dataGridViewSupplier.Refresh();

                        List<CheckListXML> myList = new List<CheckListXML>();
                        ContentItemRecord ASichecklist = treeViewMain.SelectedNode.PrevVisibleNode.PrevNode.PrevNode.PrevNode.FirstNode.Tag as ContentItemRecord;
                        myList = GuidanceManager.Instance.GetResponseCheckList(myList, ASichecklist);
                        // Rows are added to the binding source one at a time before BindCheckList
                        // attaches it to the grid.
                        if (myList.Count > 0)
                        {
                            foreach (CheckListXML cl in myList)
                            {
                                checkListXMLBindingSource.Add(cl);
                            }
                            BindCheckList(myList);
                        }
                    }
                    if (record.itemNumberLabel == "2a" || record.itemNumberLabel == "6b")
                    {
                        labelSupplierName.Visible = true;
                        textBoxSupplierName.Visible = true;
                        buttonAddSupplier.Visible = true;
                    }
                    else
                    {
                        labelSupplierName.Visible = false;
                        textBoxSupplierName.Visible = false;
                        buttonAddSupplier.Visible = false;
                    }
                    
                    // From here, PCresponseRecord, the item before the parent, decides read-only
                    // state. For 3a and 3g the comment stays editable on Yes and locks on No,
                    // while 3c, 3d, 3e, 3h, 3i and 3m do the opposite.
                    if (record.itemNumberLabel == "3a")//approved
                    {
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = false;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = true;
                    }
                    
                    if (record.itemNumberLabel == "3b")//temporary approved
                    {
                        groupBox3a.Visible = false;
                    }
                    else if (record.itemNumberLabel == "3c")//supplier verification activity
                    {
                        // 3c offers supplier and supplier's supplier. Both boxes and the comment
                        // are locked on Yes and open on No.
                        checkBox1.Text = "supplier";
                        checkBox2.Text = "supplier's supplier";
                        checkBox2.Visible = true;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = true;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                        {
                            textBoxComments.ReadOnly = true;
                            checkBox1.Enabled = false;
                            checkBox2.Enabled = false;
                        }
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                        {
                            textBoxComments.ReadOnly = false;
                            checkBox1.Enabled = true;
                            checkBox2.Enabled = true;
                        }                        
                    }
                    else if (record.itemNumberLabel == "3d")
                    {
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = false;
                    }
                    else if (record.itemNumberLabel == "3e")
                    {
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = false;
                    }                    
                    else if (record.itemNumberLabel == "3g")//re-review supplier performance
                    {
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = false;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = true;
                    }
                    else if (record.itemNumberLabel == "3h")//exempted supplier
                    {
                        checkBox1.Text = "Supplier qualifies for modified requirements";
                        checkBox1.Visible = false;                        
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = false;
                    }
                    else if (record.itemNumberLabel == "3l")
                    {
                        groupBox3a.Visible = false;
                        textBoxComments.Visible = true;
                        labelComments.Visible = true;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        // For 3l with No, editing also depends on the record three nodes up:
                        // checkBox1 allows it, checkBox2 locks it, and the later rule wins when
                        // both are set.
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && currentRecord.checkBox1 == true)
                            textBoxComments.ReadOnly = false;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && currentRecord.checkBox2 == true)
                            textBoxComments.ReadOnly = true;
                    }
                    else if (record.itemNumberLabel == "3m")//verify consignee
                    {
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                            textBoxComments.ReadOnly = false;
                    }                    
                    else if (record.itemNumberLabel == "3n")
                    {
                        checkBoxIgnore.Visible = false;
                        checkBoxCurrentlyDoing.Visible = false;
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                    }
                    else if (record.itemNumberLabel == "3i")//prepare plan for supplier verification activity
                    {
                        // 3i's two choices are locked on Yes and open on No, as for 3c.
                        checkBox1.Text = "Onsite audit";
                        checkBox2.Text = "Other verification activity";
                        checkBox1.Visible = true;
                        checkBox2.Visible = true;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = true;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                        {
                            textBoxComments.ReadOnly = true;
                            checkBox1.Enabled = false;
                            checkBox2.Enabled = false;
                        }
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true)
                        {
                            textBoxComments.ReadOnly = false;
                            checkBox1.Enabled = true;
                            checkBox2.Enabled = true;
                        }                        
                    }
                    else if (record.itemNumberLabel == "3j")//conduct verification activity
                    {
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        // For 3j with No, the previous item's options decide, and checkBox2 wins
                        // when both are set.
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && responseRecord.checkBox1 == true)
                            textBoxComments.ReadOnly = false;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && responseRecord.checkBox2 == true)
                            textBoxComments.ReadOnly = true;
                    }
                    else if (record.itemNumberLabel == "3k")
                    {
                        checkBox1.Text = "Supplier";
                        checkBox2.Text = "Myself";
                        checkBox3.Text = "Other";
                        checkBox1.Visible = false;
                        checkBox2.Visible = false;
                        checkBox3.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox6.Visible = false;
                        groupBox3a.Visible = false;
                        if (PCresponseRecord != null && PCresponseRecord.ignore == true)
                            textBoxComments.ReadOnly = true;
                        // For 3k with No, the comment is editable only when the item two nodes up
                        // has checkBox2 set.
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && lastRecord.checkBox2 == false)
                            textBoxComments.ReadOnly = true;
                        if (PCresponseRecord != null && PCresponseRecord.doingNow == true && lastRecord.checkBox2 == true)
                            textBoxComments.ReadOnly = false;
                    }                    
                    else if (record.itemNumberLabel == "6a")
                    {
                        checkBoxIgnore.Text = "Yes";
                        checkBoxCurrentlyDoing.Text = "No";
                        groupBox3a.Visible = false;
                    }
                    else if (record.itemNumberLabel == "5a") 
                    {
                        // An empty grid here means the refill above found no saved checklist rows.
                        // The user is then sent to the node reached by PrevVisibleNode, three
                        // PrevNode steps and LastNode.
                        if (dataGridViewSupplier.RowCount <= 0)
                        {
                        MessageB newDialog = new MessageB("In order to provide a response the next question, a response is required for question 2c. Is the supplier a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens?", "Warning", "OK", "Warning");
                                DialogResult dr = newDialog.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    TreeNode tempNode = new TreeNode();
                                      tempNode = treeViewMain.SelectedNode;
                                    treeViewMain.SelectedNode = tempNode.PrevVisibleNode.PrevNode.PrevNode.PrevNode.LastNode;
                                return;
                                }
                    }
                        dataGridViewSupplier.Visible = true;
                        textBoxComments.Visible = false;
                        labelComments.Visible = false;
                        groupBox3a.Visible = false;
                    }
                    else
                    {
                        // Labels with no branch get blank option captions and the Yes/No captions,
                        // as in VisibleSections.
                        checkBox1.Text = "";
                        checkBox2.Text = "";
                        checkBox3.Text = "";
                        checkBox4.Text = "";
                        checkBox5.Text = "";
                        checkBox6.Text = "";
                        groupBox3a.Visible = false;
                        dataGridViewSupplier.Visible = false;
                        textBoxComments.Visible = true;
                        labelComments.Visible = true;
                        checkBoxIgnore.Text = "Yes";
                        checkBoxCurrentlyDoing.Text = "No";
                    }
                    // For these labels, a record with checkBoxIgnore set locks the comment and
                    // every answer box, overriding the rules above.
                    if (record.itemNumberLabel == "3j" || record.itemNumberLabel == "3l" || record.itemNumberLabel == "3k" || record.itemNumberLabel == "3i" ||
                        record.itemNumberLabel == "3g" || record.itemNumberLabel == "3n" || record.itemNumberLabel == "3o" || record.itemNumberLabel == "3p" || record.itemNumberLabel == "3q")
                        if (record.checkBoxIgnore == true)
                        {
                            textBoxComments.ReadOnly = true;
                            checkBoxIgnore.Enabled = false;
                            checkBoxCurrentlyDoing.Enabled = false;
                            checkBox1.Enabled = false;
                            checkBox2.Enabled = false;
                            checkBox3.Enabled = false;
                        }
                    // This block has the final say on the Yes/No pair for every content item.
                    if (record.itemNumberLabel == "1a" || record.itemNumberLabel == "1b" || record.itemNumberLabel == "1c" || record.itemNumberLabel == "2c" || record.itemNumberLabel == "6a")
                    {
                        checkBoxIgnore.Visible = true;
                        checkBoxCurrentlyDoing.Visible = true;
                    }
                    else
                    {
                        checkBoxIgnore.Visible = false;
                        checkBoxCurrentlyDoing.Visible = false;
                    }
                    // 1a, 2b and 2c show no comment box.
                    if (record.itemNumberLabel == "1a" || record.itemNumberLabel == "2b" || record.itemNumberLabel == "2c")
                    {
                        labelComments.Visible = false;
                        textBoxComments.Visible = false;
                    }
                    if (record.itemNumberLabel == "2b" || record.itemNumberLabel == "6c")
                    {
                        buttonAddIngredient.Visible = true;
                        textBoxIngredientName.Visible = true;
                        textBoxComments.Visible = false;
                        labelComments.Visible = false;
                    }
                    else
                    {
                        buttonAddIngredient.Visible = false;
                        textBoxIngredientName.Visible = false;
                    }
                    // 2a clears the comment box, because buttonAddSupplier1_Click reads that box
                    // as the new supplier's comment.
                    if (record.itemNumberLabel == "2a")
                    {
                        textBoxComments.Text = "";
                        checkBoxExportComments.Visible = false;
                    }
                }                
            tableLayoutPanelSectionDescription.AutoScroll = true;
        }

        /// <summary>
        /// Attaches the checklist binding source to the grid and decides which second-column cells
        /// are greyed and which sub-item rows start hidden.
        /// </summary>
        private void BindCheckList(List<CheckListXML> CheckList)
        {
            // Setting the source to null first makes the grid rebuild its rows from the binding
            // source.
            dataGridViewSupplier.DataSource = null;
            dataGridViewSupplier.DataSource = checkListXMLBindingSource;

            // A count of 38 means the checklist built by AddCheckBoxes with YesNoButton false; any
            // other count is treated as the 20-row list. The row indexes below are positions in
            // those string arrays, so adding, removing or reordering a string shifts every index
            // here and in ShowSupplierSubRows, dataGridViewSupplier_CellClick and
            // ShowSupplierRowExplanation.
            if (CheckList.Count == 38)
            {
                // Greyed rows get a grey second cell, which dataGridView1_CellPainting then
                // paints as a blank filled rectangle instead of a checkbox.
                for (Int32 i = 0; i < CheckList.Count; i++)          //colour grey
                    if (new Int32[] { 0, 2, 3, 4, 5, 7, 8, 9, 10, 12, 14, 15, 16, 17, 19, 21, 22, 23, 24 }.Contains(i))
                    {
                        dataGridViewSupplier.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                        dataGridViewSupplier.Rows[i].Cells[1].ReadOnly = true;

                    }


                // Sub-item rows start hidden while their heading row's cb1 is false: 7–12 under 6,
                // 14–19 under 13, 21–25 under 20 and 32–37 under 31. For example, row 6 is item
                // (7), the onsite audit, and its six sub-items follow it.
                for (Int32 i = 6; i < CheckList.Count; i++)
                    if (new Int32[] { 7, 8, 9, 10, 11, 12 }.Contains(i) && (CheckList[6].cb1 == false))
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                for (Int32 i = 13; i < CheckList.Count; i++)
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && CheckList[13].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                for (Int32 i = 20; i < CheckList.Count; i++)
                    if (new Int32[] { 21, 22, 23, 24, 25 }.Contains(i) && CheckList[20].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
                for (Int32 i = 31; i < CheckList.Count; i++)
                    if (new Int32[] { 32, 33, 34, 35, 36, 37 }.Contains(i) && CheckList[31].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
            }
            else           //colour grey
            {

                // In the 20-row list only the first eleven rows are checked for greying; rows 0–4,
                // 6, 7, 9 and 10 lose their second-column checkbox.
                for (Int32 i = 0; i < 11; i++)
                    if (new Int32[] { 0, 1, 2, 3, 4, 6, 7, 9, 10 }.Contains(i))
                    {
                        dataGridViewSupplier.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.LightGray;
                        dataGridViewSupplier.Rows[i].Cells[1].ReadOnly = true;
                    }
                // The heading rows here are 5 (item 6), 8 (item 7) and 13 (item 10), with rows
                // 6–7, 9–10 and 14–19 under them.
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
                for (Int32 i = 13; i < CheckList.Count; i++)
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && CheckList[13].cb1 == false)
                    {
                        dataGridViewSupplier.Rows[i].Visible = false;
                    }
            }
            // The handler is taken off first, so it stays subscribed once however often this runs.
            dataGridViewSupplier.CellPainting -= new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridViewSupplier.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);

            // Invalidate repaints the grid so the CellPainting handler is applied to every visible
            // cell.
            dataGridViewSupplier.Invalidate();


        }




        private void treeViewMain_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Any drag entering the tree is offered as a move; DragOver narrows this for each
            // position.
            e.Effect = DragDropEffects.Move;

        }

        /// <summary>
        /// Moves the dragged content item to the content item or sub-heading under the drop point
        /// through MoveResponseContent. It then rebuilds the tree and reselects by the id that call
        /// returns.
        /// </summary>
        private void treeViewMain_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string dstId = null;
            // Drop coordinates are in screen space and must be converted to client coordinates
            // before GetNodeAt.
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
                // Only a content item supplies srcId; for any other dragged node srcId stays null
                // and is still passed on.
                if (srcNode.Tag.GetType() == typeof(ContentItemRecord))
                {
                    ContentItemRecord r = srcNode.Tag as ContentItemRecord;
                    srcId = r.id;
                }
            }
            // Whatever id MoveResponseContent returns is the one reselected after the rebuild.
            srcId = GuidanceManager.Instance.MoveResponseContent(srcId, dstId, false);

            Point pos = GetTreeViewScrollPos(treeViewMain);
            LoadTreeNodes(true);
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            List<ContentItemRecord> responseItems;
            responseItems = GuidanceManager.Instance.GetResponseItems();
            contentItemRecordBindingSource.Position = responseItems.FindIndex(0, r =>
            {
                return r.id == srcId;
            });
            SetTreeViewScrollPos(treeViewMain, pos);
        }

        private void treeViewMain_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Initialize drop effect to none:
            e.Effect = DragDropEffects.None;

            // Get drag node data and make sure this is a node we can relocate
            NodeType srcType = NodeType.Other;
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

            // Only a content item may be dropped, and only onto a content item or a sub-heading,
            // the same rule treeViewMain_DragDrop applies.
            NodeType dstType = GetNodeType(dstNode);

            // We can move a content item to a section or a content item.
            if (srcType == NodeType.Content)
            {
                if (dstType == NodeType.Content || dstType == NodeType.SubHeader)
                    e.Effect = DragDropEffects.Move;
            }
        }

        private void treeViewMain_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Starts a drag only for content item nodes, matching what DragOver accepts.
            TreeNode node = e.Item as TreeNode;
            if (node != null)
            {
                if (node.Tag.GetType() == typeof(ContentItemRecord))
                    this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }
        private void UpdateSelectedTreeNode()
        {
            // Selects every node named with the current record's id in turn, leaving the last
            // match selected. Each assignment raises AfterSelect.
            ContentItemRecord r = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (r != null)
            {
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
        /// Shows an explanation when a row is entered. The case numbers are positions in the lists
        /// built by AddCheckBoxes. In the 38-row list, 1 is item (2), 13 is (8), and 26 to 31 are
        /// (10) to (15). In the other list, 5 is (6), 8 is (7), and 11 to 13 are (8) to (10). Any
        /// other row clears the text.
        /// </summary>
        private void ShowSupplierRowExplanation(int rowIndex)
        {
            if (dataGridViewSupplier.Rows.Count == 38)
            {
                switch (rowIndex)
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
                switch (rowIndex)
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

            // e.RowIndex is the grid row just entered and is passed straight to
            // ShowSupplierRowExplanation.
            ShowSupplierRowExplanation(e.RowIndex);

        }

        /// <summary>
        /// Shows or hides the sub-item rows of a heading row after its second-column checkbox
        /// changes. Nothing happens unless column is 1 and the grid holds exactly 38 or 20 rows.
        /// </summary>
        private void ShowSupplierSubRows(bool visible, int column, int row)
        {
            // Example: a click in column 1 on row 13 of the 38-row list shows or hides rows 14 to
            // 19.
            if (column == 1 && dataGridViewSupplier.Rows.Count == 38)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 7, 8, 9, 10, 11, 12 }.Contains(i) && row == 6)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && row == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                    if (new Int32[] { 21, 22, 23, 24, 25 }.Contains(i) && row == 20)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                    if (new Int32[] { 33, 34, 35, 36, 37, 32 }.Contains(i) && row == 31)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                }
            }
            if (column == 1 && dataGridViewSupplier.Rows.Count == 20)
            {
                for (Int32 i = 0; i < dataGridViewSupplier.Rows.Count; i++)
                {
                    if (new Int32[] { 6, 7 }.Contains(i) && row == 5)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                    if (new Int32[] { 9, 10 }.Contains(i) && row == 8)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                    if (new Int32[] { 14, 15, 16, 17, 18, 19 }.Contains(i) && row == 13)
                    {
                        dataGridViewSupplier.Rows[i].Visible = visible;
                    }
                }
            }
        }

        private void dataGridViewSupplier_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click runs the same logic as a single click.
            dataGridViewSupplier_CellClick(sender, e);
        }
        /// <summary>
        /// Treats the first two cells of a row as an exclusive pair and shows or hides the
        /// sub-items of heading rows. Column 2 and the header row are ignored. Both cells must hold
        /// bool values for the casts.
        /// </summary>
        private void dataGridViewSupplier_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.RowIndex < 0)
                return;
            // Clicking column 1 when both cells are false first sets cell 0, so the toggle below
            // then flips the pair. Trace: (false, false) clicked in column 1 becomes (true,
            // false), then (false, true), and the sub-rows are hidden.
            if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value == false &&
                (bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value == false &&
                e.ColumnIndex == 1)
            {
                dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = true;
            }
            // When the second column becomes false, sub-rows are shown; when it becomes true, they
            // are hidden. This happens only when the click was in column 1, because
            // ShowSupplierSubRows ignores other columns.
            if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value == false)
            {
                dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = true;
                dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value = false;
                ShowSupplierSubRows(true, e.ColumnIndex, e.RowIndex);
            }
            else
            {
                if ((bool)dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value == false)
                {
                    dataGridViewSupplier.Rows[e.RowIndex].Cells[1].Value = true;
                    dataGridViewSupplier.Rows[e.RowIndex].Cells[0].Value = false;
                    ShowSupplierSubRows(false, e.ColumnIndex, e.RowIndex);
                }
            }
            // A click in column 0 toggles each sub-row's visibility instead of setting it, so
            // repeated clicks alternate.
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
        /// Rebuilds the records checklist for the selected item: YesNoButton false builds the
        /// 38-row list, true the 20-row list. Each string becomes one CheckListXML whose content is
        /// that text, added both to the binding source and to a list. BindCheckList then formats
        /// the grid, and ResponseCheckList receives the list with the item's sub-heading.
        /// </summary>
        private void AddCheckBoxes(bool YesNoButton)
        {
            // The grid is detached and the old rows cleared before the new ones are added.
            dataGridViewSupplier.DataSource = null;
            checkListXMLBindingSource.DataSource = null;
            checkListXMLBindingSource.Clear();
            dataGridViewSupplier.Refresh();

            bool num = YesNoButton;
            List<CheckListXML> CheckListItem = new List<CheckListXML>();
            if (num == false)                                    // num false
            {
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

            BindCheckList(CheckListItem);
            // The selected node must be a content item; its sub-heading is looked up for
            // ResponseCheckList.
            ContentItemRecord _sg = treeViewMain.SelectedNode.Tag as ContentItemRecord;
            SubHeadingXML page2 = GuidanceManager.Instance.FindSubHeading(_sg);
            GuidanceManager.Instance.ResponseCheckList(CheckListItem, page2);


        }
        /// <summary>
        /// In the second column, grey cells are filled with their back colour and the default
        /// paint is skipped, so the greyed rows show no checkbox at all.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only second-column cells of data rows are handled; the header row has index -1.
            if (dataGridViewSupplier.Columns[1].Index == e.ColumnIndex && e.RowIndex >= 0)
            {

                if (dataGridViewSupplier[e.ColumnIndex, e.RowIndex].Style.BackColor == System.Drawing.Color.LightGray)
                {
                    using (Brush gridBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        //Erase the cell.
                        e.Graphics.FillRectangle(gridBrush, e.CellBounds);
                        // Handled stops the grid from painting the default checkbox over the fill.
                        e.Handled = true;

                    }
                }
            }
        }
        /// <summary>
        /// With this handler attached, the grid shows no error dialog of its own for data errors;
        /// nothing is done with them here.
        /// </summary>
        private void dataGridViewSupplier_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void checkedListBox10a_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        // Button to add ingredients
        private void buttonAddIngredient_Click(object sender, EventArgs e)
        {
            // Creates an ingredient under the supplier of the selected item. The name must be
            // non-blank and not already used under the same supplier heading. For a sub-heading
            // whose index is not 6, it creates the three section sub-headings (3, 4, 5), the
            // ingredient sub-heading with an empty index, and the 2c, 4a, 5a and 3a–3m items, then
            // reloads the tree.
            MessageB box;

            //check for empty box entry
            if (string.IsNullOrWhiteSpace(textBoxIngredientName.Text))
            {
                box = new MessageB("Ingredient Name is Missing! Ingredient Name Cannot be Blank.", "Error", "OK", "Error");
                box.ShowDialog();
                return;
            }

            // The selected node must be a content item; its sub-heading and heading are then found
            // through GuidanceManager.
            ContentItemRecord contentItemRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord;
            SubHeadingXML currentSubHeading = GuidanceManager.Instance.FindSubHeading(contentItemRecord);
            HeadingXML currentHeading = GuidanceManager.Instance.FindHeading(currentSubHeading);

            //check for ingredient name duplicate
            if (GuidanceManager.Instance.DuplicateIngName(currentHeading.label, textBoxIngredientName.Text))
            {
                box = new MessageB("Ingredient Name Already Exists! Please Try Again with a Different Name.", "Error", "OK", "Error");
                box.ShowDialog();
                return;
            }

            string Label = textBoxIngredientName.Text;
            string Text = "";
            string Help = "";
            string Question1 = "";
            string Guidance1 = "";
            string Question = "";
            string Index = "";

            // Default Sub Head Response Instance - Created for 'Records checklist'
            if (currentSubHeading.index != "6")
            {
                // When the sub-heading index is 6, as for the 6c items that
                // buttonAddSupplier1_Click creates, nothing is created and only the reload below
                // runs.
                Label = "Records checklist";
                Index = "5";
                SubHeadingXML topSubHead = GuidanceManager.Instance.CreateResponseSubHeading(Index, Label, Text, Help, currentSubHeading.id);

                // Default Sub Head Response Instance - Created for 'Written Procedures for Receiving Raw Materials & Ingredients'
                Label = "Written Procedures for Receiving Raw Materials & Ingredients";
                Index = "4";
                SubHeadingXML topSubHead1 = GuidanceManager.Instance.CreateResponseSubHeading(Index, Label, Text, Help, currentSubHeading.id);

                // Default Sub Head Response Instance - 'Potential Supplier Information'
                Label = "Potential Supplier Information";
                Index = "3";
                SubHeadingXML topSubHead2 = GuidanceManager.Instance.CreateResponseSubHeading(Index, Label, Text, Help, currentSubHeading.id);

                // The ingredient sub-heading gets an empty index, which is what gives it the
                // sub-heading context menu in treeViewMain_AfterSelect.
                SubHeadingXML subHead = GuidanceManager.Instance.CreateResponseSubHeading("", textBoxIngredientName.Text, Text, Help, currentSubHeading.id);

                // Default Content Item Response Instance - Created for 'Supplier is a qualified facility'
                Question1 = "Is the supplier a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens?";
                Guidance1 = "";
                Question = "";
                Index = "2c";
                // The 2c item sits under the ingredient sub-heading, 4a under the
                // written-procedures sub-heading, and 5a under the records checklist.
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, subHead.id);

                // Default Content Item Response Instance - Created for 'Procedures for Receiving Raw Materials'
                Question1 = "Describe the procedures for receiving raw material(s) or ingredient(s) from an approved supplier.  Instead of describing the procedures here, you could upload supporting information in the “Supporting Documents” tab.";
                Guidance1 = "You must establish and follow the written procedures for receiving raw materials and ingredients (21 CFR 117.475(c)(4)). The written procedures for receiving raw materials and ingredients must ensure that such products are only received from approved suppliers (or from unapproved suppliers on a temporary basis). You must also document that the written procedures are being followed.";
                Question = "";
                Index = "4a";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead1.id);

                // Default Content Item Response - Created for 'Existing Records'
                Question1 = "The receiving facility must document the following in records:";
                Guidance1 = "";
                Question = "";
                Index = "5a";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead.id);

                // Index is reset to 3, and each item below takes its first character plus a
                // letter: 3m first, then 3l from 3m, and so on down to 3a. All of them go under
                // Potential Supplier Information, created from m back to a.
                Index = "3";
                Question1 = "What action will be taken if you find that the supplier is not controlling the hazard?";
                Guidance1 = "If you discover that the supplier is not controlling the hazards, you must document the finding and take appropriate action to ensure that the raw material or ingredient from the supplier does not cause your final product to be adulterated under Section 402 or misbranded under Section 403(w) of the FD&&C Act. While the specific actions you take in response to nonconformance will depend on the circumstances and the specific root cause of the nonconformance, you may have developed some general procedures you will follow, which you can list here.";
                Question = "Supplier verification activities when the supplier is subject to modified requirements";
                Index = Index.Substring(0, 1) + "m";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                Question1 = "Indicate the frequency with which the onsite audit or inspection will be conducted in the “Comment Box”. ";
                Guidance1 = "An onsite audit must be conducted before using the supplier, and at least annually thereafter, unless the receiving facility can justify that less frequent auditing provides adequate assurance that the hazard(s) are being controlled.";
                Question = "Determining verification activities required for each supplier";
                Index = Index.Substring(0, 1) + "l";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                Question1 = "List the entity(ies) who will conduct the appropriate inspection and provide the written results of the inspection in the “Comment Box”.  You may also choose to place the written results of the inspection in the “Supporting Documents” tab.";
                Guidance1 = "In lieu of an onsite audit, an appropriate inspection of the supplier for compliance with applicable FDA food safety regulations may be used, provided that the inspection was conducted within 1 year of the date that the onsite audit would have been required to be conducted. See 21 CFR 117.435(c) for all the conditions that apply. ";
                Question = "Determining verification activities required for each supplier";
                Index = Index.Substring(0, 1) + "k";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                Question1 = "Who will perform the onsite audit?  Describe the entity who will conduct the onsite audit into the “Comment Box”.";
                Guidance1 = "An onsite audit of a supplier must be performed by a qualified auditor (21 CFR 117.435(a)).\n\nQualified auditor means a person who is a qualified individual as defined in 21 CFR Part 117.3 and has technical expertise obtained through education, training, or experience (or a combination thereof) necessary to perform the audition function as required by 21 CFR Part 117.80(c)(2). Examples of potential qualified auditors include: a government employee, including a foreign government employee; and an audit agent of a certification body that is accredited in accordance with regulations in part 1, subpart M (Accreditation of Third-Party Certification Bodies to Conduct Food Safety Audits and To Issue Certifications), implementing section 808 of FD&C Act (21 USC 348d).\n\nIf the raw material(s) or ingredient(s) is/are subject to one or more FDA food safety regulations, or regulations of a foreign country whose food safety system FDA has officially recognized as comparable or has determined to be equivalent to that of the United States, the onsite audit must consider such regulations and include a review of the supplier's written food safety plan, if any, and its implementation, for the hazard being controlled (21 CFR 117.435(b)).";
                Question = "Determining verification activities required for each supplier";
                Index = Index.Substring(0, 1) + "j";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                Question1 = "If the raw material or ingredient has a hazard that may cause serious adverse health consequences or death to humans (SAHCODH), will you conduct an onsite audit or provide written determination that other verification activities and/or less frequent onsite auditing of the supplier is controlling the hazard? ";
                Guidance1 = "If the hazard being controlled may cause SAHCODH in the event that it is not controlled, an onsite audit must be conducted before using the raw material or other ingredient form the supplier, and at least annually thereafter; unless there is a written determination that other verification activities and/or less frequent onsite auditing of the supplier provide adequate assurance that the hazards are controlled (see 21 CFR 117.430(b)(1) and (b)(2)).  \n\nIf ‘Onsite audit’ is checked, you will be taken to question 3j.  If ‘Other verification activity’ is checked, you will be taken to question 3k. ";
                Question = "Determining appropriate supplier verification activities";
                Index = Index.Substring(0, 1) + "i";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Verification Activity'
                Question1 = "One or more of the supplier verification activities specified in 21 CFR Part 117.410(b) must be conducted for each supplier before using the raw material(s) or ingredient(s) from that supplier, and periodically thereafter. Describe the supplier verification activities that will be conducted for each supplier, including the entity(ies) that will conduct the activities and the frequency at which these activities will be conducted. If the supplier verification activity includes an onsite audit, please see question 3i. If your supplier verification activities do not include an onsite audit, use the tree-view to manually navigate to question 3m.";
                Guidance1 = "Examples of appropriate supplier verification activities for raw materials and ingredients include: onsite audits; sampling and testing of the raw materials and ingredients; review of the supplier's relevant food safety records; other supplier verification activities based on supplier performance and the risk associated with the raw materials and ingredients.\n\nSomeone other than the receiving facility can determine and/or conduct, and document, appropriate supplier verification activities, if the receiving facility reviews and assesses the documentation (21 CFR 117.415(a)(3)(iii)).\n\nAdditionally, the supplier may conduct and document sampling and testing of raw materials and other ingredients, for the hazard controlled by the supplier, as a supplier verification activity for a particular lot of product and provide such documentation to the receiving facility, provided that the receiving facility reviews and assesses that documentation, and documents that review and assessment (21 CFR 117.415(a)(4)).\n\nA receiving facility may not accept any of the following as a supplier verification activity (21 CFR 117.415(b)):\n\n(1) A determination by its supplier of the appropriate supplier verification activities for that supplier; \n(2) An audit conducted by its supplier; \n(3) A review by its supplier of that supplier’s own relevant food safety records; or \n(4) The conducting by its supplier of other appropriate supplier verification activities (other than sampling and testing raw materials or ingredients for the hazard controlled by the supplier).  \n\nA receiving facility CAN accept an audit result from the supplier as a supplier verification activity when the audit was conducted by a third-party qualified auditor in accordance with 21 CFR 117.430(f) and 117.435 (21 CFR 117.415(c)).";
                Question = "Determining appropriate supplier verification activities";
                Index = Index.Substring(0, 1) + "h";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Supplier is qualified facility'
                Question1 = "For a supplier that is a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens, describe the supplier verification activities that will be conducted.";
                Guidance1 = "If the supplier is a qualified facility as defined in 21 CFR Part 117.3, the receiving facility does not need to comply with 21 CFR Part 117.430 (a) or (b) if the receiving facility:\n\n1) Obtains written assurance that the supplier is a qualified facility before first approving the supplier for an applicable calendar year, and on an annual basis thereafter, by December 31st of each calendar year, for the following calendar year; and\n2) Obtains written assurance, at least every 2 years, that the supplier is producing the raw material(s)/ingredient(s) in compliance with the applicable FDA food safety regulations or laws and regulations of a country whose food safety system FDA has officially recognized as comparable or has determined to be equivalent to that of the United States.\n\nThe written assurance must include either a brief description of the preventive control(s) that the supplier is implementing to control the applicable hazard in the food, or a statement that the facility is in compliance with State, local, county, tribal, or other applicable non-Federal food safety law(s), including relevant law and regulations of foreign countries.\n\nSimilar, but not identical, provisions apply when the supplier is a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens (see 21 CFR 117.430(d) and (e)). ";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "g";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Supplier Food Safety History'
                Question1 = "Supplier food safety history: Are there any known incidents of food safety problems related to the raw material or ingredient from this supplier, or associated with the supplier in general (even if for a different raw material or ingredient)? If so, describe the known incidents in the comment box.";
                Guidance1 = "Evaluation of a potential supplier's food safety history may include records of product testing and/or environmental monitoring, if applicable; records of problems that arose and the corrective actions that were taken by the supplier to address the problems; FDA warning letters or enforcement actions issued to/ taken against the supplier; recall notices issued by the supplier; notices of facility registration suspension; and import alerts, if the supplier is a foreign supplier.";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "f";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Evaluation of Processes'
                Question1 = "What are the supplier's procedures, processes, and practices related to the safety of the raw material or ingredient? You may upload supporting information in the “Supporting Documents” tab.";
                Guidance1 = "Evaluation of a potential supplier's procedures, processes, and practices may include the potential supplier's food safety plan, adherence to good agricultural practices or good manufacturing practices, as appropriate. For more information and resources on how to evaluate a potential supplier’s performance, please see the User Guide.";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "e";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Applicable food safety regulations'
                Question1 = "Applicable food safety regulations: What are the food safety regulations that apply to the raw material or ingredient?";
                Guidance1 = "Applicable food safety regulations could include the CGMP and preventive controls requirements (21 CFR part 117), the produce safety regulation (21 CFR part 112), the requirements applicable to low-acid canned foods (21 CFR parts 108 and 113), the requirements applicable to acidified foods (21 CFR parts 108 and 114), or other relevant food safety provisions, such as the laws/regulations of a foreign country.";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "d";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Entity controlling the hazard'
                Question1 = "Who (what entity) will be controlling the hazard(s) requiring a supply-chain-applied control?";
                Guidance1 = "";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "c";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Identify the hazards'
                Question1 = "Describe the hazard(s) that are controlled before receipt of the raw material or other ingredient.";
                Guidance1 = "List the hazard(s) that will be controlled before your facility receives the product. See the Hazard Analysis and Preventive Controls Determination tab and the User Guide for more information and resources on potential hazards.";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "b";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);

                // Default Content Item Response - Created for 'Compliance history'
                Question1 = "When the supplier is a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens, to approve the supplier, what was its compliance history with respect to applicable FDA food safety regulations?";
                Guidance1 = "If a potential supplier is a qualified facility, a farm that grows produce that is not covered by- 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens, approving suppliers and determining the appropriate supplier verification activities and the frequency with which they are conducted can be limited to an evaluation of the supplier's compliance history with respect to the relevant food safety regulations as required by 21 CFR 117.410(d)(1)(iii)(B).";
                Question = "Factors to consider in approving suppliers";
                Index = Index.Substring(0, 1) + "a";
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead2.id);
            }

            // The reload comes last; UpdateSelectedTreeNode then reselects the node of the current
            // record.
            LoadTreeNodes(true);
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            textBoxIngredientName.Text = "";
            UpdateSelectedTreeNode();
        }


        // button to add supplier
        private void buttonAddSupplier1_Click(object sender, EventArgs e)
        {
            // Adds a supplier heading named from the supplier box, stored as name@@@comment with
            // the comment box text. It seeds the heading with an Add Ingredient sub-heading and
            // one item: 2b under the supplier section, or 6c under Unapproved Suppliers. The name
            // must be non-blank and not already in use.
            MessageB box;

            //Check for empty box entry
            if (string.IsNullOrWhiteSpace(textBoxSupplierName.Text))
            {
                box = new MessageB("Supplier Name is Missing! Supplier Name Cannot be Blank.", "Error", "OK", "Error");
                box.ShowDialog();
                return;
            }

            //Check for duplicate name

            if (GuidanceManager.Instance.DuplicateSupplierName(textBoxSupplierName.Text))
            {
                box = new MessageB("Supplier Name Already Exists! Please Try Again with a Different Name.", "Error", "OK", "Error");
                box.ShowDialog();
                return;
            }

            // The default parent is the second top-level section. When the selected item sits
            // under "6. Using unapproved suppliers", its grandparent heading is used instead.
            HeadingXML headingSubj = treeViewMain.Nodes[0].Nodes[1].Tag as HeadingXML;
            string contactText = textBoxSupplierName.Text + "@@@" + textBoxComments.Text;

            // Both boxes are cleared only after their text has been captured in contactText.
            textBoxSupplierName.Text = "";
            textBoxComments.Text = "";
            TreeNode currentSelected = treeViewMain.SelectedNode;
            if (currentSelected.Parent.Text == "6. Using unapproved suppliers") headingSubj = currentSelected.Parent.Parent.Tag as HeadingXML;

            string Question = "";
            string Guidance = "";
            string Text = "";
            string Question2 = "";
            string Guidance2 = "";
            string Text2 = "";
            string Index1 = "";

            // This if else adds the supplier to the supplier category of heading one and the unapproved supplier category of heading 6
            if (headingSubj.label != "Unapproved Suppliers") 
            {
                HeadingXML newHeadingNode = GuidanceManager.Instance.CreateResponseHeading(contactText, headingSubj.id);

                // Default Sub Head Response Instance - 'Add Ingredient'
                Question2 = "Add Ingredient";
                Guidance2 = "";
                Text2 = "";
                Index1 = "2";
                // LoadTreeNodes gives Add Ingredient sub-headings no node, so the 2b item appears
                // directly under the new supplier heading.
                SubHeadingXML subHead = GuidanceManager.Instance.CreateResponseSubHeading(Index1, Question2, Guidance2, Text2, newHeadingNode.id);

                // Default Content Item Response Instance - Created for 'Add Ingredient'
                Question = "Add Ingredient";
                Guidance = "";
                Text = "";
                Index1 = "2b";
                GuidanceManager.Instance.CreateResponseContentItem(Index1, Question, Guidance, Text, subHead.id);

                LoadTreeNodes(true);
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                textBoxIngredientName.Text = "";

                //Select Ingredient Tag on the tree node
                treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[2].Nodes[0];
            }
            else // This else statement adds the supplier name to the unapproved suppliers section
            {
                HeadingXML newHeadingNode = GuidanceManager.Instance.CreateResponseHeading(contactText, headingSubj.id);

                // Default Sub Head Response Instance - 'Add Ingredient'
                Question2 = "Add Ingredient";
                Guidance2 = "";
                Text2 = "";
                Index1 = "6";
                // Index 6 on this sub-heading is what makes buttonAddIngredient_Click skip
                // creating section items for unapproved suppliers.
                SubHeadingXML subHead = GuidanceManager.Instance.CreateResponseSubHeading(Index1, Question2, Guidance2, Text2, newHeadingNode.id);

                // Default Content Item Response Instance - Created for listing the ingredients from the unapproved supplier
                Question = "List the ingredient(s) you are receiving from the unapproved supplier.";
                Guidance = "";
                Text = "";
                Index1 = "6c";
                GuidanceManager.Instance.CreateResponseContentItem(Index1, Question, Guidance, Text, subHead.id);

                LoadTreeNodes(true);
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                textBoxIngredientName.Text = "";

                //Select the first child of the node that follows the unapproved suppliers section
                int i = 0;
                // The loop starts testing at index 1, so index 0 is never compared. A section
                // named Unapproved Suppliers must exist, with another section after it.
                do
                {
                    i++;
                } while (treeViewMain.Nodes[0].Nodes[i].Text != "Unapproved Suppliers");

                treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[i+1].Nodes[0];

            } // end if...else statement

        } // end event

        // Fix for dual click requirement.
		private void dataGridViewSupplier_MouseLeave(object sender, EventArgs e)
		{
			// Focus moves to labelHeading whenever the pointer leaves the grid.
			this.labelHeading.Select();
		}

        private void checkBoxExportComments_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the export choice as the PRINT_CHECKLISTS option whenever the box changes.
            GuidanceManager.Instance.UpdateOptionItem(ConfigXML.PRINT_CHECKLISTS, this.checkBoxExportComments.Checked);
        }

	
	
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal; the base control is
            // disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Event data carrying a tab index that is fixed at construction and read-only afterwards.
        /// </summary>
        public class TabChangeEventArgs : EventArgs
        {
            private int _tabIndex = 0;
            public TabChangeEventArgs(int tabIndex)
            {
                this._tabIndex = tabIndex;
            }
            public int TabIndex
            {
                get { return this._tabIndex; }
            }
        }

        public delegate void TabChangeRequestEventHandler(object sender, TabChangeEventArgs e);
    }
}
