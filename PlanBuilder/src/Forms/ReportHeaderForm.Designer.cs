using System.ComponentModel;
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    public class ReportHeaderForm : Form
    {
        private Panel panelBottom;
        private Button buttonCancel;
        private Button buttonOK;
        private Label label1;
        private TextBox textBoxReportHeader;
        private CheckBox checkBoxPrintReportHeader;
        private HelpProvider helpProvider1;
        private bool includeReportHeader;
        private string reportHeader;
        private IContainer components = null;

        public ReportHeaderForm(string reportHeader, bool includeReportHeader)
        {
            this.InitializeComponent();
            this.Icon = PlanBuilder.Properties.Resources.Icon;
            this.ReportHeader = reportHeader;
            this.textBoxReportHeader.Text = this.ReportHeader;
            this.IncludeReportHeader = includeReportHeader;
            this.checkBoxPrintReportHeader.Checked = this.IncludeReportHeader;            
        }
        public bool IncludeReportHeader
        {
          get { return includeReportHeader; }
          set { includeReportHeader = value; }
        }

        public string ReportHeader
        {
          get { return reportHeader; }
          set { reportHeader = value; }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.ReportHeader = this.textBoxReportHeader.Text;
            this.IncludeReportHeader = this.checkBoxPrintReportHeader.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxReportHeader = new System.Windows.Forms.TextBox();
            this.checkBoxPrintReportHeader = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();

            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 139);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(550, 59);
            this.panelBottom.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(399, 11);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(125, 35);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(264, 11);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(125, 34);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "O&K";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 14);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Report Header:";
            // 
            // textBoxReportHeader
            // 
            this.textBoxReportHeader.Location = new System.Drawing.Point(20, 39);
            this.textBoxReportHeader.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.textBoxReportHeader.Name = "textBoxReportHeader";
            this.textBoxReportHeader.Size = new System.Drawing.Size(500, 27);
            this.textBoxReportHeader.TabIndex = 5;
            this.textBoxReportHeader.Text = "For Internal Use Only";
            // 
            // checkBoxPrintReportHeader
            // 
            this.checkBoxPrintReportHeader.AutoSize = true;
            this.checkBoxPrintReportHeader.Location = new System.Drawing.Point(25, 79);
            this.checkBoxPrintReportHeader.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.checkBoxPrintReportHeader.Name = "checkBoxPrintReportHeader";
            this.checkBoxPrintReportHeader.Size = new System.Drawing.Size(390, 24);
            this.checkBoxPrintReportHeader.TabIndex = 7;
            this.checkBoxPrintReportHeader.Text = "Print Report Header on every page of the report.";
            this.checkBoxPrintReportHeader.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";
            // 
            // ReportHeaderForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(550, 198);

            this.Controls.Add(this.checkBoxPrintReportHeader);
            this.Controls.Add(this.textBoxReportHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportHeaderForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Header";

            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
