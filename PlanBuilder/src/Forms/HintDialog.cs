/*
 * A fixed-size hint box: a padded label docked across the top, and below it a checkbox and an OK
 * button that closes it with OK.
 */
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// A hint shown for a section, with a box to stop showing it.
    /// </summary>
    public class HintDialog : Form
    {
        public CheckBox checkBoxHide;
        private Label labelHint;
        private Button buttonOK;

        public HintDialog()
        {
            InitializeComponent();
            this.Icon = PlanBuilder.Properties.Resources.Icon;
        }

        private void InitializeComponent()
        {
            this.labelHint = new Label();
            this.checkBoxHide = new CheckBox();
            this.buttonOK = new Button();
            this.SuspendLayout();
            //
            // labelHint
            //
            this.labelHint.Dock = DockStyle.Top;
            this.labelHint.Height = 120;
            this.labelHint.Padding = new Padding(10);
            //
            // checkBoxHide
            //
            this.checkBoxHide.AutoSize = true;
            this.checkBoxHide.Location = new System.Drawing.Point(12, 130);
            this.checkBoxHide.Text = "Do not show this hint again";
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(297, 126);
            this.buttonOK.Text = "OK";
            //
            // HintDialog
            //
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(384, 161);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxHide);
            this.Controls.Add(this.labelHint);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Hint";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
