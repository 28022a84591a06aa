/*
 * Modal name prompt. The caller passes a title and a list of suggested names, and the user picks
 * one or types one into the combo box. OK copies the text into AnswerName and closes with
 * DialogResult.OK only when that text is not blank. Cancel or Esc closes with DialogResult.Cancel,
 * so callers should read AnswerName only after an OK result.
 */
namespace PlanBuilder.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Common form for asking user for a name.
    /// </summary>
    public class DialogForm : Form
    {
        private Panel panelBottom;
        private Button buttonCancel;
        private Button buttonOK;
        private Label labelProcessName;
        private HelpProvider helpProvider1;
        private ComboBox comboBoxName;
        /// <summary>
        /// Never assigned in this class, so Dispose only reaches the base disposal.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Gets or sets the name entered by the user.
        /// </summary>
        public string AnswerName { get; set; }

        /// <summary>
        /// Gets or sets the title of the form.
        /// </summary>
        private string DialogName { get; set; }

        /// <summary>
        /// Initializes a new instance of the DialogForm class.
        /// </summary>
        /// <param name="DialogName">Name of the dialog.</param>
        /// <param name="names">The names offered in the combo box.</param>
        public DialogForm(string DialogName, List<string> names)
        {
            this.InitializeComponent();
            this.Icon = PlanBuilder.Properties.Resources.Icon;
            this.buttonOK.Focus();
            // For example, a DialogName of "Process" gives the label "Process Name : " and the
            // window title "Process".
            this.labelProcessName.Text = DialogName + " Name : ";
            this.Text = DialogName;
            // The list fills the drop-down, but the combo keeps its default editable style, so a
            // name not in the list can also be typed.
            this.comboBoxName.DataSource = names;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Text holds whichever is current, a selected item or typed text. It is stored even
            // when it turns out to be blank.
            this.AnswerName = this.comboBoxName.Text;
            if (string.IsNullOrWhiteSpace(this.AnswerName))
            {
                // A blank or whitespace entry shows a modal error and leaves this dialog open,
                // because DialogResult is not set.
                MessageB inValidName = new MessageB("Ingredient Name is invalid!", "Error", "OK", "Error");
                inValidName.ShowDialog();
            }
            else
            {
                // DialogResult is set before Close so that the caller's ShowDialog returns OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelBottom = new Panel();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.labelProcessName = new Label();
            this.helpProvider1 = new HelpProvider();
            this.comboBoxName = new ComboBox();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();

            // panelBottom
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 107);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(511, 59);
            this.panelBottom.TabIndex = 3;

            // buttonCancel
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(376, 11);
            this.buttonCancel.Margin = new Padding(5, 5, 5, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(125, 35);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;

            // buttonOK
            this.buttonOK.Location = new Point(241, 12);
            this.buttonOK.Margin = new Padding(5, 5, 5, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(125, 34);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "O&K";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            // labelProcessName
            this.labelProcessName.AutoSize = true;
            this.labelProcessName.Location = new Point(21, 35);
            this.labelProcessName.Margin = new Padding(5, 0, 5, 0);
            this.labelProcessName.Name = "labelProcessName";
            this.labelProcessName.Size = new Size(58, 20);
            this.labelProcessName.TabIndex = 4;
            this.labelProcessName.Text = "Name:";

            // helpProvider1
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";

            // comboBoxName
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Location = new Point(91, 31);
            this.comboBoxName.Margin = new Padding(4, 4, 4, 4);
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new Size(404, 28);
            this.comboBoxName.TabIndex = 5;

            // DialogForm
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(511, 166);
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.labelProcessName);
            this.Controls.Add(this.panelBottom);
            this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.helpProvider1.SetHelpKeyword(this, "1.htm#VulnerabilityAssessment");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            this.Margin = new Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Name";
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
