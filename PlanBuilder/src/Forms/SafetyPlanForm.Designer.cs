using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using PlanBuilderDAL;

namespace PlanBuilder.Forms
{
    public class SafetyPlanForm : Form
    {
        private BindingSource ContentItemRecordBindingSource;
        private BindingSource CompanyXMLBindingSource;
        private IContainer components = null;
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
        private BindingSource ActionItemRecordBindingSource;
        private BindingSource ContactXMLBindingSource;
        private BindingSource ProductStepsBindingSource;

        public SafetyPlanForm()
        {
            this.InitializeComponent();
            this.Icon = PlanBuilder.Properties.Resources.Icon;
        }

        private void SafetyPlanForm_Load(object sender, System.EventArgs e)
        {
            this.ContentItemRecordBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.GetResponseItems();
            this.CompanyXMLBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Company;
            System.Collections.Generic.List<PSProdSteps> theProductSteps = PlanBuilderBRL.GuidanceManager.Instance.GetProdStep("");
            this.ProductStepsBindingSource.DataSource = theProductSteps;
            this.ActionItemBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.GetActionItems();
            this.responsePlanXMLBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response;
            this.emergencyContactsBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.responsePlan.emergencyContacts;
            this.companyEmergencyBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Company.emergencyContacts;
            this.supplierContactsBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.responsePlan.supplierContacts;
            this.customerContactsBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.responsePlan.customerContacts;
            this.contractorContactsBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.responsePlan.contractorContacts;
            this.otherContactsBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.responsePlan.otherContacts;
            this.defenseTeamBindingSource.DataSource = PlanBuilderBRL.GuidanceManager.Instance.Response.company.defenseTeam;
            Microsoft.Reporting.WinForms.ReportParameter rhp = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportHeaderParameter, "");
            bool prh = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.PRINT_REPORT_HEADER);
            bool pch = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.PRINT_CHECKLISTS); ;
            string cl = "";
            if (pch)
                cl = "Yes";
            else
                cl = "No";
            bool aiic = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.INCLUDE_ALL_COMMENTS_IN_PLAN);
            string ia = "";
            if (aiic)
                ia = "Yes";
            else
                ia = "No";
            bool iic = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.INCLUDE_IMPORTANT_CONTACTS_IN_PLAN);
            string ic = "";
            if (iic)
                ic = "Yes";
            else
                ic = "No";
            bool pps = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.PRINT_PS);
            string ps = "";
            if (pps)
                ps = "Yes";
            else
                ps = "No";
            bool pgmp = PlanBuilderBRL.GuidanceManager.Instance.OptionItemEnabled(PlanBuilderDAL.ConfigXML.PRINT_GMP);
            string gmp = "";
            if (pgmp)
                gmp = "Yes";
            else
                gmp = "No";
            string rh = PlanBuilderBRL.GuidanceManager.Instance.ConfigItemValue(PlanBuilderDAL.ConfigXML.REPORT_HEADER);
            if (prh && (!string.IsNullOrEmpty(rh)))
            {
                rhp = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportHeaderParameter, rh);
            }
            this.reportViewer1.LocalReport.SetParameters(rhp);
            string ident = PlanBuilderBRL.GuidanceManager.Instance.GetFacilityIdentificationNumbersAsString();
            ReportParameter id = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterFacilityIdentifierNumbers, ident);
            ReportParameter cls = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterCheckLists, cl);
            ReportParameter iap = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterRK, ia);
            ReportParameter ip = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterIC, ic);
            ReportParameter psp = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterPS, ps);
            ReportParameter gmpp = new Microsoft.Reporting.WinForms.ReportParameter(PlanBuilder.Properties.Resources.ReportParameterGMP, gmp);
            this.reportViewer1.LocalReport.SetParameters(id);
            this.reportViewer1.LocalReport.SetParameters(cls);
            this.reportViewer1.LocalReport.SetParameters(iap);
            this.reportViewer1.LocalReport.SetParameters(ip);
            this.reportViewer1.LocalReport.SetParameters(psp);
            this.reportViewer1.LocalReport.SetParameters(gmpp);
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.ContentItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CompanyXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.VulnerabilityXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ActionItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ContactXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ActionItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emergencyContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.responsePlanXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.customerContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contractorContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.supplierContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.otherContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.companyEmergencyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defenseTeamBindingSource = new System.Windows.Forms.BindingSource(this.components);

            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ProductStepsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ContentItemRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VulnerabilityXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContactXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.responsePlanXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherContactsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyEmergencyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseTeamBindingSource)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.ProductStepsBindingSource)).BeginInit();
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
            // ActionItemRecordBindingSource
            // 
            this.ActionItemRecordBindingSource.DataMember = "ActionItemRecord";
            // 
            // ContactXMLBindingSource
            // 
            this.ContactXMLBindingSource.DataMember = "ContactXML";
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
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Name = "reportViewer1";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "PlanBuilder.chm";
            // 
            // ProductStepsBindingSource
            // 
            this.ProductStepsBindingSource.DataSource = typeof(PlanBuilderDAL.PSProdSteps);
            // 
            // SafetyPlanForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1340, 1057);
            this.Controls.Add(this.reportViewer1);

            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this, "1.htm#FoodDefenseReport");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "SafetyPlanForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Safety Plsn";
            this.Load += new System.EventHandler(this.SafetyPlanForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ContentItemRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VulnerabilityXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContactXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.responsePlanXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherContactsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyEmergencyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseTeamBindingSource)).EndInit();
            
            ((System.ComponentModel.ISupportInitialize)(this.ProductStepsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
