using System.Drawing;
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// The layout the heading, subheading and question edit dialogs share: a title, text boxes
    /// with captions, a delete warning with its confirming box, and OK and Cancel.
    /// </summary>
    public class EditGuidanceForm : Form
    {
        private readonly TableLayoutPanel tableLayoutPanelMain;
        protected readonly Label labelTitle;
        protected readonly Label labelWarning;
        protected readonly CheckBox checkBoxWarning;

        public EditGuidanceForm()
        {
            this.Icon = PlanBuilder.Properties.Resources.Icon;
            this.tableLayoutPanelMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true, Padding = new Padding(8) };
            this.labelTitle = new Label { AutoSize = true, Font = new Font(this.Font, FontStyle.Bold) };
            this.labelWarning = new Label { AutoSize = true, ForeColor = Color.DarkRed, Visible = false, Text = "Deleting it also deletes everything under it." };
            this.checkBoxWarning = new CheckBox { AutoSize = true, Visible = false, Text = "Yes, delete it" };
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel flowLayoutPanelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            flowLayoutPanelButtons.Controls.Add(buttonCancel);
            flowLayoutPanelButtons.Controls.Add(buttonOK);
            this.tableLayoutPanelMain.Controls.Add(this.labelTitle);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(flowLayoutPanelButtons);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(520, 420);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
        }

        protected Label AddLabel()
        {
            Label label = new Label { AutoSize = true };
            this.tableLayoutPanelMain.Controls.Add(label);
            return label;
        }

        protected TextBox AddTextBox(string caption, int lines)
        {
            Label label = AddLabel();
            label.Text = caption;
            // The caption travels in the box's Tag, so a form can show or hide both together.
            TextBox textBox = new TextBox { Width = 480, Multiline = lines > 1, Height = 20 * lines, ScrollBars = lines > 1 ? ScrollBars.Vertical : ScrollBars.None, Tag = label };
            this.tableLayoutPanelMain.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Adds the delete warning, with its confirming box only for a form whose caller reads it.
        /// </summary>
        protected void AddWarning(bool confirm)
        {
            this.tableLayoutPanelMain.Controls.Add(this.labelWarning);
            if (confirm)
                this.tableLayoutPanelMain.Controls.Add(this.checkBoxWarning);
        }

        public bool LabelWarningVisible
        {
            set
            {
                this.labelWarning.Visible = value;
                this.checkBoxWarning.Visible = value;
            }
        }
    }
}
