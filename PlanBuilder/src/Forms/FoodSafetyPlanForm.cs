/*
 * Displays a food safety plan as a local report in a report viewer. It also gathers the report's
 * data and option flags from the GuidanceManager singleton. InitializeComponent registers
 * twenty-five named report datasets, each backed by a BindingSource that at design time holds only
 * an element type. The form's Load handler then assigns the live collections and objects to those
 * sources. Next it turns configuration options into "Yes"/"No" report parameters, and only then
 * refreshes the viewer. A separate handler for the viewer's own Load event hides the Word and
 * Excel OpenXML choices from the export list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using PlanBuilder.Properties;
using PlanBuilderBRL;
using PlanBuilderDAL;
using System.Linq;
using System.Reflection;

namespace PlanBuilder.Forms
{
    public class FoodSafetyPlanForm : Form
    {
        /// <summary>
        /// Each BindingSource here feeds a report dataset whose name is assigned in
        /// InitializeComponent, so the names used in the report definition depend on that mapping
        /// rather than on these field names.
        /// </summary>
        private BindingSource ContentItemRecordBindingSource;
        private BindingSource CompanyXMLBindingSource;
        public ReportViewer reportViewer1;
        private HelpProvider helpProvider1;
        private BindingSource VulnerabilityXMLBindingSource;
        private BindingSource ActionItemBindingSource;
        private BindingSource companyEmergencyBindingSource;
        private BindingSource responsePlanXMLBindingSource;
        private BindingSource customerContactsBindingSource;
        private BindingSource contractorContactsBindingSource;
        private BindingSource supplierContactsBindingSource;
        private BindingSource otherContactsBindingSource;
        private BindingSource emergencyContactsBindingSource;
        private BindingSource defenseTeamBindingSource;
        private BindingSource GMP;
        private BindingSource ProcessPreventive;
        private BindingSource FoodAllergen;
        private BindingSource Sanitation;
        private BindingSource Recall;
        private BindingSource RecordKeeping;
        private BindingSource Reanalysis;
        private BindingSource Preliminary;
        private BindingSource SupplyChainCBLBindingSource;
        private BindingSource SupplyChain;
        public BindingSource bindingSourceSignature;
        /// <summary>
        /// Registered under both DataSetHA and DataSetHA2, so both report datasets read the same
        /// rows.
        /// </summary>
        private BindingSource HazardAnalysis;
        private BindingSource ProductStepsBindingSource;
        /// <summary>
        /// Every BindingSource is created with this container, so disposing it in Dispose releases
        /// them all.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FoodSafetyPlanForm()
        {
            InitializeComponent();
            this.Icon = Resources.Icon;

        }

        private void FoodSafetyPlanForm_Load(object sender, EventArgs e)
        {
            // Replaces the design-time element type with the live list; every binding source below
            // gets the same treatment before the report is refreshed.
            this.ContentItemRecordBindingSource.DataSource = GuidanceManager.Instance.GetResponseItems();

            this.CompanyXMLBindingSource.DataSource = GuidanceManager.Instance.Company;
            
            this.VulnerabilityXMLBindingSource.DataSource =
                GuidanceManager.Instance.GetVulnerabilitiesForReport();
            this.ProductStepsBindingSource.DataSource = GuidanceManager.Instance.GetProdStep("");
            this.ActionItemBindingSource.DataSource = GuidanceManager.Instance.GetActionItems();
            this.HazardAnalysis.DataSource = GuidanceManager.Instance.GetFilteredResponseItems3hc();
            this.GMP.DataSource = GuidanceManager.Instance.GetResponseItems4();
            this.ProcessPreventive.DataSource = GuidanceManager.Instance.GetResponseItems5();
            this.FoodAllergen.DataSource = GuidanceManager.Instance.GetResponseItems2();
            this.Sanitation.DataSource = GuidanceManager.Instance.GetResponseItems6();
            this.Recall.DataSource = GuidanceManager.Instance.GetResponseItems7();
            this.RecordKeeping.DataSource = GuidanceManager.Instance.GetResponseItems8();
            this.Reanalysis.DataSource = GuidanceManager.Instance.GetResponseItems9();
            this.Preliminary.DataSource = GuidanceManager.Instance.GetResponseItems1();
            this.SupplyChain.DataSource = GuidanceManager.Instance.GetResponseItems_Report();
            this.SupplyChainCBLBindingSource.DataSource = GuidanceManager.Instance.GetSupplyChainCBL();
            this.bindingSourceSignature.DataSource = GuidanceManager.Instance.Signature;

            this.responsePlanXMLBindingSource.DataSource =
                GuidanceManager.Instance.Response; // Link the Response BindingSource to the XMLSource

            // The contact lists are read through Response.responsePlan, so a null Response or
            // responsePlan makes these assignments throw before any parameter is set.
            this.emergencyContactsBindingSource.DataSource =
                GuidanceManager.Instance.Response.responsePlan.emergencyContacts;

            this.companyEmergencyBindingSource.DataSource =
                GuidanceManager.Instance.Company.emergencyContacts;

            this.supplierContactsBindingSource.DataSource =
                GuidanceManager.Instance.Response.responsePlan.supplierContacts;
            this.customerContactsBindingSource.DataSource =
                GuidanceManager.Instance.Response.responsePlan.customerContacts;
            this.contractorContactsBindingSource.DataSource =
                GuidanceManager.Instance.Response.responsePlan.contractorContacts;
            this.otherContactsBindingSource.DataSource =
                GuidanceManager.Instance.Response.responsePlan.otherContacts;

            // The defense team comes from the response plan's company object, while the company
            // info and company emergency contacts come from GuidanceManager.Instance.Company.
            this.defenseTeamBindingSource.DataSource = GuidanceManager.Instance.Response.company.defenseTeam;

            // Starts as an empty header and is replaced only when the print-header option is on
            // and the header text is non-empty; with the option on but the text empty, the empty
            // value is kept.
            ReportParameter report_header = new ReportParameter(Resources.ReportHeaderParameter, "");

            bool showHeader = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_REPORT_HEADER);
            string header = GuidanceManager.Instance.ConfigItemValue(ConfigXML.REPORT_HEADER);

            bool printChecklist = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_CHECKLISTS);
            // Each enabled option is passed to the report as the text "Yes", and each disabled one
            // as "No".
            string printc = "";
            if (printChecklist) printc = "Yes";
            else printc = "No";

            bool includeall = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.INCLUDE_ALL_COMMENTS_IN_PLAN);
            string ainc = "";
            if (includeall) ainc = "Yes";
            else ainc = "No";

            bool includecon = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.INCLUDE_IMPORTANT_CONTACTS_IN_PLAN);
            string incc = "";
            if (includecon) incc = "Yes";
            else incc = "No";

            bool includeps = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_PS);
            string incps = "";
            if (includeps) incps = "Yes";
            else incps = "No";

            bool includegmp = GuidanceManager.Instance.OptionItemEnabled(ConfigXML.PRINT_GMP);
            string incgmp = "";
            if (includegmp) incgmp = "Yes";
            else incgmp = "No";

            // The header parameter is built here but set on the report only after this check, so
            // it is always set exactly once.
            if (showHeader == true && !string.IsNullOrEmpty(header))
            {
                report_header = new ReportParameter(Resources.ReportHeaderParameter, header);
            }
            //pass them to report view
            reportViewer1.LocalReport.SetParameters(report_header);
            // GuidanceManager joins the facility identification numbers into a single string for
            // one text parameter.
            string parameter = GuidanceManager.Instance.GetFacilityIdentificationNumbersAsString();
            ReportParameter reportFacilityIdentifierNumbersParameter = new ReportParameter(Resources.ReportParameterFacilityIdentifierNumbers, parameter);
            ReportParameter chinclude = new ReportParameter(Resources.ReportParameterCheckLists, printc);
            ReportParameter rkinclude = new ReportParameter(Resources.ReportParameterRK, ainc);
            ReportParameter icinclude = new ReportParameter(Resources.ReportParameterIC, incc);
            ReportParameter psinclude = new ReportParameter(Resources.ReportParameterPS, incps);
            ReportParameter gmpinclude = new ReportParameter(Resources.ReportParameterGMP, incgmp);

            // The parameter names come from Resources and must match parameters declared in the
            // embedded report definition.
            reportViewer1.LocalReport.SetParameters(reportFacilityIdentifierNumbersParameter);
            reportViewer1.LocalReport.SetParameters(chinclude);
            reportViewer1.LocalReport.SetParameters(rkinclude);
            reportViewer1.LocalReport.SetParameters(icinclude);
            reportViewer1.LocalReport.SetParameters(psinclude);
            reportViewer1.LocalReport.SetParameters(gmpinclude);

            // Runs last so the rendered report uses every data source and parameter assigned
            // above.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Used with List.Find to pick a rendering extension by its name, ignoring case under the
        /// current culture.
        /// </summary>
        private static Predicate<RenderingExtension> WORDOPENXML = x => x.Name.Equals("WORDOPENXML", StringComparison.CurrentCultureIgnoreCase);
        private static Predicate<RenderingExtension> EXCELOPENXML = x => x.Name.Equals("EXCELOPENXML", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Runs when the viewer itself loads and hides the two OpenXML export formats by writing
        /// false into each extension's non-public m_isVisible field through reflection.
        /// </summary>
        private void reportViewer1_Load(object sender, EventArgs e)
        {
            #region hide WORDOPENXML and EXCELOPENXML
            // ListRenderingExtensions returns an array, so it is turned into a List to use Find
            // with the predicate above.
            RenderingExtension rptWordLink = reportViewer1.LocalReport.ListRenderingExtensions().ToList().Find(WORDOPENXML);
            FieldInfo fiWordLink = rptWordLink.GetType().GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
            fiWordLink.SetValue(rptWordLink, false);


            // Same steps as the Word entry, applied to the Excel OpenXML extension.
            RenderingExtension rptExcelLink = reportViewer1.LocalReport.ListRenderingExtensions().ToList().Find(EXCELOPENXML);
            FieldInfo fiExcelLink = rptExcelLink.GetType().GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
            fiExcelLink.SetValue(rptExcelLink, false);
            #endregion
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container; the report viewer sits in Controls and
            // is disposed by the base call.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource6 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource7 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource8 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource10 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource11 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource12 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource13 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource14 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource15 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource16 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource17 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource18 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource19 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource20 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource21 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource22 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource23 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource24 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource25 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ContentItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CompanyXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ProductStepsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ActionItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emergencyContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.responsePlanXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customerContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contractorContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.supplierContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.otherContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.companyEmergencyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defenseTeamBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.HazardAnalysis = new System.Windows.Forms.BindingSource(this.components);
            this.GMP = new System.Windows.Forms.BindingSource(this.components);
            this.ProcessPreventive = new System.Windows.Forms.BindingSource(this.components);
            this.FoodAllergen = new System.Windows.Forms.BindingSource(this.components);
            this.Sanitation = new System.Windows.Forms.BindingSource(this.components);
            this.Recall = new System.Windows.Forms.BindingSource(this.components);
            this.RecordKeeping = new System.Windows.Forms.BindingSource(this.components);
            this.Reanalysis = new System.Windows.Forms.BindingSource(this.components);
            this.Preliminary = new System.Windows.Forms.BindingSource(this.components);
            this.SupplyChain = new System.Windows.Forms.BindingSource(this.components);
            this.SupplyChainCBLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSignature = new System.Windows.Forms.BindingSource(this.components);
            this.VulnerabilityXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ContentItemRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductStepsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.responsePlanXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyEmergencyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseTeamBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HazardAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessPreventive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FoodAllergen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sanitation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Recall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecordKeeping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Reanalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Preliminary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplyChain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplyChainCBLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSignature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VulnerabilityXMLBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentItemRecordBindingSource
            // 
            this.ContentItemRecordBindingSource.DataSource = typeof(PlanBuilderBRL.ContentItemRecord);
            // 
            // CompanyXMLBindingSource
            // 
            this.CompanyXMLBindingSource.DataSource = typeof(PlanBuilderDAL.CompanyXML);
            // 
            // ProductStepsBindingSource
            // 
            this.ProductStepsBindingSource.DataSource = typeof(PlanBuilderDAL.PSProdSteps);
            // 
            // emergencyContactsBindingSource
            // 
            this.emergencyContactsBindingSource.DataMember = "emergencyContacts";
            this.emergencyContactsBindingSource.DataSource = this.responsePlanXMLBindingSource;
            // 
            // responsePlanXMLBindingSource
            // 
            this.responsePlanXMLBindingSource.DataSource = typeof(PlanBuilderDAL.ResponsePlanXML);
            // 
            // customerContactsBindingSource
            // 
            this.customerContactsBindingSource.DataMember = "customerContacts";
            this.customerContactsBindingSource.DataSource = this.responsePlanXMLBindingSource;
            // 
            // contractorContactsBindingSource
            // 
            this.contractorContactsBindingSource.DataMember = "contractorContacts";
            // 
            // supplierContactsBindingSource
            // 
            this.supplierContactsBindingSource.DataMember = "supplierContacts";
            // 
            // otherContactsBindingSource
            // 
            this.otherContactsBindingSource.DataMember = "otherContacts";
            // 
            // companyEmergencyBindingSource
            // 
            this.companyEmergencyBindingSource.DataMember = "emergencyContacts";
            this.companyEmergencyBindingSource.DataSource = this.CompanyXMLBindingSource;
            // 
            // defenseTeamBindingSource
            // 
            this.defenseTeamBindingSource.DataSource = typeof(PlanBuilderDAL.CompanyXML);
            // 
            // HazardAnalysis
            // 
            this.HazardAnalysis.DataSource = typeof(PlanBuilderBRL.HACheckBox);
            // 
            // GMP
            // 
            this.GMP.DataSource = typeof(PlanBuilderBRL.GMPDS);
            // 
            // ProcessPreventive
            // 
            this.ProcessPreventive.DataSource = typeof(PlanBuilderBRL.ProcessPreventiveDS);
            // 
            // FoodAllergen
            // 
            this.FoodAllergen.DataSource = typeof(PlanBuilderBRL.FoodAllergenDS);
            // 
            // Sanitation
            // 
            this.Sanitation.DataSource = typeof(PlanBuilderBRL.SanitationDS);
            // 
            // Recall
            // 
            this.Recall.DataSource = typeof(PlanBuilderBRL.RecallDS);
            // 
            // RecordKeeping
            // 
            this.RecordKeeping.DataSource = typeof(PlanBuilderBRL.RecordKeepingDS);
            // 
            // Reanalysis
            // 
            this.Reanalysis.DataSource = typeof(PlanBuilderBRL.ReanalysisDS);
            // 
            // Preliminary
            // 
            this.Preliminary.DataSource = typeof(PlanBuilderBRL.PreliminaryDS);
            // 
            // SupplyChain
            // 
            this.SupplyChain.DataSource = typeof(PlanBuilderBRL.SupplyChainDS);
            // 
            // SupplyChainCBLBindingSource
            // 
            this.SupplyChainCBLBindingSource.DataSource = typeof(PlanBuilderBRL.SupplyChainCheckBox);
            // 
            // bindingSourceSignature
            // 
            this.bindingSourceSignature.DataSource = typeof(PlanBuilderDAL.SignatureXML);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.ContentItemRecordBindingSource;
            reportDataSource2.Name = "DataSetCompanyInfo";
            reportDataSource2.Value = this.CompanyXMLBindingSource;
            reportDataSource3.Name = "DataPS";
            reportDataSource3.Value = this.ProductStepsBindingSource;
            reportDataSource4.Name = "DataSetActionPlan";
            reportDataSource4.Value = this.ActionItemBindingSource;
            reportDataSource5.Name = "DataSetEmergencyContact";
            reportDataSource5.Value = this.emergencyContactsBindingSource;
            reportDataSource6.Name = "DataSetCustomerContact";
            reportDataSource6.Value = this.customerContactsBindingSource;
            reportDataSource7.Name = "DataSetContractorContact";
            reportDataSource7.Value = this.contractorContactsBindingSource;
            reportDataSource8.Name = "DataSetSupplierContact";
            reportDataSource8.Value = this.supplierContactsBindingSource;
            reportDataSource9.Name = "DataSetOtherContact";
            reportDataSource9.Value = this.otherContactsBindingSource;
            reportDataSource10.Name = "DataSetCompanyEmergencyContact";
            reportDataSource10.Value = this.companyEmergencyBindingSource;
            reportDataSource11.Name = "DataSetFoodDefenseTeam";
            reportDataSource11.Value = this.defenseTeamBindingSource;
            reportDataSource12.Name = "DataSetHA";
            reportDataSource12.Value = this.HazardAnalysis;
            reportDataSource13.Name = "DataSetGMP";
            reportDataSource13.Value = this.GMP;
            reportDataSource14.Name = "DataSetPP";
            reportDataSource14.Value = this.ProcessPreventive;
            reportDataSource15.Name = "DataSetFA";
            reportDataSource15.Value = this.FoodAllergen;
            reportDataSource16.Name = "DataSetSP";
            reportDataSource16.Value = this.Sanitation;
            reportDataSource17.Name = "DataSetRecall";
            reportDataSource17.Value = this.Recall;
            reportDataSource18.Name = "DataSetRecord";
            reportDataSource18.Value = this.RecordKeeping;
            reportDataSource19.Name = "DataSetRenalysis";
            reportDataSource19.Value = this.Reanalysis;
            reportDataSource20.Name = "DataSetPS";
            reportDataSource20.Value = this.Preliminary;
            reportDataSource21.Name = "DataSetSC";
            reportDataSource21.Value = this.SupplyChain;
            reportDataSource22.Name = "DataSetCBL";
            reportDataSource22.Value = this.SupplyChainCBLBindingSource;
            reportDataSource23.Name = "DataSetSignature";
            reportDataSource23.Value = this.bindingSourceSignature;
            reportDataSource24.Name = "DataSetHA2";
            reportDataSource24.Value = this.HazardAnalysis;
            reportDataSource25.Name = "DataSetVulnerability";
            reportDataSource25.Value = this.VulnerabilityXMLBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource6);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource7);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource8);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource9);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource10);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource11);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource12);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource13);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource14);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource15);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource16);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource17);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource18);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource19);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource20);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource21);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource22);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource23);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource24);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource25);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "PlanBuilder.Reports.FoodSafetyPlan.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Margin = new System.Windows.Forms.Padding(5);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer1.ShowBackButton = false;
            this.reportViewer1.ShowRefreshButton = false;
            this.reportViewer1.ShowStopButton = false;
            this.reportViewer1.Size = new System.Drawing.Size(1340, 938);
            this.reportViewer1.TabIndex = 0;
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";
            // 
            // FoodSafetyPlanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1340, 938);
            this.Controls.Add(this.reportViewer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this, "1.htm#FoodDefenseReport");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FoodSafetyPlanForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Food Safety Plan";
            this.Load += new System.EventHandler(this.FoodSafetyPlanForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ContentItemRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductStepsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.responsePlanXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyEmergencyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseTeamBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HazardAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessPreventive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FoodAllergen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sanitation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Recall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecordKeeping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Reanalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Preliminary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplyChain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SupplyChainCBLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSignature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VulnerabilityXMLBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
