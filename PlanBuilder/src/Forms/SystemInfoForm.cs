/*
 * Shows two side-by-side multiline text boxes and, when the form loads, fills the left one with
 * the lines from DbInfo.GetDatabaseInfo and the right one with the lines from SysInfo.GetSysInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;

namespace PlanBuilder.Forms
{
    public class SystemInfoForm : Form
    {
        private SplitContainer splitContainerMain;
        private TextBox textBoxDbInfo;
        private TextBox textBoxSysInfo;
        private IContainer components = null;

        public SystemInfoForm()
        {
            InitializeComponent();
        }
        private void SystemInfoForm_Load(object sender, EventArgs e)
        {
            // Clearing first makes the text boxes hold only the lines added below.
            this.textBoxDbInfo.Text = "";
            this.textBoxSysInfo.Text = "";
            var dbInfo = new DbInfo();
            var lines = dbInfo.GetDatabaseInfo();
            foreach (var line in lines)
            {
                // Each line is followed by CRLF, which a multiline TextBox shows as a break, so
                // the text ends with one trailing break.
                this.textBoxDbInfo.Text = this.textBoxDbInfo.Text + line + "\r\n";
            }
            var sysInfo = new SysInfo();
            lines = sysInfo.GetSysInfo();
            foreach (var line in lines)
            {
                this.textBoxSysInfo.Text = this.textBoxSysInfo.Text + line + "\r\n";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also hooks Load to SystemInfoForm_Load, which is what triggers the filling.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerMain = new SplitContainer();
            this.textBoxDbInfo = new TextBox();
            this.textBoxSysInfo = new TextBox();
            ((ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Location = new Point(0, 0);
            this.splitContainerMain.Margin = new Padding(5, 5, 5, 5);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.textBoxDbInfo);
            this.splitContainerMain.Panel2.Controls.Add(this.textBoxSysInfo);
            this.splitContainerMain.Size = new Size(1654, 625);
            this.splitContainerMain.SplitterDistance = 785;
            this.splitContainerMain.SplitterWidth = 6;
            this.splitContainerMain.TabIndex = 1;
            // 
            // textBoxDbInfo
            // 
            this.textBoxDbInfo.Dock = DockStyle.Fill;
            this.textBoxDbInfo.Location = new Point(0, 0);
            this.textBoxDbInfo.Margin = new Padding(5, 5, 5, 5);
            this.textBoxDbInfo.Multiline = true;
            this.textBoxDbInfo.Name = "textBoxDbInfo";
            this.textBoxDbInfo.Size = new Size(785, 625);
            this.textBoxDbInfo.TabIndex = 1;
            // 
            // textBoxSysInfo
            // 
            this.textBoxSysInfo.Dock = DockStyle.Fill;
            this.textBoxSysInfo.Location = new Point(0, 0);
            this.textBoxSysInfo.Margin = new Padding(5, 5, 5, 5);
            this.textBoxSysInfo.Multiline = true;
            this.textBoxSysInfo.Name = "textBoxSysInfo";
            this.textBoxSysInfo.Size = new Size(863, 625);
            this.textBoxSysInfo.TabIndex = 2;
            // 
            // SystemInfoForm
            // 
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1654, 625);
            this.Controls.Add(this.splitContainerMain);
            this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(5, 5, 5, 5);
            this.Name = "SystemInfoForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "System Info";
            this.Load += new EventHandler(this.SystemInfoForm_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
