using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PlanBuilderDAL;
using PlanBuilderBRL;
using PlanBuilder.Forms;

namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        /// <summary>
        /// Runs for each tree selection. It marks progress first, then sets which guidance, answer
        /// boxes, comments and supplier fields show for the selected heading, subheading or
        /// question. For question records it also pushes earlier answers down onto later questions
        /// in the same section.
        /// </summary>
        private void TreeNodeSelected(object item)
        {
                // Progress is marked before the panels are rebuilt, so the tree reflects
                // completion state no matter which branch runs below.
                MarkCurrentItemInTreeAsComplete();
                MarkSubHeadingsInTreeComplete();
           
            // These three are shown by default. The heading and subheading branches hide them
            // again, so only question records keep them visible.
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
                    // With no focused node, the binding source is moved to the first record so the
                    // detail controls are bound to something. This only happens when the data
                    // source really is a list of records.
                    contentItemRecordBindingSource.Position = 0;
                }                                
            }
            else
            {
                // An exact type match is used, so a subclass of HeadingXML would fall through to
                // the question branch and be cast as a record.
                if (item.GetType() == typeof(HeadingXML))
                {
                    HeadingXML heading = item as HeadingXML;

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
                    // "@@@" splits a label into a title and a tip. For "Approval@@@Read first",
                    // the note becomes "Approval: Read first" and the tip is "Read first". A label
                    // without the marker keeps whatever labelNote text was set before.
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

                        // labelComments is hidden a few lines above, but its text still carries
                        // the tip for whenever it is shown again.
                        labelComments.Text = "Comments: " + tip;
                        labelNote.Text = heading.label.Substring(0, heading.label.IndexOf("@@@")) + ": " + tip;
                        label5.Text = ""; 
                    }
                    
                }
                else if (item.GetType() == typeof(SubHeadingXML))
                {
                    SubHeadingXML subHeading = item as SubHeadingXML;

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
                        // Unlike headings, a subheading shows only the part before "@@@" in the
                        // note. The tip goes to the comments label alone.
                        labelNote.Text = subHeading.label.Substring(0, subHeading.label.IndexOf("@@@"));                        
                    }
                    
                }
                else
                {
                    ContentItemRecord record = item as ContentItemRecord;
                    List<ContentItemRecord> recordList = contentItemRecordBindingSource.DataSource as List<ContentItemRecord>;
                    // These calls run once here and again after the cascade below. The second call
                    // picks up any flags the cascade changed on this same record.
                    EnableSections(record.ignore, record.doingNow, record.gap);
                    VisibleSections(record.checkBoxYes, record.itemNumberLabel);
                    dataGridViewSupplier.Visible = false;
                    textBoxComments.Visible = true;
                    labelComments.Visible = true;
                    labelWhyStatement.Visible = true;
                    labelNote.Visible = false;
                    checkBoxExportComments.Visible = false;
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
                        // Position follows the record with the same itemNumberLabel, so labels
                        // must be unique in the list. If none matches, FindIndex returns -1 and
                        // that index is then used to read the list.
                        contentItemRecordBindingSource.Position = recordList.FindIndex(
                            0, (i) => i.itemNumberLabel == record.itemNumberLabel);

                        // measureFormattedStatement must be at least two characters long here, or
                        // Substring throws. Position 0 is excluded from this check.
                        if ((contentItemRecordBindingSource.Position != 0) & recordList[contentItemRecordBindingSource.Position].measureFormattedStatement.Substring(0, 2) == "6b")
                        {
                            // The second-to-last record in the list is read as the 6a answer. If
                            // the user is already doing it, the supplier entry and comments for 6b
                            // are disabled. This depends on the list always ending with the 6a and
                            // 6b records in that order.
                            if (recordList[contentItemRecordBindingSource.Count - 2].doingNow == true)
                            {
                                textBoxSupplierName.Enabled = false;
                                buttonAddSupplier.Enabled = false;
                                textBoxComments.Enabled = false;
                            }
                        }

                        // Statements starting with "9" belong to a repeating block of 22 records
                        // per supplier entry. The cascade below rewrites the dependent answers in
                        // the block that holds the current position.
                        if ((contentItemRecordBindingSource.Position != 0) & recordList[contentItemRecordBindingSource.Position].measureFormattedStatement.Substring(0, 1) == "9")
                        {
                            int n = 22;
                            // The block number is taken from the current position, offset by 4.
                            // For position 30, m = (30 - 4) / 22 = 1. Records 36 through 45 are
                            // then that block's indices 14 through 23.
                            int m = (contentItemRecordBindingSource.Position - 4) / n;

                            // Block-relative index 14 is the gate for 15 to 23, index 15 is the
                            // gate for 16 to 23, and index 17 is the gate for 18 to 23. Index 18
                            // holds the two checkboxes that drive 19 and 20. Each tighter gate is
                            // checked only when the looser ones are open.
                            for (int i = 15; i <= 23; i++)
                            {
                                // checkBoxIgnore on a dependent record marks it as locked by an
                                // earlier answer. The lock is set from the gate every time, so
                                // clearing the gate also unlocks the record.
                                recordList[i + n * m].checkBoxIgnore = recordList[14 + n * m].ignore;
                                if (recordList[14 + n * m].ignore == true)
                                {
                                    // A locked record has its answers, comment and checkboxes
                                    // wiped. This stops stale responses from earlier choices
                                    // reaching the plan.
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
                                                // At this level the gate is the doingNow flag of
                                                // index 17, not its ignore flag.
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
                                                        // Records 19 and 20 are each tied to one checkbox of
                                                        // record 18. 19 follows checkBox2 and 20 follows
                                                        // checkBox1. Only their comments are cleared, and
                                                        // their other answers are kept.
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
                        labelComments.Text = "Comments:";
                        EnableSections(record.ignore, record.doingNow, record.gap);
                        VisibleSections(record.checkBoxYes, record.itemNumberLabel);
                    }
                }
            }
        }
        /// <summary>
        /// Handles selection in the tree. The shared setup runs first, then the label-specific
        /// guidance is layered on top. Later assignments here override what TreeNodeSelected set.
        /// </summary>
        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNodeSelected(e.Node.Tag);
            // The context menu is cleared on every selection. It is given back only for node types
            // that allow adding children, so a menu from the previous node never carries over.
            treeViewMain.ContextMenuStrip = null;
            treeViewMain.AllowDrop = true;
            textBoxIngredientName.Text = "";
            textBoxSupplierName.Text = "";
            richTextBox1.Visible = false;
            label5.Visible = true;
            // Auto-scroll is turned off while many controls change visibility and is turned back
            // on at the end. Every path that reaches the end re-enables it. The early returns that
            // redirect selection leave it off until the redirected selection finishes.
            tableLayoutPanelSectionDescription.AutoScroll = false;

            TreeNode currentNode = treeViewMain.SelectedNode;
            if (currentNode == null || currentNode.Tag == null)
                return;

            object item = currentNode.Tag;
            if (item.GetType() == typeof(HeadingXML))                          
                {
                    
                    HeadingXML heading = item as HeadingXML;
                    HintDialog hd = new HintDialog();
                    hd.StartPosition = FormStartPosition.CenterParent;
                    hd.checkBoxHide.Visible = false;                   
                    label5.Visible = true;                    
                // Headings indexed "1", "2" and "6" get no context menu, so no subheadings can be
                // added under them.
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
                    richTextBox1.Rtf = @"{\rtf1\ansi Only the receiving facility can approve suppliers (21 CFR 117.415). The receiving facility must document that approval before receiving raw materials or other ingredients from those suppliers. For each of the approved suppliers, you must determine the appropriate supplier verification activities, including frequency of conducting supplier verification activities.}";
                    // The RTF is copied up to, but not including, its last closing brace. The bold
                    // heading and the second paragraph appended after it then sit inside the same
                    // RTF group as the first paragraph.
                    var rightSide = new StringBuilder(richTextBox1.Rtf, 0, richTextBox1.Rtf.LastIndexOf('}'), richTextBox1.Rtf.Length);
                    rightSide.AppendLine(@"\line");
                    rightSide.Append(@"\b Using unapproved suppliers \b0");
                    rightSide.AppendLine(@"\line");
                    rightSide.AppendLine(@"\line");
                    rightSide.Append(@"You may use raw materials or other ingredients from unapproved suppliers on a temporary basis, provided that such raw materials or ingredients have been subject to adequate verification activities before acceptance and use (21 CFR 117.420(a)(2)).");
                    // The RichTextBox parses the combined string again. Any RTF control word in
                    // the appended text is taken as markup, not as literal text.
                    richTextBox1.Rtf = rightSide.ToString();
                }
                    
                if (heading.label == "Unapproved Suppliers")
                { labelNote.Text = "Unapproved Suppliers";
                label5.Text = "";}

                    // This runs after the fixed-label cases, so for a label with "@@@" the title
                    // and tip override any note text set above.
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
                    // Adding a subheading is allowed only under a heading whose item list exists
                    // and is empty. A null list leaves the menu item disabled.
                    if (heading.items != null && heading.items.Count == 0)
                    {
                        addSubHeaderToolStripMenuItem.Enabled = true;
                    }
                }
                else if (item.GetType() == typeof(SubHeadingXML))
                {
                    label5.Visible = false;
                    SubHeadingXML subHeading = item as SubHeadingXML;
                    // Only subheadings with an empty index get the subheading menu. Indexed
                    // subheadings cannot have questions added from here.
                    if (subHeading.index == "")
                        treeViewMain.ContextMenuStrip = contextMenuStripSubHeading;
                    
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

                    // For subheadings with "@@@", the note keeps only the part before the marker,
                    // which overrides the fixed labels above.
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
                    if (subHeading.items != null)
                    {
                        // This expects the subheading to have at least one child, and that child
                        // to have a non-null items list. Questions can be added only when that
                        // first child has no items.
                        if (subHeading.items[0].items.Count == 0)
                        {
                            addQuestionToolStripMenuItem.Enabled = true;
                        }
                    }                    
                }
                else if (item.GetType() == typeof(ContentItemRecord))
                {
                    ContentItemRecord record = item as ContentItemRecord;
                  
                    // These lookups depend on the fixed layout of the tree around a question: the
                    // record three visible nodes up, the one directly above, and the response just
                    // before the parent. A question near the top of the tree, or a missing node,
                    // throws a null reference here.
                    ContentItemRecord currentRecord = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord responseRecord = treeViewMain.SelectedNode.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord PCresponseRecord = treeViewMain.SelectedNode.Parent.PrevVisibleNode.Tag as ContentItemRecord;
                    ContentItemRecord lastRecord = null;
                    // lastRecord is filled only when the parent has a previous sibling. The 3k
                    // branch reads it without a null check.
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

                    // Every section 3 question needs an answer to 2c, which is the first node of
                    // the parent's previous sibling. If 2c has neither flag set, selection is
                    // moved back to it and this handler stops. Setting SelectedNode raises
                    // AfterSelect again for that node.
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
                      treeViewMain.SelectedNode = tempNode.Parent.PrevNode.FirstNode;
                 return;
                }
            }
                    }
                   

                    // The supplier grid is emptied first so rows from an earlier selection never
                    // mix with the new checklist. It is filled from the record found four siblings
                    // back from the node above.
                    if (record.itemNumberLabel == "5a")
                    {
                        checkListXMLBindingSource.DataSource = null; //to clear the data grid
                        checkListXMLBindingSource.Clear();
                        dataGridViewSupplier.Refresh();

                        List<CheckListXML> myList = new List<CheckListXML>();
                        ContentItemRecord ASichecklist = treeViewMain.SelectedNode.PrevVisibleNode.PrevNode.PrevNode.PrevNode.FirstNode.Tag as ContentItemRecord;
                        myList = GuidanceManager.Instance.GetResponseCheckList(myList, ASichecklist);
                        // An empty checklist leaves the grid empty. The 5a branch further down
                        // then treats that as an unanswered prerequisite.
                        if (myList.Count > 0)
                        {
                            foreach (CheckListXML cl in myList)
                            {
                                checkListXMLBindingSource.Add(cl);
                            }
                            DataGrid_View(myList);
                        }
                    }
                    // Supplier name entry appears only for 2a and 6b. It is hidden for every other
                    // question, so it never carries over between selections.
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
                    
                    if (record.itemNumberLabel == "3a")//approved
                    {
                        groupBox3a.Visible = false;
                        // For 3a, 3g and 3l the read-only rule is the reverse of the other section
                        // 3 items. Doing-now locks the comments, and ignore unlocks them.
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
                        // For 3l, which checkbox is ticked on the record three nodes up decides
                        // whether comments stay editable. If both are ticked, the later line wins
                        // and the comments are read-only.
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
                        // 3j reads the record directly above. The second ticked checkbox wins, as
                        // in 3l.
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
                        // 3k comments are editable only when the earlier record's checkBox2 is
                        // ticked.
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
                        // An empty grid means the checklist source has no answer yet. Selection
                        // jumps to the last child of the node four siblings back, and the handler
                        // returns before the grid is shown.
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
                        // For all other questions the checkbox captions are blanked and the yes/no
                        // captions are restored. Captions from 3c, 3i or 3k therefore do not leak
                        // into the next question.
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
                    // Questions locked by the cascade above (checkBoxIgnore set) become read-only
                    // here, after the per-label rules have run. The lock therefore always
                    // overrides the PC-response settings.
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
                    // The yes/no pair is shown only for these five questions. This overrides the
                    // earlier checkBoxYes rule and any branch above.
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
                    // These questions are answered through checkboxes or ingredient entry alone,
                    // so no comments box is shown.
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
                    // Selecting 2a always clears the comments box text shown on screen.
                    if (record.itemNumberLabel == "2a")
                    {
                        textBoxComments.Text = "";
                        checkBoxExportComments.Visible = false;
                    }
                }                
            // Re-enabled once all visibility changes are finished, so the description panel
            // measures its scroll range against the final layout.
            tableLayoutPanelSectionDescription.AutoScroll = true;
        }
    }
}
