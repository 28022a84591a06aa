/*
 * Drives the BasicPlan2 control inside MainForm, where treeViewMain lists headings, ingredients
 * and lettered questions, and selecting a node loads that question's answer controls. Helpers
 * reach the control's parts by name, walk the whole tree, and select the first node whose text
 * starts with a prefix. They also add suppliers or ingredients by typing a name and clicking an
 * add button. Tests then assert on the records in GuidanceManager.Instance.Response, which the
 * controls update as they are edited, and answer confirmation dialogs through Ui.Answer.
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
    public class SupplyChainTests
    {
        /// <summary>
        /// Unlike the Start helpers in the other test classes, this one shows the form and leaves
        /// the dirty flag as the constructor set it. The grid-visibility and drag tests here work
        /// on a displayed window.
        /// </summary>
        static MainForm Start()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Controls sit inside the basicPlan2 field, so each lookup goes through it first.
        /// </summary>
        static T Part<T>(MainForm form, string name)
        {
            return Ui.Field<T>(Ui.Field<BasicPlan2>(form, "basicPlan2"), name);
        }

        /// <summary>
        /// Pre-order walk: each node is yielded before its children, and nodes under collapsed
        /// parents are included.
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

        static TreeNode Select(MainForm form, string text)
        {
            TreeView tree = Part<TreeView>(form, "treeViewMain");
            // First throws if no node starts with the text. Where several nodes share a prefix, as
            // each ingredient has its own questions, the earliest in tree order is taken. Setting
            // SelectedNode raises the tree's selection events, loading the question as a click
            // would.
            TreeNode node = Nodes(tree.Nodes).First(n => n.Text.StartsWith(text));
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// The node selected first decides where the supplier goes: from 2a it joins the approved
        /// suppliers, from 6b the unapproved ones.
        /// </summary>
        static void AddSupplier(MainForm form, string under, string name)
        {
            Select(form, under);
            Part<TextBox>(form, "textBoxSupplierName").Text = name;
            Part<Button>(form, "buttonAddSupplier").PerformClick();
        }

        /// <summary>
        /// Ingredients are added from the first "2b. Add Ingredient" node in tree order, which in
        /// these tests belongs to the first supplier added.
        /// </summary>
        static void AddIngredient(MainForm form, string name)
        {
            Select(form, "2b. Add Ingredient");
            Part<TextBox>(form, "textBoxIngredientName").Text = name;
            Part<Button>(form, "buttonAddIngredient").PerformClick();
        }

        /// <summary>
        /// Looks a record up by its label without the dot, such as "1a"; throws if none matches.
        /// </summary>
        static ContentItemRecord Record(string label)
        {
            return GuidanceManager.Instance.GetResponseItems().First(r => r.itemNumberLabel == label);
        }

        [Fact]
        public void AnsweringAQuestionMarksItAndMovesOn()
        {
            using (MainForm form = Start())
            {
                TreeNode first = Select(form, "1a.");
                // Ticking Ignore stores the answer, gives the node the Check image and moves the
                // selection to the next question.
                Ui.Click(Part<CheckBox>(form, "checkBoxIgnore"));
                Assert.True(Record("1a").ignore);
                Assert.StartsWith("1b.", Part<TreeView>(form, "treeViewMain").SelectedNode.Text);
                Assert.Equal("Check", Nodes(Part<TreeView>(form, "treeViewMain").Nodes).First(n => n.Text.StartsWith("1a.")).ImageKey);

                // Comments reach the record as they are typed. Apply Sample Content then copies
                // the sample text into both the record and the box, with null read as empty on
                // either side.
                Part<TextBox>(form, "textBoxComments").Text = "Only flour";
                Assert.Equal("Only flour", Record("1b").comment);
                Part<Button>(form, "buttonApplySampleContent").PerformClick();
                Assert.Equal(Record("1b").sampleContent ?? "", Record("1b").comment ?? "");
                Assert.Equal(Record("1b").comment ?? "", Part<TextBox>(form, "textBoxComments").Text);
            }
        }

        [Fact]
        public void SuppliersAndIngredientsAreAddedAndBadNamesRefused()
        {
            using (MainForm form = Start())
            {
                var refused = new List<string>();
                // The handler logs the first non-empty label of each message box and dismisses it
                // with OK. Four of the six adds are refused: the whitespace supplier, "ACME" as a
                // case-insensitive repeat of "Acme", the empty ingredient, and the second "Flour".
                Ui.Answer(f => { refused.Add(((Label)Ui.All(f).OfType<Label>().First(l => l.Text.Length > 0)).Text); Ui.Click(f, "OK"); }, () =>
                {
                    AddSupplier(form, "2a.", " ");
                    AddSupplier(form, "2a.", "Acme");
                    AddSupplier(form, "2a.", "ACME");
                    AddIngredient(form, "");
                    AddIngredient(form, "Flour");
                    AddIngredient(form, "Flour");
                });
                Assert.Equal(4, refused.Count);
                Assert.Contains("Cannot be Blank", refused[0]);
                Assert.Contains("Already Exists", refused[1]);
                List<HeadingXML> headings = GuidanceManager.Instance.Response.items;
                // Heading 0 is the supply-chain section, so "Acme@@@" comes right after "Using
                // approved suppliers". Its subsections run Add Ingredient, then Flour, then the
                // fixed items.
                Assert.Equal(new[] { "Using approved suppliers", "Acme@@@" }, headings.Skip(1).Take(2).Select(h => h.label));
                Assert.Equal(new[] { "Add Ingredient", "Flour", "Potential Supplier Information", "Written Procedures for Receiving Raw Materials & Ingredients", "Records checklist" },
                    headings[2].items.Select(s => s.label));
                Assert.Single(GuidanceManager.Instance.GetResponseItems(), r => r.itemNumberLabel == "2c");
            }
        }

        [Fact]
        public void SupplierCheckListGridFollowsTheAnswerTo2c()
        {
            using (MainForm form = Start())
            {
                AddSupplier(form, "2a.", "Acme");
                AddIngredient(form, "Flour");
                Select(form, "2c.");
                // Answering 2c with Currently Doing fills its checklist with 38 rows and jumps
                // ahead to 3c. The supplier grid on 5a then shows one row per checklist entry.
                Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing"));
                Assert.StartsWith("3c.", Part<TreeView>(form, "treeViewMain").SelectedNode.Text);
                List<CheckListXML> checkList = Record("2c").checkList;
                Assert.Equal(38, checkList.Count);

                Select(form, "5a.");
                DataGridView grid = Part<DataGridView>(form, "dataGridViewSupplier");
                Assert.True(grid.Visible);
                Assert.Equal(38, grid.Rows.Count);
                // A click as the grid passes it on: CellClick, then the cell's own content click;
                // then the user leaves the cell.
                grid.CurrentCell = grid[0, 1];
                var click = new DataGridViewCellEventArgs(0, 1);
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                typeof(DataGridViewCell).GetMethod("OnContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid[0, 1], new object[] { click });
                grid.EndEdit();
                // Clicking column 0 of row 1 sets cb1 on checkList[1] and leaves cb2 unset;
                // EndEdit commits the edit before the check.
                Assert.True(checkList[1].cb1);
                Assert.False(checkList[1].cb2);
            }
        }

        [Fact]
        public void EachIngredientKeepsItsOwnAnswers()
        {
            using (MainForm form = Start())
            {
                AddSupplier(form, "2a.", "Acme");
                AddIngredient(form, "Flour");
                AddIngredient(form, "Sugar");
                TreeView tree = Part<TreeView>(form, "treeViewMain");
                TreeNode flour = Nodes(tree.Nodes).First(n => n.Text == "Flour");
                TreeNode sugar = Nodes(tree.Nodes).First(n => n.Text == "Sugar");

                // The checklist size follows the answer: Ignore on Sugar's first question gives 20
                // entries, and Currently Doing on Flour's gives 38. Flour's Ignore box stays
                // clear, so answers are kept per ingredient.
                tree.SelectedNode = sugar.Nodes[0];
                Ui.Click(Part<CheckBox>(form, "checkBoxIgnore"));
                Assert.Equal(20, ((ContentItemRecord)sugar.Nodes[0].Tag).checkList.Count);
                tree.SelectedNode = flour.Nodes[0];
                Assert.False(Part<CheckBox>(form, "checkBoxIgnore").Checked);
                Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing"));
                Assert.Equal(38, ((ContentItemRecord)flour.Nodes[0].Tag).checkList.Count);

                // flour.NextNode is the node after Flour, and this takes its fourth child. A
                // comment typed there lands on exactly one record, the one held in that node's
                // Tag, matched by id.
                TreeNode flour3d = flour.NextNode.Nodes[3];
                tree.SelectedNode = flour3d;
                Part<TextBox>(form, "textBoxComments").Text = "Flour rules";
                string flour3dId = ((ContentItemRecord)flour3d.Tag).id;
                Assert.Equal(new[] { flour3dId }, GuidanceManager.Instance.GetResponseItems().Where(r => r.comment == "Flour rules").Select(r => r.id));
            }
        }

        [Fact]
        public void UnapprovedSuppliersAreAddedAndDeletedTogether()
        {
            using (MainForm form = Start())
            {
                Part<TreeView>(form, "treeViewMain").ExpandAll();
                // Adding from 6b puts the supplier last among the headings and among the suppliers
                // returned for Add Ingredient.
                AddSupplier(form, "6b.", "Shady");
                List<HeadingXML> headings = GuidanceManager.Instance.Response.items;
                Assert.Equal("Shady@@@", headings.Last().label);
                Assert.Contains("Shady", string.Join(",", GuidanceManager.Instance.GetResponseItemsSuppliers("Add Ingredient", true)));

                Part<TreeView>(form, "treeViewMain").ExpandAll();
                Select(form, "6a.");
                // Currently Doing on 6a asks for confirmation. Cancel keeps the Shady heading and
                // leaves 6a unanswered, while OK removes it so "Unapproved Suppliers" is the last
                // heading again.
                Ui.Answer(f => Ui.Click(f, "Cancel"), () => Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing")));
                Assert.Equal("Shady@@@", GuidanceManager.Instance.Response.items.Last().label);
                Assert.False(Record("6a").ignore);
                Select(form, "6a.");
                Ui.Answer(f => Ui.Click(f, "OK"), () => Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing")));
                Assert.Equal("Unapproved Suppliers", GuidanceManager.Instance.Response.items.Last().label);
            }
        }

        /// <summary>
        /// Selects a node, clicks a context-menu item, and in the dialog that opens types into a
        /// text box before pressing the given button; field is null for dialogs that only need a
        /// button.
        /// </summary>
        static void Edit(MainForm form, string node, string menuItem, string field, string text, string button)
        {
            Select(form, node);
            Ui.Answer(f =>
            {
                if (field != null)
                    Ui.Field<TextBox>(f, field).Text = text;
                Ui.Click(f, button);
            }, () => Part<ToolStripMenuItem>(form, menuItem).PerformClick());
        }

        [Fact]
        public void EditDialogsChangeOnOKAndNotOnCancel()
        {
            using (MainForm form = Start())
            {
                AddSupplier(form, "2a.", "Acme");
                AddIngredient(form, "Flour");
                List<HeadingXML> headings = GuidanceManager.Instance.Response.items;

                // headings[2] is the Acme heading. OK renames it and keeps the "@@@" suffix, so
                // typing Zenith stores "Zenith@@@"; Cancel leaves it unchanged.
                Edit(form, "Acme", "editHeaderToolStripMenuItem", "textBoxHeader", "Zenith", "Cancel");
                Assert.Equal("Acme@@@", headings[2].label);
                Edit(form, "Acme", "editHeaderToolStripMenuItem", "textBoxHeader", "Zenith", "OK");
                Assert.Equal("Zenith@@@", headings[2].label);

                Edit(form, "Flour", "editSubHeaderToolStripMenuItem", "textBoxSubHeader", "Rye", "Cancel");
                Assert.Equal("Flour", headings[2].items[1].label);
                Edit(form, "Flour", "editSubHeaderToolStripMenuItem", "textBoxSubHeader", "Rye", "OK");
                Assert.Equal("Rye", headings[2].items[1].label);

                Select(form, "2c.");
                Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing"));
                Edit(form, "3m.", "editQuestionToolStripMenuItem", "textBoxQuestion", "What happens next?", "Cancel");
                Assert.StartsWith("What action", Record("3m").measureStatement);
                Edit(form, "3m.", "editQuestionToolStripMenuItem", "textBoxQuestion", "What happens next?", "OK");
                // Duplicating the edited question afterwards gives two records with the same
                // statement.
                Assert.Equal("What happens next?", Record("3m").measureStatement);

                Edit(form, "3m.", "duplicateQuestionToolStripMenuItem", null, null, "OK");
                Assert.Equal(2, GuidanceManager.Instance.GetResponseItems().Count(r => r.measureStatement == "What happens next?"));

                // After the first 2c question is deleted, the question added from Rye is the only
                // one in Rye's first group.
                Edit(form, "2c.", "deleteQuestionToolStripMenuItem", null, null, "OK");
                Edit(form, "Rye", "addQuestionToolStripMenuItem", "textBoxQuestion", "Is it organic?", "OK");
                Assert.Equal(new[] { "Is it organic?" }, headings[2].items[1].items[0].items.Select(c => c.measureStatement));

                Select(form, "Rye");
                // The subheader delete dialog shows no visible check box, and OK removes Rye,
                // leaving only Add Ingredient.
                Ui.Answer(f =>
                {
                    Assert.DoesNotContain(Ui.All(f).OfType<CheckBox>(), c => c.Visible);
                    Ui.Click(f, "OK");
                }, () => Part<ToolStripMenuItem>(form, "deleteSubHeaderToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "Add Ingredient" }, headings[2].items.Select(s => s.label));
                AddIngredient(form, "Oats");
                Edit(form, "2c.", "deleteQuestionToolStripMenuItem", null, null, "OK");
                // Oats goes the same way once the first 2c question has been deleted.
                Edit(form, "Oats", "deleteSubHeaderToolStripMenuItem", null, null, "OK");
                Assert.Equal(new[] { "Add Ingredient" }, headings[2].items.Select(s => s.label));

                // A plain OK does not delete a header; the warning check box must be ticked first.
                Edit(form, "Zenith", "deleteHeaderToolStripMenuItem", null, null, "OK");
                Assert.Contains(GuidanceManager.Instance.Response.items, h => h.label == "Zenith@@@");
                Select(form, "Zenith");
                Ui.Answer(f => { Ui.Field<CheckBox>(f, "checkBoxWarning").Checked = true; Ui.Click(f, "OK"); },
                    () => Part<ToolStripMenuItem>(form, "deleteHeaderToolStripMenuItem").PerformClick());
                Assert.DoesNotContain(GuidanceManager.Instance.Response.items, h => h.label == "Zenith@@@");
            }
        }

        [Fact]
        public void DraggingAQuestionReordersIt()
        {
            using (MainForm form = Start())
            {
                TreeView tree = Part<TreeView>(form, "treeViewMain");
                // The drop event is built by hand: a DataObject wrapping the dragged node, and a
                // screen point 5 pixels inside the target's left edge, halfway down. The private
                // DragDrop handler is then called directly, so no real drag loop runs. Dropping 1a
                // on 1b leaves the order 1b, 1a.
                TreeNode source = Select(form, "1a.");
                TreeNode target = Nodes(tree.Nodes).First(n => n.Text.StartsWith("1b."));
                Rectangle bounds = target.Bounds;
                Point screen = tree.PointToScreen(new Point(bounds.X + 5, bounds.Y + bounds.Height / 2));
                var drop = new DragEventArgs(new DataObject(source), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(BasicPlan2).GetMethod("treeViewMain_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Ui.Field<BasicPlan2>(form, "basicPlan2"), new object[] { tree, drop });
                Assert.Equal(new[] { "1b", "1a" }, GuidanceManager.Instance.Response.items[0].items[0].items[0].items.Select(c => c.itemNumberLabel));
            }
        }

        [Fact]
        public void AnswersAreKeptThroughSaveAndReopen()
        {
            using (MainForm form = Start())
            {
                AddSupplier(form, "2a.", "Acme");
                Select(form, "1a.");
                string told = null;
                // With a supplier present, Currently Doing on 1a shows a box titled Warning, which
                // is accepted.
                Ui.Answer(f => { told = f.Text; Ui.Click(f, "OK"); }, () => Ui.Click(Part<CheckBox>(form, "checkBoxCurrentlyDoing")));
                Assert.Equal("Warning", told);
                Select(form, "1b.");
                Part<TextBox>(form, "textBoxComments").Text = "Customers cook it";
                string file = Path.Combine(TestSetup.TempDir(), "Supply.xml");
                // SavePlanTo clears the dirty flag, and NewPlan drops the supplier from the tree.
                // OpenPlan brings back the supplier, the 1a answer and the 1b comment, which is
                // reloaded into the box when 1b is selected.
                form.SavePlanTo(file);
                Assert.False(GuidanceManager.Instance.ResponseUpdated);
                form.NewPlan();
                Assert.DoesNotContain(Nodes(Part<TreeView>(form, "treeViewMain").Nodes), n => n.Text == "Acme");

                form.OpenPlan(file);
                Assert.Contains(Nodes(Part<TreeView>(form, "treeViewMain").Nodes), n => n.Text == "Acme");
                Assert.True(Record("1a").doingNow);
                Select(form, "1b.");
                Assert.Equal("Customers cook it", Part<TextBox>(form, "textBoxComments").Text);
            }
        }
    }
}
