/*
 * Displays the recall plan report in a full-window ReportViewer. InitializeComponent maps one
 * content binding source to DataSet1 and DataSet3 and a company binding source to DataSet2, and
 * gives each only its item type. When the form loads, these are given the recall items and company
 * data from GuidanceManager. The header and facility identification parameters are then set before
 * RefreshReport, so rendering reflects all of them.
 */
namespace PlanBuilder.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using PlanBuilder.Properties;
    using PlanBuilderDAL;
    using BRL = PlanBuilderBRL;

    /// <summary>
    /// Form for the RecallPlanReport report.
    /// </summary>
    public class RecallPlanSpreadsheetForm : Form
    {
        /// <summary>
        /// The report viewer showing the report.
        /// </summary>
        public ReportViewer reportViewer1;

        /// <summary>
        /// Shared by DataSet1 and DataSet3, so both report datasets show the same rows.
        /// </summary>
        private BindingSource contentItemXMLBindingSource;
        private BindingSource CompanyXMLBindingSource;
        private HelpProvider helpProvider1;
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the RecallPlanSpreadsheetForm class.
        /// </summary>
        public RecallPlanSpreadsheetForm()
        {
            this.InitializeComponent();
            this.Icon = PlanBuilder.Properties.Resources.Icon;
        }

        private void RecallPlanSpreadsheetForm_Load(object sender, System.EventArgs e)
        {
            // This replaces the type placeholder set in InitializeComponent with the recall plan
            // rows.
            this.contentItemXMLBindingSource.DataSource = BRL.GuidanceManager.Instance.GetResponseItems7();
            this.CompanyXMLBindingSource.DataSource = BRL.GuidanceManager.Instance.Company;

            // Pass the report header to the report
            ReportParameter reportParameter = new ReportParameter(Resources.ReportHeaderParameter, string.Empty);
            bool optionEnabled = BRL.GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_REPORT_HEADER);
            string reportHeader = BRL.GuidanceManager.Instance.ConfigItemValue(ConfigXML.REPORT_HEADER);
            // Both must hold. With the option on and an empty header, or with the option off, the
            // report gets "".
            if (optionEnabled && !string.IsNullOrEmpty(reportHeader))
            {
                reportParameter = new ReportParameter(Resources.ReportHeaderParameter, reportHeader);
            }

            // Parameter names come from Resources and have to exist in the embedded report
            // definition.
            this.reportViewer1.LocalReport.SetParameters(reportParameter);

            // Pass the Facility Regisration Numbers to the report
            string facilityRegNumbers = BRL.GuidanceManager.Instance.GetFacilityIdentificationNumbersAsString();
            ReportParameter reportParameter2 = new ReportParameter(Resources.ReportParameterFacilityIdentifierNumbers, facilityRegNumbers);
            this.reportViewer1.LocalReport.SetParameters(reportParameter2);
            // Called only after data and parameters are in place, so the first render is complete.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes both binding sources created with it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Dataset names here must agree with those declared in the embedded RecallPlanRpt.rdlc.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource contentDataSource = new ReportDataSource();
            ReportDataSource companyDataSource = new ReportDataSource();
            ReportDataSource contentDataSource2 = new ReportDataSource();
            this.contentItemXMLBindingSource = new BindingSource(this.components);
            this.CompanyXMLBindingSource = new BindingSource(this.components);
            this.reportViewer1 = new ReportViewer();
            this.helpProvider1 = new HelpProvider();
            ((ISupportInitialize)this.contentItemXMLBindingSource).BeginInit();
            ((ISupportInitialize)this.CompanyXMLBindingSource).BeginInit();
            this.SuspendLayout();

            // contentItemXMLBindingSource
            this.contentItemXMLBindingSource.DataSource = typeof(BRL.ContentItemRecord1);

            // CompanyXMLBindingSource
            this.CompanyXMLBindingSource.DataSource = typeof(CompanyXML);

            // reportViewer1
            this.reportViewer1.Dock = DockStyle.Fill;
            contentDataSource.Name = "DataSet1";
            contentDataSource.Value = this.contentItemXMLBindingSource;
            companyDataSource.Name = "DataSet2";
            companyDataSource.Value = this.CompanyXMLBindingSource;
            contentDataSource2.Name = "DataSet3";
            contentDataSource2.Value = this.contentItemXMLBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(contentDataSource);
            this.reportViewer1.LocalReport.DataSources.Add(companyDataSource);
            this.reportViewer1.LocalReport.DataSources.Add(contentDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "PlanBuilder.Reports.RecallPlanRpt.rdlc";
            this.reportViewer1.Location = new Point(0, 0);
            this.reportViewer1.Margin = new Padding(5, 5, 5, 5);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = PageCountMode.Estimate;
            this.reportViewer1.ShowBackButton = false;
            this.reportViewer1.ShowRefreshButton = false;
            this.reportViewer1.ShowStopButton = false;
            this.reportViewer1.Size = new Size(1340, 938);
            this.reportViewer1.TabIndex = 1;

            // helpProvider1
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";

            // RecallPlanSpreadsheetForm
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1340, 938);
            this.Controls.Add(this.reportViewer1);
            this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.helpProvider1.SetHelpKeyword(this, "1.htm#RecallPlanTableReport");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            this.Margin = new Padding(5, 5, 5, 5);
            this.Name = "RecallPlanSpreadsheetForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Recall Plan";
            this.Load += new EventHandler(this.RecallPlanSpreadsheetForm_Load);
            ((ISupportInitialize)this.contentItemXMLBindingSource).EndInit();
            ((ISupportInitialize)this.CompanyXMLBindingSource).EndInit();
            this.ResumeLayout(false);
        }
    }
}
