using System;
using System.Drawing;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;

namespace PlanBuilderBRL.Forms
{
    public class SignDialogForm : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

      private Panel panelBottom;
      private Button buttonCancel;
      private Button buttonOK;

      private System.ComponentModel.IContainer components = null;
      private Label labelProcessName;
      private HelpProvider helpProvider1;
      private FlowLayoutPanel flowLayoutPanel1;

      // This is the constructor for the sign dialog.
      // It initializes all components, as well as the message text.
      public SignDialogForm(String SSign, String SDate, String SName)
        {
            InitializeComponent();

            this.buttonOK.Focus();

            labelProcessName.Text = "This Food Safety Plan was reviewed and accepted as accurate by " + SSign + " on " + SDate + ". Editing and saving your changes will delete this acceptance and require " + SName + " to review and accept the updated Food Safety Plan.\n\nDo you wish to “Create a Copy” or “Continue Editing” of this Food Safety Plan?";
         }

       /// <summary>
       /// OnClick Event Handler for the "OK" button. This action sets the OK result and exits the dialog.
       /// </summary>
       private void buttonOK_Click(object sender, EventArgs e)
       {
          this.DialogResult = DialogResult.OK;
          Close();
       }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
          this.DialogResult = DialogResult.Cancel;
          Close();
      }

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelProcessName = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelBottom.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 180);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(500, 47);
            this.panelBottom.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(350, 9);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(135, 28);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Create a Copy";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(182, 9);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(160, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "C&ontinue Editing";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelProcessName
            // 
            this.labelProcessName.AutoSize = true;
            this.labelProcessName.Location = new System.Drawing.Point(24, 20);
            this.labelProcessName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProcessName.MaximumSize = new System.Drawing.Size(450, 0);
            this.labelProcessName.Name = "labelProcessName";
            this.labelProcessName.Size = new System.Drawing.Size(49, 17);
            this.labelProcessName.TabIndex = 4;
            this.labelProcessName.Text = "Name:";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelProcessName);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(20);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(500, 180);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // SignDialogForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(500, 227);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "1.htm#VulnerabilityAssessment");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignDialogForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelBottom.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
