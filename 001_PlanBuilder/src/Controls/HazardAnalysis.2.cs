using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;

using PlanBuilder.Forms;

using PlanBuilderDAL;
using PlanBuilderBRL;

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : System.Windows.Forms.UserControl
    {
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
            // SetScrollPos only moves the scroll bar thumb; bar 0 is horizontal and bar 1 is
            // vertical. Callers restore a position captured with GetTreeViewScrollPos before the
            // tree was rebuilt, so the view stays where the user was after a reload.
            SetScrollPos(treeView.Handle, 0, scrollPosition.X, true);
            SetScrollPos(treeView.Handle, 1, scrollPosition.Y, true);
        }

        /// <summary>
        /// Scrolls the tree while an item is dragged near its top or bottom edge. The edge zone is
        /// 30 pixels deep, and each call scrolls by one line.
        /// </summary>
        private void DragScroll(Point pt)
        {
            // pt is in client coordinates, so the bottom check compares against the control
            // height. The top check adds treeViewMain.Top, which is in the parent's coordinates,
            // so the upper zone is deeper when the tree is not at the top of its parent.
            if (pt.Y + 30 > treeViewMain.Height)
            {
                // For WM_VSCROLL, a wParam of 1 scrolls one line down and 0 scrolls one line up.
                SendMessage(treeViewMain.Handle, WM_VSCROLL, 1, 0);
            } // Scroll Down
            else if (pt.Y < treeViewMain.Top + 30)
            {
                SendMessage(treeViewMain.Handle, WM_VSCROLL, 0, 0);
            }       // Scroll Up
        }

        /// <summary>
        /// Adds a process step, reloads the binding source and tree, then collapses every other
        /// step and selects the first question of the new one. The steps must run in this order:
        /// the loops below search for the new step by its text, so the textbox is cleared only
        /// after them.
        /// </summary>
        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            AddProduct(textBoxProductName.Text);
            // The binding source is refilled after AddProduct because the new step's content items
            // only exist in GuidanceManager at that point.
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            LoadTreeViewNodes(true, "0");


            // Index 0 under "All" is skipped, so only the process steps after the first heading
            // are made bold. A new Font is created for each node.
            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                Font currentNodeFont = new Font(this.Font, FontStyle.Bold);
                treeViewMain.Nodes[0].Nodes[i].NodeFont = currentNodeFont;
            }

            // The match is by display text. The match branch assumes the new step's first child
            // and grandchild are visible nodes.
            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                if (treeViewMain.Nodes[0].Nodes[i].Text != textBoxProductName.Text)
                {

                    treeViewMain.Nodes[0].Nodes[i].Collapse();
                }
                else
                {

                    // Two NextVisibleNode hops go from the step heading past its first subheading
                    // to that subheading's first question.
                    treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[i].NextVisibleNode.NextVisibleNode;
                }
            }


            textBoxProductName.Text = "";
        }

        /// <summary>
        /// Creates one process step heading with its fixed set of subheadings and questions 1a, 2a,
        /// 2b and 2c. If the name is already a key in CreateList3ByIDs, nothing is created and a
        /// warning is shown. A blank or whitespace-only name is also rejected. The duplicate check
        /// runs first, so a blank name that is already a key gets the duplicate warning.
        /// </summary>
        private void AddProduct(string Product_name, string iid = "")
        {
            Dictionary<string, string> dict = GuidanceManager.Instance.CreateList3ByIDs();
            Boolean existnowProdName = false;

            // This compares exact, case-sensitive keys. "Mixing" and "mixing" count as different
            // steps.
            foreach (KeyValuePair<string, string> kvp in dict)
            {
                if (kvp.Key == Product_name)
                    existnowProdName = true;
            }

            if (!existnowProdName)
            {

                if (string.IsNullOrWhiteSpace(Product_name))
                {
                    MessageB Msg1 = new MessageB("Process Step Name Cannot be Blank, please add a Process Step Name.", "Warning", "OK", "Warning");
                    Msg1.ShowDialog();
                }
                else
                {
                    // i is always 0, so the first branch runs whenever at least one heading
                    // exists. The else branch would also index Nodes[0], so an empty tree throws
                    // either way.
                    int i = 0;
                    HeadingXML1 rotaryHeading;

                    if (i <= treeViewMain.Nodes[0].Nodes.Count - 1)
                    {
                        rotaryHeading = treeViewMain.Nodes[0].Nodes[i].Tag as HeadingXML1;
                    }
                    else
                    {
                        rotaryHeading = treeViewMain.Nodes[0].Nodes[0].Tag as HeadingXML1;
                    }

                    // The new heading is created under the id of the first heading in the tree.
                    // iid is passed through unchanged; by default it is empty.
                    HeadingXML1 packageHeading = GuidanceManager.Instance.CreateResponseHeading3(Product_name, rotaryHeading.id, false, iid);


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
                        // shown here. treeNodeRefresh and checkBox246a find them by their exact
                        // label text, so a change to any of these strings here must also be made
                        // in those methods.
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
                        // 1a is nested under the "Determining if..." subheading. The trailing true
                        // argument is passed only for this subheading.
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
                        // The first argument is the item number. Click handlers read it back as
                        // the first two characters of the node text, such as "1a" or "2a", so it
                        // must stay two characters long.
                        GuidanceManager.Instance.CreateResponseContentItem3("1a", measureStatement, measureDescription, measureImage, a1SubHeading.id, false);


                        measureStatement = @"For each known or reasonably foreseeable hazard, is a preventive control required? Justify your answer in the Comments box.";
                        measureDescription = @"Following the identification of reasonably foreseeable hazards, the next step in the hazard analysis process is to determine whether or not each identified hazard requires a preventive control. To make this determination, you must consider the severity of the illness or injury that could occur in the absence of control, as well as the likelihood of occurrence of the foodborne hazard.

For additional information and resources on evaluating hazards and determining whether a preventive control is required, please see the User Guide.";
                        measureImage = "";
                        // 2a must keep the exact statement text. treeNodeRefresh tests
                        // measureStatement against a literal that ends at "required?" without the
                        // "Justify..." sentence, so that test never matches an item built here; if
                        // the two strings are ever made equal, the test will start to match.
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
                        GuidanceManager.Instance.CreateResponseContentItem3("2b", measureStatement, measureDescription, measureImage, subHeadingSteps.id, false);

                        measureStatement = @"For each preventive control identified, will the preventive control be applied at this step?";
                        measureDescription = "";
                        measureImage = "";
                        // The 2c statement is used as the lookup key for
                        // contentItemRecordBindingSource.Position in checkBox246a and
                        // checkBox246b, so the text must stay identical.
                        GuidanceManager.Instance.CreateResponseContentItem3("2c", measureStatement, measureDescription, measureImage, determiningResolvingSubHeading1.id, false);

                    }

                }
            }
            else
            {
                // The message shows textBoxProductName.Text, not Product_name. The two are the
                // same only when called from buttonAddProduct_Click.
                MessageB Msg2 = new MessageB("Process Step Name: " + textBoxProductName.Text + " already exists! Please enter a Process Step Name that is unique", "Warning", "OK", "Warning");
                Msg2.ShowDialog();
            }
        }


        /// <summary>
        /// Rebuilds the whole tree from GuidanceManager.Response and hides follow-up subheadings
        /// once question 1a marks every hazard category "No". The method throws if nothing is
        /// selected or the selection has no ContentItemRecord1 tag, because s1.id is used at the
        /// end.
        /// </summary>
        private void treeNodeRefresh()
        {

            List<TreeNode> responseHeadings = new List<TreeNode>();

            TreeNode selectedNode = treeViewMain.SelectedNode;
            List<ContentItemRecord1> items = GuidanceManager.Instance.GetResponseItems3();

            ContentItemRecord1 itemRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
            SubHeadingXML1 s1 = GuidanceManager.Instance.FindSubHeading(itemRecord);
            HeadingXML1 h1 = GuidanceManager.Instance.FindHeading3(s1);


            foreach (HeadingXML1 heading in GuidanceManager.Instance.Response.items1)
            {
                // Labels are shown with "Step 0" shortened to "Step ", so a label such as "Step
                // 01" is shown as "Step 1".
                TreeNode headingNode = new TreeNode(heading.label.Replace("Step 0", "Step "));
                headingNode.Name = heading.id;
                headingNode.Tag = heading;
                headingNode.ImageKey = "Folder";
                responseHeadings.Add(headingNode);

                // Both flags reset for each heading. Once either becomes false, every later
                // subheading of that heading is skipped, so everything after the
                // hazard-identification subheading is hidden.
                bool flag4rel = true;
                bool flag4rel11 = true;
                ContentItemRecord1 a1 = null;
                foreach (SubHeadingXML1 subheading in heading.items)
                {

                    string label = subheading.label;


                    if (flag4rel == true && flag4rel11 == true)
                    {
                        if ((subheading.items != null) && (subheading.items.Count > 0))
                        {
                            // The subheading label gets the number of its first question as a
                            // prefix, for example "1a. Identifying...". The comparison with the
                            // bare label a few lines down therefore only matches when the first
                            // question has an empty index.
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


                        foreach (ContentItemRecord1 itemN in items.Where(x => x.parent == subheading.id))
                        {

                            // checkBox2, checkBox4 and checkBox6 are the "No" boxes for the three
                            // hazard categories. When all three are ticked on the form, nothing
                            // after the 1a subheading is built.
                            if (label == "Identifying known or reasonably foreseeable hazards" && this.checkBox2.Checked == true && this.checkBox4.Checked == true && this.checkBox6.Checked == true)
                            {
                                flag4rel = false;
                            }



                            if (label == "Identifying known or reasonably foreseeable hazards")
                                a1 = itemN;

                            if (a1 != null && itemN.measureStatement == "For each known or reasonably foreseeable hazard, is a preventive control required?")
                            {
                                subheadingNode.ImageKey = "Folder";
                                // A category counts as "No" if it is stored on a1 or ticked on the
                                // form now. flag4rel11 is always false when that branch runs,
                                // because the second term cannot change the first.
                                if (((a1.checkBox2 == true) || !(a1.checkBox2) && (this.checkBox2.Checked == true)) &&
                                     ((a1.checkBox4 == true) || !(a1.checkBox4) && (this.checkBox4.Checked == true)))
                                {
                                    flag4rel11 = (a1.checkBox6 == false) && ((a1.checkBox6 == true) || !(this.checkBox6.Checked));
                                }
                                else
                                    flag4rel11 = true;
                            }



                            TreeNode itemTreeNode = new TreeNode(itemN.measureFormattedStatement);
                            itemTreeNode.Name = itemN.id;
                            itemTreeNode.Tag = itemN;


                            bool complete = IsComplete(itemN);
                            // Any question under a heading that has a non-empty CheckList is shown
                            // as complete, whatever its own answers are.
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

            treeViewMain.BeginUpdate();
            // The tree is cleared inside BeginUpdate and EndUpdate so the rebuild draws once
            // instead of for every node.
            treeViewMain.Nodes.Clear();

            TreeNode addHeadingNode1 = new TreeNode("All");
            addHeadingNode1.ImageKey = "Folder";

            treeViewMain.Nodes.Add(addHeadingNode1);
            addHeadingNode1.Nodes.AddRange(responseHeadings.ToArray());

            addHeadingNode1.ExpandAll();


            for (int i = 1; i <= treeViewMain.Nodes[0].Nodes.Count - 1; i++)
            {
                Font currentNodeFont = new Font(this.Font, FontStyle.Bold);
                treeViewMain.Nodes[0].Nodes[i].NodeFont = currentNodeFont;
            }

            addHeadingNode1.EnsureVisible();

            // This restores the selection to the first question under the subheading that was
            // selected before the rebuild. It throws if that subheading was removed or has no
            // questions.
            TreeNode[] rk = treeViewMain.Nodes.Find(s1.id, true);
            treeViewMain.SelectedNode = rk[0].FirstNode;



            treeViewMain.EndUpdate();

        }



        /// <summary>
        /// Clearing checkBox1 also clears the stored comment and flag of the selected item. For 1a
        /// and 2a items, the heading's response items are then recomputed through
        /// HazardResponseItemsBH.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {

            // The first two characters of the node text are the item number. Text shorter than two
            // characters throws.
            string s2 = treeViewMain.SelectedNode.Text.Substring(0, 2);
            {
                ContentItemRecord1 itemRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;

                if (checkBox1.Checked == false)
                {
                    itemRecord.comments1 = "";
                    itemRecord.checkBox1 = false;
                }
                SubHeadingXML1 sOuter = GuidanceManager.Instance.FindSubHeading(itemRecord);
                HeadingXML1 hOuter = GuidanceManager.Instance.FindHeading3(sOuter);


                #region Fixed
                // When a subheading or heading node is selected instead of a question, the number
                // is taken from the first question of its first subheading.
                if (hOuter == null)
                {
                    #region
                    sOuter = treeViewMain.SelectedNode.Tag as SubHeadingXML1;
                    hOuter = GuidanceManager.Instance.FindHeading3(sOuter);

                    if (hOuter != null)
                        s2 = hOuter.items[0].items[0].items[0].itemNumberLabel;
                    #endregion
                }


                // The third fallback assumes the selected node is a heading; any other tag makes
                // hOuter null and throws on the next line.
                if (hOuter == null)
                {
                    hOuter = treeViewMain.SelectedNode.Tag as HeadingXML1;
                    s2 = hOuter.items[0].items[0].items[0].itemNumberLabel;
                }


                if (s2 == "1a")
                {

                    // checkBH keeps the last 1a state of checkBox1. The later test reads it
                    // together with checkBH1.
                    checkBH = checkBox1.Checked;

                }




                if (s2 == "1a" || s2 == "2a")
                {
                    if (checkBH == false || checkBH1 == false || checkBox1.Checked == false)
                        GuidanceManager.Instance.HazardResponseItemsBH(hOuter);
                }
                #endregion
            }
        }


        /// <summary>
        /// If all three "No" boxes are ticked while 1a is selected, this removes the
        /// "Determining..." subheading and the two that follow it, both from the data and from the
        /// tree, then reloads. Each deletion is done in data and in the tree together, so the next
        /// NextVisibleNode becomes the following sibling.
        /// </summary>
        private void checkBox246a()
        {

            if (checkBox2.Checked == true && checkBox4.Checked == true && checkBox6.Checked == true)
            {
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
                            s1 = treeViewMain.SelectedNode.NextVisibleNode.Tag as SubHeadingXML1;
                            GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                            rootNode.NextVisibleNode.Remove();
                        }


                        // The node that follows is checked by label, so the two remaining
                        // deletions only run when the tree still has the full chain.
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

                                // The scroll position is saved before LoadTreeViewNodes resets it,
                                // and restored afterwards.
                                Point oldscrollpos = GetTreeViewScrollPos(treeViewMain);

                                LoadTreeViewNodes(true, "0");

                                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                                List<ContentItemRecord1> itemsRecord = GuidanceManager.Instance.GetResponseItems3();

                                if (treeViewMain.SelectedNode == null)
                                    treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[1].LastNode.LastNode;

                                // FindIndex returns -1 when no 2c item exists, and the binding
                                // source then gets position -1.
                                contentItemRecordBindingSource.Position = itemsRecord.FindIndex(0, x => x.measureStatement == "For each preventive control identified, will the preventive control be applied at this step?");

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
        /// Used from 2a: it removes the two subheadings after the question's own subheading and
        /// reloads the tree. It assumes the selected node has at least two visible nodes after it.
        /// </summary>
        private void checkBox246b()
        {

                    #region
                    TreeNode rootNode = treeViewMain.SelectedNode;
            if (rootNode != null)
            {
                treeViewMain.BeginUpdate();

                TreeNode nodeToCut = treeViewMain.SelectedNode;
                ContentItemRecord1 answerRecord = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                SubHeadingXML1 s1 = null;


                if (rootNode.NextVisibleNode.NextVisibleNode != null)
                {
                    s1 = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as SubHeadingXML1;
                    GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                    rootNode.NextVisibleNode.NextVisibleNode.Remove();
                }
                        s1 = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as SubHeadingXML1;
                        GuidanceManager.Instance.DeleteResponseSubHeading3(s1.id);

                        rootNode.NextVisibleNode.NextVisibleNode.Remove();

                        Point oldscrollpos = GetTreeViewScrollPos(treeViewMain);

                        LoadTreeViewNodes(true, "0");

                        contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
                        List<ContentItemRecord1> itemsRecord = GuidanceManager.Instance.GetResponseItems3();

                        if (treeViewMain.SelectedNode == null)
                            treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[1].LastNode.LastNode;

                        contentItemRecordBindingSource.Position = itemsRecord.FindIndex(0, x => x.measureStatement == "For each preventive control identified, will the preventive control be applied at this step?");

                        SetTreeViewScrollPos(treeViewMain, oldscrollpos);
                    

                    treeViewMain.EndUpdate();
                }
                    #endregion
        }



        /// <summary>
        /// This adds the 2b and 2c subheadings back below the 2a subheading when a category is
        /// unticked from "No". They are only added when the node two steps ahead is not already
        /// "Identifying appropriate preventive controls", which keeps them from being duplicated.
        /// </summary>
        private void checkBox246c(ContentItemRecord1 itemRecord3)
        {
            if ((treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode == null) || 
                (treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Text != "Identifying appropriate preventive controls"))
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
                // These are nested, not siblings: 2b is under 2a's subheading, and 2c is under
                // 2b's.
                SubHeadingXML1 subHeadingSteps = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, sub3.id);

                label2 = "Identifying at which processing step the preventive control will be applied";
                description2 = "";
                image2 = "";
                audio2 = "";
                SubHeadingXML1 determiningResolvingSubHeading1 = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, subHeadingSteps.id);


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


                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            }
        }

        

        /// <summary>
        /// This rebuilds the whole 2a, 2b and 2c chain under the 1a subheading, nested one level
        /// deeper each time. It creates the chain without checking, so callers must check first
        /// that it is missing.
        /// </summary>
        private void checkBox246d(ContentItemRecord1 itemRecord3)
        {
            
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
                SubHeadingXML1 determiningApplicableMeasures = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, sub3.id);

                label2 = "Identifying appropriate preventive controls";
                description2 = "";
                image2 = "";
                audio2 = "";
                SubHeadingXML1 subHeadingSteps = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, determiningApplicableMeasures.id);


                label2 = "Identifying at which processing step the preventive control will be applied";
                description2 = "";
                image2 = "";
                audio2 = "";
                SubHeadingXML1 determiningResolvingSubHeading1 = GuidanceManager.Instance.CreateResponseSubHeading3(audio2, label2, description2, image2, subHeadingSteps.id);


                string measureStatement2;
                string measureDescription2;
                string measureImage2;

                measureStatement2 = @"For each known or reasonably foreseeable hazard, is a preventive control required? Justify your answer in the Comments box.";
                measureDescription2 = @"Following the identification of the hazards, the next step in the hazard analysis process is to determine whether or not each hazard requires a preventive control. To make this determination, you should consider the severity of the illness or injury that could occur in the absence of control, as well as the likelihood of occurrence of the foodborne hazard. Additionally, there are certain circumstances, defined in 21 CFR 117.136, under which a facility would not have to implement a preventive control. For additional information, please see the User Guide to see if these circumstances apply to you.

The severity of illness or injury that may result from the presence of an uncontrolled hazard depends on various factors, including the length of illness, whether symptoms are mild or severe, whether there is full recovery or persisting health issues, and whether the food's targeted consumer is a member of a vulnerable population (infants, children, the elderly, or the immunocompromised).

Evaluation of the likelihood of occurrence of the foodborne hazard requires consideration of factors such as data from past foodborne illness outbreaks, recall data for similar products, information in the scientific literature, historical information in the establishment, regulatory guidance, trade association information, and university extension documents. Additionally, the likelihood of occurrence of a foodborne hazard can be influenced by characteristics and practices unique to the facility and/or the food, including: plant operational programs such as receiving, storage, and personal hygiene; method of preparation; conditions during transportation; expected storage conditions; and likely preparation steps before consumption of the food. Thus, the likelihood of occurrence of a foodborne hazard may not be the same in all facilities manufacturing the same food.

The decision on whether or not a preventive control is necessary to significantly minimize or prevent the hazard for a given food may not always be the same across all facilities manufacturing that same food. Some facilities may choose to establish other programs, such as Good Manufacturing Practices (GMPs), a pest control program, or a sanitation program, to address the hazard. The need for a preventive control should be risk-based so that the establishment can focus on the most important controls and ensure that such controls are performed consistently and properly.";
                measureImage2 = "";
                GuidanceManager.Instance.CreateResponseContentItem3("2a", measureStatement2, measureDescription2, measureImage2, determiningApplicableMeasures.id, false);


                measureStatement2 = "For every hazard requiring a preventive control, indicate (via checkboxes) which type of preventive control will be used to significantly minimize or prevent the hazard. In the comment box, describe any additional information relevant to the preventive control(s). ";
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


                contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems3();
            }
        

        /// <summary>
        /// This handles "No" for the biological category. It updates the linked 2a answers and adds
        /// or removes follow-up subheadings, then rebuilds the tree. Every branch reads the first
        /// two characters of the selected node's text, so a node must be selected.
        /// </summary>
        private void checkBox2_Click(object sender, EventArgs e)
        {            
                checkBox1.Enabled = checkBox2.Checked == true ? false : true;
            


            if ((checkBox2.Checked == true) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a"))
            {

                // When 1a is selected, the 2a item sits two visible nodes below it. Its answers
                // are reset because biological no longer needs a control.
                ContentItemRecord1 itemRecord2 = treeViewMain.SelectedNode.NextVisibleNode.NextVisibleNode.Tag as ContentItemRecord1;
                if (itemRecord2 != null)
                {
                    itemRecord2.checkBox1 = false;
                    itemRecord2.checkBox2 = false;
                }


                // Biological is removed from the category choices once it is marked "No".
                comboBox1.Items.Remove("Biological");
                if (treeViewMain.SelectedNode != null)
                    Click_NoButton("Biological");
            }


            // This runs before the 2a checks, so when all three boxes are "No" the subtree may
            // already be gone and the selection changed.
            checkBox246a();
            if ((checkBox2.Checked == true) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a"))
            {
                // From 2a, the matching 1a item is found two visible nodes back.
                ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.PrevVisibleNode.PrevVisibleNode.Tag as ContentItemRecord1;

                if (((itemRecord3.checkBox4 == true) || !(itemRecord3.checkBox4) && (this.checkBox4.Checked == true)) &&
                    ((itemRecord3.checkBox6 == true) || !(itemRecord3.checkBox6) && (this.checkBox6.Checked == true)))
                {
                    checkBox246b();
                }
            }


            if ((checkBox2.Checked == false) && (treeViewMain.SelectedNode.Text.Substring(0, 2) == "2a"))
            {
                ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                itemRecord3.checkBox2 = false;


                checkBox246c(itemRecord3);

                treeNodeRefresh();
            }


            // If any category is not "No" and 1a has lost its follow-up subheading, the chain is
            // rebuilt. This only runs when 1a is selected, so it does not overlap with the 2a
            // branches.
            if ((checkBox2.Checked != true) || (checkBox4.Checked != true) || (checkBox6.Checked != true))
                if ((treeViewMain.SelectedNode.Text.Substring(0, 2) == "1a") &&
                    ((treeViewMain.SelectedNode.NextVisibleNode == null) || (treeViewMain.SelectedNode.NextVisibleNode.Text != "Determining if preventive controls are required for a given process step")))
                {


                    ContentItemRecord1 itemRecord3 = treeViewMain.SelectedNode.Tag as ContentItemRecord1;
                            itemRecord3.checkBox2 = false;
                    



                    checkBox246d(itemRecord3);

                        treeNodeRefresh();
                   
                }
        }
    }
}
