using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using PlanBuilder.Forms;


namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        public BasicPlan2()
        {
            InitializeComponent();
           
        }


        #region Scrollbar Functionality
        // Avoids the mystery of tree view always returning to top node when selecting node or after a refresh
        private Point GetTreeViewScrollPos(TreeView treeView)
        {
            return new Point(GetScrollPos((int)treeView.Handle, 0), GetScrollPos((int)treeView.Handle, 1));
        }

        /// <summary>
        /// Restores both scroll bars from a point taken by GetTreeViewScrollPos. Passing true
        /// redraws the bars at once.
        /// </summary>
        private void SetTreeViewScrollPos(TreeView treeView, Point scrollPosition)
        {
            SetScrollPos(treeView.Handle, 0, scrollPosition.X, true);
            SetScrollPos(treeView.Handle, 1, scrollPosition.Y, true);
        }
        #endregion


        /// <summary>
        /// The numeric values index the ActionLabels arrays in the edit methods, so reordering
        /// members changes the dialog titles.
        /// </summary>
        private enum EditAction
        {
            AddAbove = 0,
            AddBelow = 1,
            Duplicate = 2,
            Edit = 3,
            Delete = 4
        }
        private enum NodeType
        {
            Other = 0,
            Header = 1,
            SubHeader = 2,
            Content = 3
        }

        /// <summary>
        /// Classifies a node by the exact runtime type of its Tag. A derived type, or a node with
        /// no Tag, counts as Other.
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
        /// Opens the sub-heading dialog for the selected node and applies the chosen action through
        /// GuidanceManager. It then rebuilds the tree and restores the scroll position and the
        /// binding position. It returns without doing anything unless a SubHeadingXML node is
        /// selected.
        /// </summary>
        private void EditResponseSubHeader(EditAction action)
        {
            // The order must follow EditAction, because the array is indexed by the action's
            // numeric value.
            string[] ActionLabels = { "Add SubHeader Above", "Add SubHeader Below", "Duplicate SubHeader", "Edit Ingredient", "Delete Ingredient" };
            if (treeViewMain.SelectedNode != null)
            {
                if (treeViewMain.SelectedNode.Tag == null || treeViewMain.SelectedNode.Tag.GetType() != typeof(SubHeadingXML)) return;
                else
                {
                    SubHeadingXML subHeading = treeViewMain.SelectedNode.Tag as SubHeadingXML;
                    if (subHeading.items[0] == null) return;

                    QuestionXML question = subHeading.items[0];

                    EditGuidanceSubHeadingForm form = new EditGuidanceSubHeadingForm();
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Text = ActionLabels[(int)action];

                    TreeNode parentNode = treeViewMain.SelectedNode.Parent;

                    if (parentNode != null && parentNode.Tag != null && parentNode.Tag.GetType() == typeof(HeadingXML))
                    {
                        HeadingXML heading = parentNode.Tag as HeadingXML;
                        // Heading labels can carry a "@@@" marker followed by extra text, and only
                        // the part before the marker is shown. For example, "Hazards@@@x" is shown
                        // as "Hazards".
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

                    // Any other dialog result goes on to apply the action.
                    if (result == DialogResult.Cancel) return;

                    string origText = form.TextBoxSubHeaderText;
                    string descriptionText = form.TextBoxDescriptionText;
                    string explanationText = form.TextBoxExplanationText;
                    // The selection goes back to this sub-heading's id after the reload. If the id
                    // no longer exists, FindIndex yields -1.
                    string positionId = subHeading.id;

                    switch (action)
                    {
                        case EditAction.AddAbove:
                            break;
                        case EditAction.AddBelow:
                            break;
                        case EditAction.Edit:
                            GuidanceManager.Instance.UpdateResponseSubHeading(subHeading.id, origText, descriptionText, explanationText);
                            subHeading.label = origText;
                            question.label = descriptionText;
                            question.explanation = explanationText;
                            treeViewMain.SelectedNode.Text = origText;
                            break;
                        case EditAction.Delete:
                            // Unless the first child's text starts with "6d", a delete also
                            // removes the three sibling sub-headings that follow, furthest first,
                            // and then the selected one. This needs three following siblings, and
                            // it needs the first child's text to be at least two characters long.
                            if (treeViewMain.SelectedNode.FirstNode.Text.Substring(0, 2) != "6d")
                            {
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

                    // The position is taken before LoadTreeNodes, because that method clears and
                    // rebuilds every node.
                    Point treeScrollPos = GetTreeViewScrollPos(treeViewMain);

                    LoadTreeNodes(true);
                                       
                    // The data source is replaced before Position is set, so the index refers to
                    // the freshly loaded list.
                    contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                    List<ContentItemRecord> List = GuidanceManager.Instance.GetResponseItems();
                    
                    contentItemRecordBindingSource.Position = List.FindIndex(0, x => x.id == positionId);

                    SetTreeViewScrollPos(treeViewMain, treeScrollPos);
                }
            }

        }

        /// <summary>
        /// Opens the question dialog for a selected ContentItemRecord node and applies the action.
        /// It then reloads the tree, reselects a record by id and restores the scroll position.
        /// </summary>
        private void EditResponseQuestion(EditAction action)
        {

            // The order must follow EditAction.
            string[] ActionLabels = { "Add Question Above", "Add Question Below", "Duplicate Question", "Edit Question", "Delete Question" }; ;
            if (treeViewMain.SelectedNode != null)
            {
                if (treeViewMain.SelectedNode.Tag == null || treeViewMain.SelectedNode.Tag.GetType() != typeof(ContentItemRecord)) return;

                ContentItemRecord record = treeViewMain.SelectedNode.Tag as ContentItemRecord;

                EditGuidanceContentForm form = new EditGuidanceContentForm();
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = ActionLabels[(int)action];

                TreeNode parentNode = treeViewMain.SelectedNode.Parent;               

                // Only a SubHeadingXML parent supplies the heading text. Otherwise the dialog
                // keeps its default heading label.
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
                    // Duplicate and Delete share the read-only display of the existing text. Only
                    // the label differs between them.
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
                // Defaults to the edited record, so an edit keeps the same item selected after the
                // reload.
                string positionId = record.id;

                ContentItemXML item = null;
                switch (action)
                {
                    case EditAction.AddAbove:
                        positionId = item.id;
                        break;
                    case EditAction.AddBelow:
                    case EditAction.Duplicate:
                        positionId = item.id;
                        break;
                    case EditAction.Edit:
                        // The change is stored first. The record and the node text are then
                        // updated to match.
                        GuidanceManager.Instance.UpdateResponseContentItem(positionId, origText, descriptionText, samplePlanContent);
                        record.measureStatement = origText;
                        record.whyStatement = descriptionText;
                        
                        record.sampleContent = samplePlanContent;

                        // The node text is the formatted item number followed by the question
                        // text.
                        treeViewMain.SelectedNode.Text = record.itemNumberFormattedLabel + origText;
                        break;
                    case EditAction.Delete:
                        TreeNode NodeToDelete = null ;
                        // After a delete, the selection moves to the first question under the same
                        // parent. If the parent has no child nodes, it moves to the parent's first
                        // question instead.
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
                        // Only the selected record is deleted. NodeToDelete only decides where the
                        // selection lands.
                        GuidanceManager.Instance.DeleteResponseContentItem(record.id);
                        break;
                }

                Point treeScrollPos = GetTreeViewScrollPos(treeViewMain);

                LoadTreeNodes(true);
                
                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
                List<ContentItemRecord> List = GuidanceManager.Instance.GetResponseItems();
                
                // The index is -1 when positionId is not in the reloaded list.
                contentItemRecordBindingSource.Position = List.FindIndex(0, x => x.id == positionId);

                SetTreeViewScrollPos(treeViewMain, treeScrollPos);
            }
        }

        private void editSubHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditResponseSubHeader(EditAction.Edit);
        }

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
        /// Shows the input controls that fit the given item number label, such as "3c" or "6a".
        /// Later checks override earlier ones, so the order of the blocks matters.
        /// </summary>
        private void VisibleSections(bool checkBoxYesFlag, string itemNumberLabelFlag)
        {

            // These are reset on every call because one set of controls serves every question.
            dataGridViewSupplier.Visible = false;
            textBoxComments.Visible = true;
            labelComments.Visible = true;


            if (checkBoxYesFlag)
            {
                checkBoxIgnore.Visible = true;                
                checkBoxCurrentlyDoing.Visible = true;
            }

            // Items "2a" and "6b" take supplier names.
            if (itemNumberLabelFlag == "2a" || itemNumberLabelFlag == "6b")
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

            // For "3b" the check boxes are left exactly as the previous item set them.
            if (itemNumberLabelFlag == "3b")
            {
            }
            else if (itemNumberLabelFlag == "3c")
            {
                // For "3c", two check boxes are relabelled and the rest are hidden.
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
            else if (itemNumberLabelFlag == "3d")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabelFlag == "3e")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = true;
            }
            else if (itemNumberLabelFlag == "3g")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabelFlag == "3h")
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
            else if (itemNumberLabelFlag == "3l")
            {
                groupBox3a.Visible = false;
                textBoxComments.Visible = true;
                labelComments.Visible = true;
            }
            else if (itemNumberLabelFlag == "3i")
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
            else if (itemNumberLabelFlag == "3m")
            {
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                checkBox3.Visible = false;
                checkBox4.Visible = false;
                checkBox5.Visible = false;
                checkBox6.Visible = false;
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabelFlag == "3j")
            {
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabelFlag == "3k")
            {
                // The texts are set but the boxes stay hidden, so the new labels do not show for
                // "3k".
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
            else if (itemNumberLabelFlag == "6a")
            {
                // For "6a", the ignore and currently-doing boxes act as a Yes/No pair.
                checkBoxIgnore.Text = "Yes";
                checkBoxCurrentlyDoing.Text = "No";
                groupBox3a.Visible = false;
            }
            else if (itemNumberLabelFlag == "5a")
            {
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

            // This decides the ignore and currently-doing boxes again, whatever the earlier blocks
            // set.
            if (itemNumberLabelFlag == "1a" || itemNumberLabelFlag == "1b" || itemNumberLabelFlag == "1c" || itemNumberLabelFlag == "2c" || itemNumberLabelFlag == "3f" || itemNumberLabelFlag == "6a")
            {
                checkBoxIgnore.Visible = true;
                checkBoxCurrentlyDoing.Visible = true;
            }
            else
            {
                checkBoxIgnore.Visible = false;
                checkBoxCurrentlyDoing.Visible = false;
            }

            // This runs after the branches above, so it hides the comments even where they were
            // just shown.
            if (itemNumberLabelFlag == "1a" || itemNumberLabelFlag == "2b")
            {
                labelComments.Visible = false;
                textBoxComments.Visible = false;
            }

            // Items "2b" and "6c" trade the comment box for ingredient entry.
            if (itemNumberLabelFlag == "2b" || itemNumberLabelFlag == "6c")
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
        /// Judges completion from what the controls currently show, not from a stored record. This
        /// lets the tree icon follow edits that are still on screen.
        /// </summary>
        private bool IsComplete()
        {
            bool result = false;

            // Any ticked box or any non-empty comment counts as an answer.
            if (checkBoxIgnore.Checked || checkBoxCurrentlyDoing.Checked || checkBox1.Checked || checkBox2.Checked || checkBox3.Checked || checkBox4.Checked || checkBox5.Checked || checkBox6.Checked || textBoxComments.Text != "")
                result = true;


            ContentItemRecord currentRecord = contentItemRecordBindingSource.Current as ContentItemRecord;

            // A section 5 item is also complete when any supplier grid row has cb1 set.
            // Substring(0, 1) needs a label that is not empty.
            if (dataGridViewSupplier.RowCount > 0 && currentRecord != null && currentRecord.itemNumberLabel.Substring(0, 1) == "5")
            {
                bool check1 = false;
                List<CheckListXML> checkCollection = new List<CheckListXML>();

                // The rows are copied out of the binding list before they are scanned.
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
        /// The stored-record form of IsComplete, used while building the tree. A null comment and
        /// an empty comment both count as unanswered.
        /// </summary>
        private bool IsComplete(ContentItemRecord record)
        {
            bool result = false;
            if (record.ignore || record.doingNow || record.checkBox1 || record.checkBox2 || record.checkBox3 || record.checkBox4 || record.checkBox5 || record.checkBox6 ||
                (record.comment != null && record.comment != ""))
                result = true;

            

            // Substring(0, 2) needs labels of at least two characters.
            if (record.itemNumberLabel.Substring(0,2) == "2c")
            {
                if (GuidanceManager.Instance.GetCompleteCheckList(record))
                {
                    resultIsComp = true;
                }
            }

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

        /// <summary>
        /// Labels do not take focus on their own. Clicking gives them focus so the key handler
        /// below receives Ctrl+C.
        /// </summary>
        private void labelSampleContent_Click(object sender, EventArgs e)
        {
            labelSampleContent.Focus();
            
        }

    
        /// <summary>
        /// Ctrl+C copies the whole label text, because a label has no text selection.
        /// </summary>
        private void labelSampleContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (labelSampleContent.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelSampleContent.Text);
        }

        private void labelWhyStatement_Click(object sender, EventArgs e)
        {
            labelWhyStatement.Focus();
            
        }

        private void labelWhyStatement_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (labelWhyStatement.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelWhyStatement.Text);
        }
        private void labelExplanation_Click(object sender, EventArgs e)
        {
            labelExplanation.Focus();
            
        }

        private void labelExplanation_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (labelExplanation.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelExplanation.Text);

        }

        
        private void labelQuest_Click(object sender, EventArgs e)
        {
            labelQuest.Focus();
            
        }

        private void labelQuest_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (labelQuest.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelQuest.Text);
        }

        private void labelMeasureStatement_Click(object sender, EventArgs e)
        {
            labelMeasureStatement.Focus();
            
        }

        private void labelMeasureStatement_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (labelMeasureStatement.ContainsFocus && e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(labelMeasureStatement.Text);
        }

        /// <summary>
        /// Builds the tree in three levels: headings, then sub-headings, then question records. It
        /// does nothing if nodes already exist and refresh is false.
        /// </summary>
        public void LoadTreeNodes(bool refresh = false)
        {
            if (!refresh && treeViewMain.Nodes != null && treeViewMain.Nodes.Count > 0)
                return;
            
            if (refresh && treeViewMain.Nodes != null)
            {
                // The rebuild starts from an empty tree, so the "Nodes.Count == 0" test below
                // holds for the first record.
                treeViewMain.Nodes.Clear();
            }

            
            List<TreeNode> headNodes = new List<TreeNode>();

            TreeNode selectedTreeNode = null;

            List<ContentItemRecord> contentItemRecordList = GuidanceManager.Instance.GetResponseItems();
            // All records are fetched once and then filtered for each sub-heading.
            foreach (HeadingXML heading in GuidanceManager.Instance.Response.items)
            {
                TreeNode parentNode = new TreeNode(heading.label);
                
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
                    // The text gets the first question's index as a prefix when there is one. For
                    // example, index "3" and label "Suppliers" give "3. Suppliers".
                    string ItemIndex = subheading.label;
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
                    // "Add Ingredient" sub-headings get no node of their own. Their questions are
                    // added directly under the heading.
                    if (subheading.label != "Add Ingredient")
                        parentNode.Nodes.Add(subNode);
                   
                    // Node Name holds the id so that Nodes.Find can locate the node later.
                    foreach (ContentItemRecord record in contentItemRecordList.Where(x => x.subHeadingRecordId == subheading.id))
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

                        // The first record becomes the default selection. A "3a" record then
                        // replaces a "1a" default, and a "3b" record replaces a "2a" default. Each
                        // node text needs at least two characters.
                        if (selectedTreeNode == null && treeViewMain.Nodes.Count == 0)
                            selectedTreeNode = contentNode;
                        if (contentNode.Text.Substring(0, 2) == "3a" && selectedTreeNode.Text.Substring(0, 2) == "1a")
                            selectedTreeNode = contentNode;
                        if (contentNode.Text.Substring(0, 2) == "3b" && selectedTreeNode.Text.Substring(0, 2) == "2a")
                            selectedTreeNode = contentNode;
                        #endregion
                    }
                }
            }

            // BeginUpdate holds back repainting until EndUpdate while the whole tree is swapped.
            treeViewMain.BeginUpdate();
            treeViewMain.Nodes.Clear();

            // A single root with empty text holds every heading.
            TreeNode newRootNode = new TreeNode("");
            newRootNode.ImageKey = "All";
            treeViewMain.Nodes.Add(newRootNode);

            newRootNode.Nodes.AddRange(headNodes.ToArray());
            newRootNode.ExpandAll();

            newRootNode.EnsureVisible();

            // Collapses every heading except the first. The loop starts at index 1 for that
            // reason.
            for (int counter = 1; counter <= treeViewMain.Nodes[0].Nodes.Count - 1; counter++)
            {
                treeViewMain.Nodes[0].Nodes[counter].Collapse();
            }

            // Inside the second heading, collapses every sub-heading except the first. This needs
            // at least two headings.
            for (int counter = 1; counter <= treeViewMain.Nodes[0].Nodes[1].Nodes.Count - 1; counter++)
            {
                treeViewMain.Nodes[0].Nodes[1].Nodes[counter].Collapse();
            }

            if (treeViewMain.SelectedNode != null)
            {
                treeViewMain.SelectedNode = (selectedTreeNode == null) ?
                    newRootNode.PrevVisibleNode.PrevNode : treeViewMain.SelectedNode.PrevVisibleNode.PrevNode;
            }

            if (selectedTreeNode != null && selectedTreeNode.Tag != null && selectedTreeNode.Tag.GetType() == typeof(ContentItemRecord))
            {
                ContentItemRecord record = selectedTreeNode.Tag as ContentItemRecord;
                EnableSections(record.ignore, record.doingNow, record.gap);
            }


            Cursor.Current = Cursors.Default;
            treeViewMain.EndUpdate();

            // Icons are set after EndUpdate. Sub-headings are marked first, then the current
            // item's icon is set from the on-screen state, which overrides the stored-record icon.
            MarkSubHeadingsInTreeComplete();

            MarkCurrentItemInTreeAsComplete();

            // The first heading is always selected at the end, replacing any selection made above.
            treeViewMain.SelectedNode = treeViewMain.Nodes[0].FirstNode;

        }

        /// <summary>
        /// Sets the icon of the record under the binding source's current position. IsComplete()
        /// reads the controls, so unsaved input counts.
        /// </summary>
        private void MarkCurrentItemInTreeAsComplete()
        {
            ContentItemRecord itemRecord = contentItemRecordBindingSource.Current as ContentItemRecord;
            if (itemRecord != null)
            {
                // Nodes.Find with true searches every level by Name, which holds the record id.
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

        /// <summary>
        /// Gives each sub-heading a check icon when GuidanceManager reports it completed. Otherwise
        /// it gets the folder icon back.
        /// </summary>
        private void MarkSubHeadingsInTreeComplete()
        {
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
        /// Rebuilds only the question nodes of the section whose guidance question has index "11".
        /// The rest of the tree and its expansion state stay as they are.
        /// </summary>
        private void ResetVulnerabilitiesSection()
        {
            GuidanceQuestionXML question = GuidanceManager.Instance.FindGuidanceQuestionByIndex("11");
            if (question != null)
            {
                // The section node is found by Name, which holds the sub-heading id given in
                // parentID.
                TreeNode[] parentSectionNodeCollection = treeViewMain.Nodes.Find(question.parentID, true);
                if (parentSectionNodeCollection != null && parentSectionNodeCollection.Length > 0)
                {
                    treeViewMain.BeginUpdate();
                    // The old children are cleared first so that re-adding the records does not
                    // duplicate them.
                    parentSectionNodeCollection[0].Nodes.Clear();
                    TreeNode parentSectionNode = parentSectionNodeCollection[0];

                    List<ContentItemRecord> contentItemRecordList = GuidanceManager.Instance.GetResponseItems();
                    foreach (ContentItemRecord record in contentItemRecordList.Where(x => x.subHeadingRecordId == parentSectionNode.Name))
                    {
                        TreeNode contentNode = new TreeNode(record.measureFormattedStatement);
                        contentNode.Name = record.id;
                        contentNode.Tag = record;
                        bool isCompleted = IsComplete(record);

                        contentNode.ImageKey = isCompleted ? "Check" : "Empty"; 
                        parentSectionNode.Nodes.Add(contentNode);
                    }
                    treeViewMain.EndUpdate();
                }
            }
        }
    }
}
