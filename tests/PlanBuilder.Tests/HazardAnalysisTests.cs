/*
 * Drives the real MainForm on its second tab and checks the hazard analysis pages both through the
 * controls and through GuidanceManager.Instance's plan. The helpers reach private controls by
 * field name with Ui.Field and pick tree nodes by text prefix. Actions that may show message boxes
 * run inside Answering, which accepts each dialog and collects its text; an empty list shows that
 * nothing was asked. Later helpers build on earlier ones: AddStep and the tests select nodes
 * through Select, which uses Part. Steps, hazards and answers are then edited through the
 * on-screen controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PlanBuilder.Controls;
using PlanBuilder.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using Xunit;

namespace PlanBuilder.Tests
{
    public class HazardAnalysisTests
    {
        internal static MainForm Start()
        {
            // Relative paths used while the form runs then resolve against the test output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            MainForm form = new MainForm();
            form.Show();
            // Index 1 is the tab holding the hazard analysis control. DoEvents lets the tab change
            // be handled before the tests touch it.
            Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            Application.DoEvents();
            return form;
        }

        internal static T Part<T>(MainForm form, string name)
        {
            return Ui.Field<T>(Ui.Field<HazardAnalysis>(form, "hazardAnalysis"), name);
        }

        /// <summary>
        /// Walks the whole tree depth first, yielding each node before its children.
        /// </summary>
        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        internal static TreeNode Select(MainForm form, string text)
        {
            TreeView tree = Part<TreeView>(form, "treeViewMain");
            // First throws if no node text starts with the prefix, so a missing node fails the
            // test at this point.
            TreeNode node = Nodes(tree.Nodes).First(n => n.Text.StartsWith(text));
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Runs the action, pressing OK or Yes on every message it shows; returns their texts.
        /// </summary>
        internal static List<string> Answering(Action action)
        {
            var said = new List<string>();
            Ui.Answer(f =>
            {
                said.Add(string.Join(" ", Ui.All(f).OfType<Label>().Select(l => l.Text)));
                // "Yes" is pressed whenever the dialog offers it, and "OK" otherwise. The text
                // recorded for each dialog is all of its labels joined by spaces.
                Ui.Click(f, Ui.All(f).OfType<Button>().Any(b => b.Text == "Yes") ? "Yes" : "OK");
            }, action);
            return said;
        }

        internal static List<string> AddStep(MainForm form, string name)
        {
            Select(form, "1. Add each process step");
            Part<TextBox>(form, "textBoxProductName").Text = name;
            // Selecting the "1. Add each process step" node brings up the name box and the Add
            // button.
            return Answering(() => Part<Button>(form, "buttonAddProduct").PerformClick());
        }

        static ContentItemRecord1 Record(string step, string label)
        {
            // Looks up the section 3 record by step label and item number; First throws if there
            // is none.
            return GuidanceManager.Instance.GetResponseItems3().First(r => r.headingLabel == step && r.itemNumberLabel == label);
        }

        internal static void AddHazard(MainForm form, string type, string name)
        {
            // comboBox1 gives the hazard type and textBox1 the hazard name. Any messages are
            // accepted and thrown away.
            Part<ComboBox>(form, "comboBox1").SelectedItem = type;
            Part<TextBox>(form, "textBox1").Text = name;
            Answering(() => Part<Button>(form, "buttonAddNumber").PerformClick());
        }

        [Fact]
        public void StepsAreAddedAndBlankOrDuplicateNamesRefused()
        {
            using (MainForm form = Start())
            {
                // A name of only a space is refused with a "Cannot be Blank" message.
                Assert.Contains("Cannot be Blank", AddStep(form, " ").Single());
                Assert.Empty(AddStep(form, "Milk: Step01: Receiving"));
                Assert.Contains("already exists", AddStep(form, "Milk: Step01: Receiving").Single());
                Assert.Empty(AddStep(form, "Milk: Step02: Storage"));
                // A new step is expected to go right after "Hazard Analysis", ahead of earlier
                // steps.
                Assert.Equal(new[] { "Hazard Analysis", "Milk: Step02: Storage", "Milk: Step01: Receiving" }, GuidanceManager.Instance.Response.items1.Select(h => h.label));
                // Each new step gets the items 1a, 2a, 2b and 2c.
                Assert.Equal(new[] { "1a", "2a", "2b", "2c" }, GuidanceManager.Instance.GetResponseItems3().Where(r => r.headingLabel == "Milk: Step01: Receiving").Select(r => r.itemNumberLabel));
                Assert.Contains(Nodes(Part<TreeView>(form, "treeViewMain").Nodes), n => n.Text == "Milk: Step01: Receiving");
            }
        }

        [Fact]
        public void HazardQuestionsAreAnsweredWithComments()
        {
            using (MainForm form = Start())
            {
                AddStep(form, "Milk: Step01: Receiving");
                Select(form, "1a.");
                Ui.Click(Part<CheckBox>(form, "checkBox1"));
                Part<TextBox>(form, "textBoxCommentsBH").Text = "Listeria";
                Ui.Click(Part<CheckBox>(form, "checkBox4"));
                Ui.Click(Part<CheckBox>(form, "checkBox6"));
                ContentItemRecord1 answer = Record("Milk: Step01: Receiving", "1a");
                Assert.True(answer.checkBox1);
                Assert.True(answer.checkBox4);
                Assert.True(answer.checkBox6);
                Assert.False(answer.checkBox2);
                Assert.Equal("Listeria", answer.comments1);

                // Unticking checkBox1 must also clear comments1 to an empty string, not only the
                // box.
                Ui.Click(Part<CheckBox>(form, "checkBox1"));
                Assert.False(answer.checkBox1);
                Assert.Equal("", answer.comments1);

                Select(form, "Identifying known");
                // On the sub-heading node each box is ticked and unticked, and any prompt is
                // accepted. The test passes as long as nothing throws.
                Answering(() =>
                {
                    foreach (string box in new[] { "checkBox1", "checkBox3", "checkBox5" })
                    {
                        Ui.Click(Part<CheckBox>(form, box));
                        Ui.Click(Part<CheckBox>(form, box));
                    }
                });
            }
        }

        [Fact]
        public void NoAnswersTakeAwayTheLaterQuestionsAndUndoingBringsThemBackInOrder()
        {
            using (MainForm form = Start())
            {
                AddStep(form, "Milk: Step01: Receiving");
                string[] all = { "Identifying known or reasonably foreseeable hazards", "Determining if preventive controls are required for a given process step",
                    "Identifying appropriate preventive controls", "Identifying at which processing step the preventive control will be applied" };
                Func<IEnumerable<string>> labels = () => GuidanceManager.Instance.Response.items1[1].items.Select(x => x.label);
                Select(form, "1a.");
                Answering(() =>
                {
                    // checkBox2 is clicked a second time at the end, so the four clicks must leave
                    // every sub-heading in place.
                    foreach (string box in new[] { "checkBox2", "checkBox4", "checkBox6", "checkBox2" })
                        Ui.Click(Part<CheckBox>(form, box));
                });
                Assert.Equal(all, labels());

                Ui.Click(Part<CheckBox>(form, "checkBox1"));
                AddHazard(form, "Biological", "Salmonella");
                Answering(() => Select(form, "2a."));
                // Answering No at 2a is expected to remove the sub-headings after the first two,
                // while the bound record stays on 2a of the same step.
                Answering(() => Ui.Click(Part<CheckBox>(form, "checkBox2")));
                Assert.Equal(all.Take(2), labels());
                ContentItemRecord1 current = (ContentItemRecord1)Ui.Field<BindingSource>(Ui.Field<HazardAnalysis>(form, "hazardAnalysis"), "contentItemRecordBindingSource").Current;
                Assert.Equal(new[] { "Milk: Step01: Receiving", "2a" }, new[] { current.headingLabel, current.itemNumberLabel });
                // Reversing those answers must bring the removed sub-headings back in their
                // original order.
                Answering(() =>
                {
                    foreach (string box in new[] { "checkBox2", "checkBox4", "checkBox4" })
                        Ui.Click(Part<CheckBox>(form, box));
                });
                Assert.Equal(all, labels());
            }
        }

        [Fact]
        public void HazardGridTakesHazardsAndPreventiveControls()
        {
            using (MainForm form = Start())
            {
                AddStep(form, "Milk: Step01: Receiving");
                Select(form, "1a.");
                Ui.Click(Part<CheckBox>(form, "checkBox1"));
                Ui.Click(Part<CheckBox>(form, "checkBox4"));
                Ui.Click(Part<CheckBox>(form, "checkBox6"));
                AddHazard(form, "Biological", "Salmonella");
                // Adding the same hazard twice must leave a single row.
                AddHazard(form, "Biological", "Salmonella");
                HeadingXML1 step = GuidanceManager.Instance.Response.items1.Single(h => h.label == "Milk: Step01: Receiving");
                Assert.Equal("Salmonella", step.CheckList.Single().HazardName);
                AddHazard(form, "Biological", "Listeria");
                AddHazard(form, "Biological", "Norovirus");
                DataGridView grid = Part<DataGridView>(form, "dataGridView1");
                // Finds where column 1 of the Norovirus row is drawn and clicks 5 pixels inside
                // it.
                Rectangle cell = grid.GetCellDisplayRectangle(1, grid.Rows.Cast<DataGridViewRow>().Single(r => ((HACheckListXML1)r.DataBoundItem).HazardName == "Norovirus").Index, false);
                foreach (string mouse in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(mouse, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
                Answering(() => Part<Button>(form, "buttonDeleteNumber").PerformClick());
                Assert.Equal(new[] { "Salmonella", "Listeria" }, step.CheckList.Select(c => c.HazardName));
                // The flow panel's height here is the reference that it must return to after
                // visiting 2a.
                int entryHeight = Part<FlowLayoutPanel>(form, "flowLayoutPanel2").Height;

                step.CheckList[0].cb2aY = true;
                step.CheckList[0].HazardComment = "Raw milk";
                step.CheckList[1].cb2aN = true;
                step.CheckList[1].HazardComment = "Killed later";
                Select(form, "2a.");
                Assert.True(grid.Visible);
                Select(form, "1a.");
                // Going back to 1a must restore the panel height recorded earlier.
                Assert.Equal(entryHeight, Part<FlowLayoutPanel>(form, "flowLayoutPanel2").Height);
                List<string> said = Answering(() =>
                {
                    Select(form, "2b.");
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                });
                // Opening 2b and moving to the first cell must raise no dialog.
                Assert.Empty(said);
                Assert.True(grid.Visible);
                int yes = grid.Rows.Cast<DataGridViewRow>().Single(r => ((HACheckListXML1)r.DataBoundItem).cb2aY).Index;
                // With two rows, 1 - yes is the index of the row not answered yes. Clicking it
                // leaves that row's preventive control comment read-only, while the yes row's
                // comment stays editable.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1 - yes) });
                Assert.False(grid.Rows[yes].Cells["PreventiveControlComment"].ReadOnly);
                Assert.True(grid.Rows[1 - yes].Cells["PreventiveControlComment"].ReadOnly);
                grid.CurrentCell = grid.Rows[yes].Cells[0];
                Part<ComboBox>(form, "comboBox1").SelectedItem = "Process PC";
                // With the yes row current, adding "Process PC" must assign that control to the
                // Salmonella hazard.
                Answering(() => Part<Button>(form, "buttonAddNumber").PerformClick());
                HACheckListXML1 salmonella = step.CheckList.Single(c => c.HazardName == "Salmonella");
                Assert.Equal("Process PC", salmonella.PreventiveControlName);
                salmonella.cb2dY = true;
                // Once cb2dY is set, the lookup by control name returns the step label.
                Assert.Equal("Milk: Step01: Receiving", GuidanceManager.Instance.CreateListHazardByIDs("Process PC").Single()[0]);
            }
        }

        [Fact]
        public void NoToEveryCategoryKeepsTheStepAndTheTreePosition()
        {
            using (MainForm form = Start())
            {
                for (int i = 1; i <= 6; i++)
                    AddStep(form, "Milk: Step0" + i + ": Step " + i);
                TreeView tree = Part<TreeView>(form, "treeViewMain");
                // Nodes[0].Nodes[0] is the first item under Step04's first sub-heading. It is
                // selected directly so that its answers can be set.
                TreeNode answered = Select(form, "Milk: Step04").Nodes[0].Nodes[0];
                tree.SelectedNode = answered;
                // Scrolls bar 1 of the tree and keeps the resulting position, which must still
                // hold after the answers.
                TreeViewScroll.SetScrollPos(tree.Handle, 1, 12, true);
                int top = TreeViewScroll.GetScrollPos((int)tree.Handle, 1);
                Assert.NotEqual(0, top);
                var said = Answering(() =>
                {
                    Ui.Click(Part<CheckBox>(form, "checkBox2"));
                    Ui.Click(Part<CheckBox>(form, "checkBox4"));
                    Ui.Click(Part<CheckBox>(form, "checkBox6"));
                });
                Application.DoEvents();
                Assert.Empty(said);
                // Answering No to every category keeps the step and only its first sub-heading,
                // raises no dialog, and keeps 1a selected with the tree node's Tag matching the
                // bound record.
                Assert.Equal(new[] { "Identifying known or reasonably foreseeable hazards" }, GuidanceManager.Instance.Response.items1.Single(h => h.label.StartsWith("Milk: Step04")).items.Select(x => x.label));
                ContentItemRecord1 current = (ContentItemRecord1)Ui.Field<BindingSource>(Ui.Field<HazardAnalysis>(form, "hazardAnalysis"), "contentItemRecordBindingSource").Current;
                Assert.Equal(new[] { "Milk: Step04: Step 4", "1a" }, new[] { current.headingLabel, current.itemNumberLabel });
                Assert.Same(current, tree.SelectedNode.Tag);
                Assert.Equal(top, TreeViewScroll.GetScrollPos((int)tree.Handle, 1));
            }
        }

        [Fact]
        public void AStepIsDeletedFromItsMenu()
        {
            using (MainForm form = Start())
            {
                AddStep(form, "Milk: Step01: Receiving");
                Select(form, "Milk: Step01: Receiving");
                Assert.NotNull(Part<TreeView>(form, "treeViewMain").ContextMenuStrip);
                // Pressing Cancel in the confirmation must leave both headings in items1.
                Ui.Answer(f => Ui.Click(f, "Cancel"), () => Part<ToolStripMenuItem>(form, "deleteStepToolStripMenuItem").PerformClick());
                Assert.Equal(2, GuidanceManager.Instance.Response.items1.Count);
                Answering(() => Part<ToolStripMenuItem>(form, "deleteStepToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "Hazard Analysis" }, GuidanceManager.Instance.Response.items1.Select(h => h.label));
                Assert.DoesNotContain(Nodes(Part<TreeView>(form, "treeViewMain").Nodes), n => n.Text.StartsWith("Milk"));
            }
        }

        [Fact]
        public void ProductStepsAreImportedInImportMode()
        {
            using (MainForm form = Start())
            {
                GuidanceManager gm = GuidanceManager.Instance;
                // The mode is set before the save and reopen, so the reopened form shows the
                // import button.
                gm.SetHazardAnalysisCheck("import");
                gm.Response.productSteps.Add(new PSProdSteps { iid = "p1", ProductName = "Milk", StepNumber = "1", StepName = "Receiving" });
                gm.Response.productSteps.Add(new PSProdSteps { iid = "p2", ProductName = "Milk", StepNumber = "2", StepName = "Storage" });
                string file = Path.Combine(TestSetup.TempDir(), "Import.xml");
                form.SavePlanTo(file);
                form.OpenPlan(file);

                Select(form, "1. Add each process step");
                Assert.True(Part<Button>(form, "buttonImportStep").Visible);
                Answering(() => Part<Button>(form, "buttonImportStep").PerformClick());
                // Each imported heading carries its product step's iid. The label pads the step
                // number to two digits, as in "Step 01".
                Assert.Equal(new[] { "p1", "p2" }, gm.Response.items1.Where(h => h.label != "Hazard Analysis").Select(h => h.iid).OrderBy(i => i));
                Assert.Contains(gm.Response.items1, h => h.label == "Milk: Step 01: Receiving");
            }
        }

        [Fact]
        public void HazardAnswersAreKeptThroughSaveAndReopen()
        {
            using (MainForm form = Start())
            {
                AddStep(form, "Milk: Step01: Receiving");
                Select(form, "1a.");
                Ui.Click(Part<CheckBox>(form, "checkBox3"));
                Part<TextBox>(form, "textBoxCommentsCH").Text = "Cleaning agents";
                AddHazard(form, "Chemical", "Detergent");
                string file = Path.Combine(TestSetup.TempDir(), "Hazards.xml");
                form.SavePlanTo(file);
                form.NewPlan();
                // After NewPlan the plan holds only the "Hazard Analysis" heading, so everything
                // checked below must come from the reopened file.
                Assert.Single(GuidanceManager.Instance.Response.items1);

                form.OpenPlan(file);
                HeadingXML1 step = GuidanceManager.Instance.Response.items1.Single(h => h.label == "Milk: Step01: Receiving");
                Assert.Equal("Detergent", step.CheckList.Single().HazardName);
                Assert.True(Record("Milk: Step01: Receiving", "1a").checkBox3);
                Select(form, "1a.");
                Assert.Equal("Cleaning agents", Part<TextBox>(form, "textBoxCommentsCH").Text);
                // The saved hazard must also appear in the plan report as "HazardName: Detergent".
                Assert.Contains("HazardName: Detergent", ReportTests.OpenPlanReport(form));
            }
        }
    }
}
