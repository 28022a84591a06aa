using System;
using System.Data;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using System.Linq;
using System.Diagnostics;
using PlanBuilder.Forms;

namespace PlanBuilder.Controls
{
	public partial class BasicPlan2 : UserControl
	{

        // Button to add ingredients
        private void buttonAddIngredient_Click(object sender, EventArgs e)
        {
            // One MessageB variable serves both validation errors. Each error shows modally and
            // returns before any record is created.
            MessageB box;

            //check for empty box entry
            if (string.IsNullOrWhiteSpace(textBoxIngredientName.Text))
            {
                box = new MessageB("Ingredient Name is Missing! Ingredient Name Cannot be Blank.", "Error", "OK", "Error");
                box.ShowDialog();
                return;
            }

            // This assumes a tree node is selected. If SelectedNode is null, reading Tag throws
            // NullReferenceException. If the node's Tag is not a ContentItemRecord, the "as" cast
            // yields null and that null is passed on to FindSubHeading.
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
                // The three default sub-headings are created in the order 5, 4, 3, and all share
                // the current sub-heading as parent. Each of the later content items is attached
                // by id to one of these, so they must exist before the items are created.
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

                // The ingredient's own sub-heading has an empty index and the typed name as its
                // label. Only question 2c is attached to it; everything else goes under the shared
                // default sub-headings.
                SubHeadingXML subHead = GuidanceManager.Instance.CreateResponseSubHeading("", textBoxIngredientName.Text, Text, Help, currentSubHeading.id);

                // Default Content Item Response Instance - Created for 'Supplier is a qualified facility'
                Question1 = "Is the supplier a qualified facility, a farm that grows produce that is not covered under 21 CFR Part 112 – Standards for the Growing, Harvesting, Packing, and Holding of Produce for Human Consumption, or a shell egg producer not subject to 21 CFR Part 118 - Production, Storage, and Transportation of Shell Eggs – because it has fewer than 3,000 laying hens?";
                Guidance1 = "";
                Question = "";
                Index = "2c";
                // Parented to subHead, the ingredient's own sub-heading, not to one of the top
                // sub-headings.
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, subHead.id);

                // Default Content Item Response Instance - Created for 'Procedures for Receiving Raw Materials'
                Question1 = "Describe the procedures for receiving raw material(s) or ingredient(s) from an approved supplier.  Instead of describing the procedures here, you could upload supporting information in the “Supporting Documents” tab.";
                Guidance1 = "You must establish and follow the written procedures for receiving raw materials and ingredients (21 CFR 117.475(c)(4)). The written procedures for receiving raw materials and ingredients must ensure that such products are only received from approved suppliers (or from unapproved suppliers on a temporary basis). You must also document that the written procedures are being followed.";
                Question = "";
                Index = "4a";
                // Attached to topSubHead1, the index "4" procedures sub-heading.
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead1.id);

                // Default Content Item Response - Created for 'Existing Records'
                Question1 = "The receiving facility must document the following in records:";
                Guidance1 = "";
                Question = "";
                Index = "5a";
                // Attached to topSubHead, the index "5" records sub-heading.
                GuidanceManager.Instance.CreateResponseContentItem(Index, Question1, Guidance1, Question, topSubHead.id);

                // Sets the section number that the letter suffixes below are built on. All items
                // from here to the end of the block go under topSubHead2, the "Potential Supplier
                // Information" sub-heading with index "3".
                Index = "3";
                Question1 = "What action will be taken if you find that the supplier is not controlling the hazard?";
                Guidance1 = "If you discover that the supplier is not controlling the hazards, you must document the finding and take appropriate action to ensure that the raw material or ingredient from the supplier does not cause your final product to be adulterated under Section 402 or misbranded under Section 403(w) of the FD&&C Act. While the specific actions you take in response to nonconformance will depend on the circumstances and the specific root cause of the nonconformance, you may have developed some general procedures you will follow, which you can list here.";
                Question = "Supplier verification activities when the supplier is subject to modified requirements";
                // Index is "3" from the line above, so Substring(0, 1) keeps the "3" and appends
                // the letter, giving "3m". Each later item does the same with the previous value
                // ("3m" becomes "3l", then "3k", down to "3a"). This works only while the section
                // number is a single character, and Index must not be empty here or Substring
                // throws.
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
                // The guidance text names questions 3j and 3k. Those indices must stay as created
                // below for the directions in this text to match the tree.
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

            // The tree is rebuilt first so the new records appear. The binding source is then
            // re-pointed at the fresh item list, and only after that is the selection updated
            // against the rebuilt nodes.
            LoadTreeNodes(true);
            contentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();
            textBoxIngredientName.Text = "";
            UpdateSelectedTreeNode();
        }


        // button to add supplier
        private void buttonAddSupplier1_Click(object sender, EventArgs e)
        {
            // Both checks below return before anything is created or the text boxes are cleared,
            // so a rejected name stays in the box for correction.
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

            // This relies on the fixed tree shape, where the second child of the root holds the
            // supplier HeadingXML. If the tree has fewer nodes, it throws
            // ArgumentOutOfRangeException. A Tag that is not a HeadingXML leaves headingSubj null,
            // and reading its label below then throws.
            HeadingXML headingSubj = treeViewMain.Nodes[0].Nodes[1].Tag as HeadingXML;
            // The supplier name and comments are stored as one heading text, joined by the "@@@"
            // separator. For example, "Acme" with the comment "bulk" becomes "Acme@@@bulk".
            string contactText = textBoxSupplierName.Text + "@@@" + textBoxComments.Text;

            // The boxes can be cleared here because contactText has already captured their values.
            textBoxSupplierName.Text = "";
            textBoxComments.Text = "";
            TreeNode currentSelected = treeViewMain.SelectedNode;
            // When the selected node sits under "6. Using unapproved suppliers", the heading two
            // levels up is used instead. That sends the supplier into the unapproved branch below.
            // If the selected node is a root node, Parent is null and this line throws. If no node
            // is selected at all, it throws as well.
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
                // Approved suppliers get sub-heading "2" with a single placeholder item "2b".
                // Unapproved suppliers get "6" and "6c" instead.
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
                do
                {
                    i++;
                } while (treeViewMain.Nodes[0].Nodes[i].Text != "Unapproved Suppliers");

                // Selects the first child of the node after "Unapproved Suppliers". This requires
                // that such a node exists and has at least one child.
                treeViewMain.SelectedNode = treeViewMain.Nodes[0].Nodes[i+1].Nodes[0];

            } // end if...else statement

        } // end event

        // Fix for dual click requirement.
		private void dataGridViewSupplier_MouseLeave(object sender, EventArgs e)
		{
			// Moving focus to the heading label when the pointer leaves the grid takes focus off
			// the grid before the next click elsewhere.
			this.labelHeading.Select();
		}

        private void checkBoxExportComments_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is saved under the PRINT_CHECKLISTS option on every change, so
            // each toggle writes through at once rather than on close.
            GuidanceManager.Instance.UpdateOptionItem(ConfigXML.PRINT_CHECKLISTS, this.checkBoxExportComments.Checked);
        }

	
	
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
