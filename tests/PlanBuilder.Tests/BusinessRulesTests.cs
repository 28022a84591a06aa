/*
 * Tests the business rules through GuidanceManager, and every test starts from
 * TestSetup.NewPlan(), which returns a manager holding a new plan built from guidance. Each test
 * calls the manager's create, update and delete methods. It then checks the outcome twice: once in
 * the flattened record lists from GetResponseItems and its numbered variants, and once directly in
 * the Response tree, which shows that record setters write through to the XML objects. Save and
 * reload go through files under TestSetup.TempDir(). The guidance test uses
 * GuidanceEditorManager.Instance and GuidanceManager.Instance directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using PlanBuilderBRL;
using PlanBuilderDAL;
using Xunit;

namespace PlanBuilder.Tests
{
    public class BusinessRulesTests
    {
        [Fact]
        public void NewPlanFillsEverySectionFromGuidance()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            // The default supply-chain guidance is expected to give exactly these item numbers, in
            // this order.
            Assert.Equal(new[] { "1a", "1b", "2a", "6a", "6b" }, gm.GetResponseItems().Select(r => r.itemNumberLabel));
            // Each of the nine numbered section getters returns ContentItemRecord1 lists, and a
            // new plan must fill every one of them.
            var sections = new Func<List<ContentItemRecord1>>[] { gm.GetResponseItems1, gm.GetResponseItems2, gm.GetResponseItems3, gm.GetResponseItems4,
                gm.GetResponseItems5, gm.GetResponseItems6, gm.GetResponseItems7, gm.GetResponseItems8, gm.GetResponseItems9 };
            Assert.All(sections, s => Assert.NotEmpty(s()));
            Assert.Equal("Preliminary Steps", gm.GetResponseItems1()[0].headingLabel);
            Assert.Equal("Hazard Analysis", gm.GetResponseItems3()[0].headingLabel);
            // A new plan starts in "manual" hazard analysis mode; the import test switches it to
            // "import".
            Assert.Equal("manual", gm.GetHazardAnalysisCheck());
            Assert.Equal(6, gm.Response.responsePlan.emergencyContacts.Count);
            // Section 5 tree nodes must carry the items5 heading labels in the same order, so the
            // node text comes straight from the label.
            Assert.Equal(gm.Response.items5.Select(h => h.label), gm.CreateTreeNodeList5().Select(n => n.Text));
        }

        [Fact]
        public void PlanIsSavedWithItsFoldersAndReopened()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            gm.GetResponseItems()[0].comment = "kept";
            string file = Path.Combine(TestSetup.TempDir(), "Bakery.xml");
            // The save is expected to clear ResponseUpdated and put the file at the top of
            // Config.recentFiles.
            gm.SaveResponseToFile(file);
            Assert.True(gm.MakePlanDocumentsDirectory());
            Assert.False(gm.ResponseUpdated);
            // The documents folder is built from the plan file's directory, the file name without
            // its extension and "Documents", so Bakery.xml gives Bakery/Documents beside it.
            Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(file), "Bakery", "Documents")));
            Assert.Equal(file, gm.Config.recentFiles[0]);

            // Replacing the plan with a fresh one first means the comment can only come back
            // through LoadResponseFromFile.
            gm.CreateNewResponse(false);
            gm.LoadResponseFromFile(file);
            Assert.Equal("kept", gm.GetResponseItems()[0].comment);
            Assert.Equal(file, gm.ResponseFileName);
            Assert.True(gm.PlanDocumentsDirectoryExists());

            // Adding another file pushes the plan down, and re-adding the plan must move it back
            // to the front with no second copy of the same path.
            gm.UpdateRecentFileList("other.xml");
            gm.UpdateRecentFileList(file);
            Assert.Equal(file, gm.Config.recentFiles[0]);
            Assert.Contains("other.xml", gm.Config.recentFiles);
            Assert.Single(gm.Config.recentFiles, file);
        }

        /// <summary>
        /// Builds a supplier the same way the supply-chain tests need it: a heading named with the
        /// "@@@" suffix, created with the anchor heading's id, then an "Add Ingredient" sub-heading
        /// with the given index, and one content item under that. Only the heading is returned;
        /// callers reach the sub-heading as supplier.items[0].
        /// </summary>
        static HeadingXML AddSupplier(GuidanceManager gm, string name, HeadingXML anchor, string index, string item)
        {
            HeadingXML supplier = gm.CreateResponseHeading(name + "@@@", anchor.id);
            SubHeadingXML sub = gm.CreateResponseSubHeading(index, "Add Ingredient", "", "", supplier.id);
            gm.CreateResponseContentItem(item, "Add Ingredient", "", "", sub.id);
            return supplier;
        }

        [Fact]
        public void SupplyChainSuppliersIngredientsAndCheckList()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            HeadingXML approved = gm.Response.items.Single(h => h.label == "Using approved suppliers");
            HeadingXML acme = AddSupplier(gm, "Acme", approved, "2", "2b");
            // The name check ignores case ("ACME" matches "Acme") and matches without the "@@@"
            // suffix that the stored label carries.
            Assert.True(gm.DuplicateSupplierName("ACME"));
            Assert.False(gm.DuplicateSupplierName("Zenith"));
            ContentItemRecord addIngredient = gm.GetResponseItems().Single(r => r.headingLabel == "Acme@@@");
            int changes = 0;
            addIngredient.PropertyChanged += (s, e) => changes++;
            // The formatted label is built from the index "2", a period and a space, the name
            // without "@@@", a newline and the sub-heading label. The raw headingLabel keeps the
            // suffix. Reading both must raise no PropertyChanged.
            Assert.Equal("2. Acme\nAdd Ingredient", addIngredient.headingFormattedLabel);
            Assert.Equal("Acme@@@", addIngredient.headingLabel);
            Assert.Equal(0, changes);

            // Ingredients go under the supplier's first sub-heading, the "Add Ingredient" one
            // created by AddSupplier.
            SubHeadingXML ingredient = gm.CreateResponseSubHeading("", "Flour", "", "", acme.items[0].id);
            gm.CreateResponseContentItem("2c", "Is the supplier a qualified facility?", "", "", ingredient.id);
            Assert.True(gm.DuplicateIngName(acme.label, "Flour"));
            Assert.Contains("Flour", gm.GetFilteredResponseItems3ps());

            var checkList = new List<CheckListXML> { new CheckListXML { content = "(1) Supplier approval", cb1 = true } };
            // The checklist is attached to the ingredient sub-heading. Looking it up from the 2c
            // record must return that same list instance, and one ticked cb1 row counts as
            // complete.
            gm.ResponseCheckList(checkList, ingredient);
            ContentItemRecord record = gm.GetResponseItems().Single(r => r.itemNumberLabel == "2c");
            Assert.Same(checkList, gm.GetResponseCheckList(null, record));
            Assert.True(gm.GetCompleteCheckList(record));

            HeadingXML unapproved = gm.Response.items.Single(h => h.label == "Unapproved Suppliers");
            // A supplier under "Unapproved Suppliers" is expected to be removed by
            // DeleteUnapprovedSuppliers, while the approved supplier stays.
            AddSupplier(gm, "Shady", unapproved, "6", "6c");
            Assert.True(gm.DuplicateSupplierName("shady"));
            gm.DeleteUnapprovedSuppliers();
            Assert.False(gm.DuplicateSupplierName("Shady"));
            Assert.True(gm.DuplicateSupplierName("Acme"));
        }

        [Fact]
        public void HazardAnalysisStepWithCheckListIsAddedAndDeleted()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            HeadingXML1 hazardAnalysis = gm.Response.items1.Single(h => h.label == "Hazard Analysis");
            // The last argument "7" is what CreateList3ByIDs later returns for the step's label.
            // The new step is appended after "Hazard Analysis" in items1.
            HeadingXML1 step = gm.CreateResponseHeading3("Cooking", hazardAnalysis.id, false, "7");
            SubHeadingXML1 sub = gm.CreateResponseSubHeading3("", "Identifying known or reasonably foreseeable hazards", "", "", step.id);
            gm.CreateResponseContentItem3("1a", "Identify the hazards.", "", "", sub.id, false);
            Assert.Equal(new[] { "Hazard Analysis", "Cooking" }, gm.Response.items1.Select(h => h.label));
            Assert.Equal("7", gm.CreateList3ByIDs()["Cooking"]);
            Assert.Contains(gm.GetResponseItems3(), r => r.itemNumberLabel == "1a" && r.headingLabel == "Cooking");

            var rows = new List<HACheckListXML1> { new HACheckListXML1 { HazardType = "Biological", HazardName = "Salmonella", cb2aY = true, PreventiveControlName = "Process", cb2dY = true } };
            // As with the supply-chain checklist, the hazard rows are stored by reference on the
            // step heading.
            gm.ResponseHACheckList(rows, step);
            Assert.Same(rows, gm.GetResponseHACheckList(null, step));
            List<HACheckBox> report = gm.GetFilteredResponseItems3hc();
            Assert.Equal("Salmonella", report.Single(r => r.HazardType == "Biological").HazardName);
            // The report is expected to hold three rows, and only the Biological one carries the
            // hazard name entered here.
            Assert.Equal(3, report.Count);
            // Because the row names "Process" as its preventive control and sets cb2dY, the lookup
            // yields one entry whose first element is the step label.
            Assert.Equal("Cooking", gm.CreateListHazardByIDs("Process").Single()[0]);

            // Deleting by id must remove the step's entry from the id list and all of its records
            // from section 3.
            gm.DeleteResponseHeading3(step.id);
            Assert.Empty(gm.CreateList3ByIDs());
            Assert.DoesNotContain(gm.GetResponseItems3(), r => r.headingLabel == "Cooking");
        }

        [Fact]
        public void AnswersReachThePlanAndMarkCompletion()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            ContentItemRecord first = gm.GetResponseItems().Single(r => r.itemNumberLabel == "1a");
            string subHeadingId = first.subHeadingID;
            // In the default plan this sub-heading holds 1a and 1b. Marking 1a doingNow alone
            // leaves it incomplete, and ignoring 1b completes it, so each item must be either done
            // or ignored.
            Assert.False(gm.Completed(subHeadingId));
            first.doingNow = true;
            Assert.True(first.ContentItem.doingNow);
            Assert.False(gm.Completed(subHeadingId));
            gm.GetResponseItems().Single(r => r.itemNumberLabel == "1b").ignore = true;
            Assert.True(gm.Completed(subHeadingId));
            // The path is heading, sub-heading, question, second content item, which is where 1b
            // lives.
            Assert.True(gm.Response.items[0].items[0].items[0].items[1].ignore);

            ContentItemRecord1 gmp = gm.GetResponseItems4()[0];
            gmp.checkBox1 = true;
            gmp.comment = "Hair nets";
            // Section 4 records write through to the items2 tree, not to items4.
            Assert.True(gm.Response.items2[0].items[0].items[0].items[0].checkBox1);
            Assert.Equal("Hair nets", gm.Response.items2[0].items[0].items[0].items[0].comment);
            Assert.Equal(gmp.subHeadingID, gmp.parentID);

            HeadingXML acme = AddSupplier(gm, "Acme", gm.Response.items.Single(h => h.label == "Using approved suppliers"), "2", "2b");
            SubHeadingXML ingredient = gm.CreateResponseSubHeading("", "Sugar", "", "", acme.items[0].id);
            gm.CreateResponseContentItem("2c", "Qualified facility?", "", "", ingredient.id);
            gm.ResponseCheckList(new List<CheckListXML> { new CheckListXML { content = "(1) Written assurance", cb1 = true } }, ingredient);
            gm.GetResponseItems().Single(r => r.itemNumberLabel == "2c").doingNow = true;
            // With 2c marked doingNow, the supply-chain report is expected to give one row joining
            // the supplier name without "@@@", the ingredient name, and cb1 from the checklist as
            // cbl1.
            SupplyChainCheckBox row = gm.GetSupplyChainCBL().Single();
            Assert.Equal("Acme", row.supplierName);
            Assert.Equal("Sugar", row.IngName);
            Assert.True(row.cbl1);
        }

        [Fact]
        public void ClearingTheSignatureMarksThePlanChanged()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            SignatureXML signature = gm.Signature;
            signature.sign = "J. Smith";
            signature.date = "2026-12-01";
            signature.name = "John Smith";
            // Clearing the flag first means the last assert can only pass if ClearSignatureInfo
            // sets it.
            gm.ResponseUpdated = false;
            gm.ClearSignatureInfo();
            Assert.True(string.IsNullOrEmpty(gm.Response.signature.sign));
            // The signature reference taken before clearing is emptied too, so the clear works on
            // the same object rather than replacing it.
            Assert.True(string.IsNullOrEmpty(signature.name));
            Assert.True(gm.ResponseUpdated);
        }

        [Fact]
        public void GuidanceIsEditedSavedAndUsedAsCustomGuidance()
        {
            TestSetup.NewPlan();
            GuidanceEditorManager editor = GuidanceEditorManager.Instance;
            editor.LoadGuidanceFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Guidance.xml"));
            GuidanceHeadingXML added = editor.AddNewHeading();
            // After AddNewHeading the new heading is the last item, so last is its index and the
            // moves are checked against it.
            int last = editor.Guidance.items.Count - 1;
            editor.MoveUp(added);
            Assert.Same(added, editor.Guidance.items[last - 1]);
            editor.MoveDown(added);
            Assert.Same(added, editor.Guidance.items[last]);
            added.label = "Transport";
            string file = Path.Combine(TestSetup.TempDir(), "Edited.xml");
            // Saving and reloading is what shows that the edited label is written to the file.
            editor.SaveGuidanceToFile(file);
            editor.LoadGuidanceFromFile(file);
            Assert.Equal("Transport", editor.Guidance.items.Last().label);
            editor.DeleteHeading(editor.Guidance.items.Last());
            Assert.DoesNotContain(editor.Guidance.items, h => h.label == "Transport");

            GuidanceManager gm = GuidanceManager.Instance;
            gm.CreateNewResponse(true);
            gm.UpdateResponseSubHeading(gm.Response.items[0].items[0].id, "Program basics", "", "");
            // The edited sub-heading label is saved as custom guidance. CreateNewResponse(true)
            // must then build from it, while CreateNewResponse(false) still uses the default
            // guidance text.
            gm.SaveCustomGuidanceToFile();
            gm.CreateNewResponse(true);
            Assert.Equal("Program basics", gm.Response.items[0].items[0].label);
            gm.CreateNewResponse(false);
            Assert.Equal("Requirement for a supply-chain program", gm.Response.items[0].items[0].label);
        }

        [Fact]
        public void VulnerabilitiesAndProductStepsOfAPlan()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            gm.Response.vulnerabilities.Add(new VulnerabilityXML { id = "v1", processName = "Mixing", index = "1a" });
            gm.Response.productSteps.Add(new PSProdSteps { iid = "p1", ProductName = "Salsa", StepNumber = "3", StepName = "Wash" });
            gm.Response.productSteps.Add(new PSProdSteps { iid = "p2", ProductName = "Bread", StepNumber = "12", StepName = "Bake" });
            gm.Response.documents.Add(new DocumentXML());

            // The update finds the vulnerability by id "v1" and copies highPriority and
            // mitigationSuggestions onto it.
            gm.UpdateVulnerability(new VulnerabilityXML { id = "v1", processName = "Mixing", highPriority = true, mitigationSuggestions = "Lock tanks" });
            Assert.True(gm.GetVulnerabilities().Single().highPriority);
            Assert.Equal("Lock tanks", gm.GetVulnerabilities().Single().mitigationSuggestions);
            Assert.Equal("p1", gm.GetProdStep("Salsa").Single().iid);
            Assert.Equal(2, gm.GetProdStep().Count);
            // Keys are "product: Step NN: step name" with the number padded to two digits ("3"
            // becomes "03", while "12" stays), and each value is the step's iid.
            Assert.Equal("p1", gm.GetProcessNameList()["Salsa: Step 03: Wash"]);
            Assert.Equal("p2", gm.GetProcessNameList()["Bread: Step 12: Bake"]);
            Assert.Single(gm.GetDocuments());

            // Adding through ProStep must also grow Response.productSteps. The sortable view then
            // shows the new step with an empty product name and step number "1".
            gm.ProStep.Add(new PSProdSteps { iid = "p3", ProductName = "", StepName = "Cool" });
            Assert.Equal(3, gm.Response.productSteps.Count);
            PSProdSteps cool = gm.GetSortablePS().Single(p => p.iid == "p3");
            Assert.Equal(new[] { "", "1" }, new[] { cool.ProductName, cool.StepNumber });
            // Both the plan's sortable list and a new SortableBindingList must raise exactly one
            // ListChanged, of type Reset, when sorted.
            foreach (BindingList<PSProdSteps> list in new BindingList<PSProdSteps>[] { gm.GetSortablePS(), new SortableBindingList<PSProdSteps>() })
            {
                var changes = new List<ListChangedType>();
                list.ListChanged += (s, e) => changes.Add(e.ListChangedType);
                ((IBindingList)list).ApplySort(TypeDescriptor.GetProperties(typeof(PSProdSteps))["StepName"], ListSortDirection.Ascending);
                Assert.Equal(ListChangedType.Reset, Assert.Single(changes));
            }

            SubHeadingXML strategies = gm.CreateResponseSubHeading("11", "Mitigation strategies", "", "", gm.Response.items[0].items[0].id);
            ContentItemXML linked = gm.CreateResponseContentItem("11a", "Lock the tanks", "", "", strategies.id);
            // The flag is set on the record. After the save and reload, no record may still carry
            // it.
            gm.GetResponseItems().Single(r => r.id == linked.id).fromVulnerability = true;
            string file = Path.Combine(TestSetup.TempDir(), "Linked.xml");
            gm.SaveResponseToFile(file);
            gm.CreateNewResponse(false);
            // A plan made with CreateNewResponse(false) already has items, so the reload has to
            // replace them.
            Assert.NotEmpty(gm.GetResponseItems());
            gm.LoadResponseFromFile(file);
            Assert.DoesNotContain(gm.GetResponseItems(), r => r.fromVulnerability);
        }

        [Fact]
        public void LookingUpAHeadingThatIsNotThereGivesNull()
        {
            GuidanceManager gm = TestSetup.NewPlan();
            Assert.Null(gm.FindHeading3hp("no such step"));
            var finds = new Func<string, HeadingXML1>[] { gm.FindHeading6a, gm.FindHeading2a, gm.FindHeading5a };
            Assert.All(finds, find => Assert.Null(find("Milk: Step 1: Receiving: Chemical: Lead")));
            // Setting the three lists to null checks that the lookups still return null instead of
            // failing when a list is absent.
            gm.Response.items4 = gm.Response.items5 = gm.Response.items6 = null;
            Assert.All(finds, find => Assert.Null(find("Milk: Step 1: Receiving: Chemical: Lead")));
        }

        [Fact]
        public void DatabaseInfoTellsWhetherTheFileExists()
        {
            TestSetup.NewPlan();
            string db = GuidanceManager.Instance.MasterSelfAssessmentFileName;
            // Deleting first forces the "(Does not exist)" line whatever earlier tests left
            // behind.
            File.Delete(db);
            Assert.Contains("(Does not exist)", new DbInfo().GetDatabaseInfo());
            File.WriteAllBytes(db, new byte[42]);
            List<string> lines = new DbInfo().GetDatabaseInfo();
            Assert.Contains("Size: 42 bytes", lines);
            // The file is removed again so that no later test finds it.
            File.Delete(db);
        }
    }
}
