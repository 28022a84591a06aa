/*
 * Shows the process preventive controls report in a ReportViewer that fills the window.
 * InitializeComponent registers binding sources as named report datasets: DataSet1 and DataSet3
 * share the content source and DataSet2 takes the company source. At that point only their item
 * types are set. The Load handler later replaces these with live data from the GuidanceManager
 * singleton, supplies the header and facility-number parameters, and then renders.
 */
namespace PlanBuilder.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using BRL = PlanBuilderBRL;
    using Properties;
    using PlanBuilderDAL;

    /// <summary>
    /// Form for the ProcessPreventivePlanReport report.
    /// </summary>
    public class ProcessPreventivePlanSpreadsheetForm : Form
    {
        /// <summary>
        /// The report viewer showing the report.
        /// </summary>
        public ReportViewer reportViewer1;

        /// <summary>
        /// Backs both DataSet1 and DataSet3, so a single DataSource assignment feeds both report
        /// datasets.
        /// </summary>
        private BindingSource contentItemRecordBindingSource;
        private BindingSource CompanyXMLBindingSource;
        private HelpProvider helpProvider1;
        private BindingSource ProcessPreventive;
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the ProcessPreventivePlanSpreadsheetForm class.
        /// </summary>
        public ProcessPreventivePlanSpreadsheetForm()
        {
            this.InitializeComponent();
            this.Icon = Resources.Icon;
        }

        private void ProcessPreventivePlanSpreadsheetForm_Load(object sender, EventArgs e)
        {
            // This swaps the design-time type placeholder for the real content rows of this
            // report.
            this.contentItemRecordBindingSource.DataSource = BRL.GuidanceManager.Instance.GetResponseItems5();
            this.CompanyXMLBindingSource.DataSource = BRL.GuidanceManager.Instance.Company;

            // Pass the report header to the report
            ReportParameter reportParameter = new ReportParameter(Resources.ReportHeaderParameter, string.Empty);
            bool optionEnabled = BRL.GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_REPORT_HEADER);
            string reportHeader = BRL.GuidanceManager.Instance.ConfigItemValue(ConfigXML.REPORT_HEADER);
            // The header is passed only when both conditions hold. If the option is on but the
            // header is "", or the option is off but a header is set, the parameter stays empty.
            if (optionEnabled && !string.IsNullOrEmpty(reportHeader))
            {
                reportParameter = new ReportParameter(Resources.ReportHeaderParameter, reportHeader);
            }

            // Parameter names come from Resources and must match parameters declared in the
            // embedded report definition, or setting them fails.
            this.reportViewer1.LocalReport.SetParameters(reportParameter);

            // Pass the Facility Regisration Numbers to the report
            string facilityRegNumbers = BRL.GuidanceManager.Instance.GetFacilityIdentificationNumbersAsString();
            ReportParameter reportParameter2 = new ReportParameter(Resources.ReportParameterFacilityIdentifierNumbers, facilityRegNumbers);
            this.reportViewer1.LocalReport.SetParameters(reportParameter2);
            // Rendering runs last so that it sees the loaded data and both parameters.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the three binding sources, so disposing it releases them.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Dataset names assigned here must match those in the embedded ProcessPreventive.rdlc,
        /// which the viewer loads from the assembly by resource name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource contentDataSource = new ReportDataSource();
            ReportDataSource companyDataSource = new ReportDataSource();
            ReportDataSource contentDataSource2 = new ReportDataSource();
            ReportDataSource emptyDataSource = new ReportDataSource();
            this.contentItemRecordBindingSource = new BindingSource(this.components);
            this.CompanyXMLBindingSource = new BindingSource(this.components);
            this.reportViewer1 = new ReportViewer();
            this.helpProvider1 = new HelpProvider();
            this.ProcessPreventive = new BindingSource(this.components);
            ((ISupportInitialize)this.contentItemRecordBindingSource).BeginInit();
            ((ISupportInitialize)this.CompanyXMLBindingSource).BeginInit();
            ((ISupportInitialize)this.ProcessPreventive).BeginInit();
            this.SuspendLayout();

            // contentItemRecordBindingSource
            this.contentItemRecordBindingSource.DataSource = typeof(BRL.ContentItemRecord1);

            // CompanyXMLBindingSource
            this.CompanyXMLBindingSource.DataSource = typeof(CompanyXML);

            // reportViewer1
            this.reportViewer1.Dock = DockStyle.Fill;
            contentDataSource.Name = "DataSet1";
            contentDataSource.Value = this.contentItemRecordBindingSource;
            companyDataSource.Name = "DataSet2";
            companyDataSource.Value = this.CompanyXMLBindingSource;
            contentDataSource2.Name = "DataSet3";
            contentDataSource2.Value = this.contentItemRecordBindingSource;
            emptyDataSource.Value = null;
            this.reportViewer1.LocalReport.DataSources.Add(contentDataSource);
            this.reportViewer1.LocalReport.DataSources.Add(companyDataSource);
            this.reportViewer1.LocalReport.DataSources.Add(contentDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(emptyDataSource);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "PlanBuilder.Reports.ProcessPreventive.rdlc";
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

            // ProcessPreventivePlanSpreadsheetForm
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1340, 938);
            this.Controls.Add(this.reportViewer1);
            this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.helpProvider1.SetHelpKeyword(this, "1.htm#ProcessPreventiveTableReport");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            this.Margin = new Padding(5, 5, 5, 5);
            this.Name = "ProcessPreventivePlanSpreadsheetForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Process Preventive Controls";
            this.Load += new EventHandler(this.ProcessPreventivePlanSpreadsheetForm_Load);
            ((ISupportInitialize)this.contentItemRecordBindingSource).EndInit();
            ((ISupportInitialize)this.CompanyXMLBindingSource).EndInit();
            ((ISupportInitialize)this.ProcessPreventive).EndInit();
            this.ResumeLayout(false);
        }
    }
}
