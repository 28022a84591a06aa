/*
 * Opens each report window from the main menu and checks the text its ReportViewer renders. That
 * text names the report definition and lists parameters as "Parameter Name = value" and data
 * fields as "field: value". Start seeds a company name, a report header and the print-header
 * option so tests can look for them. OpenReport clicks a menu item, and in the handler copies the
 * rendered text and closes the report window before the click returns.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using PlanBuilder.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using Xunit;

namespace PlanBuilder.Tests
{
    public class ReportTests
    {
        static string OpenReport(MainForm form, string menuItem)
        {
            string text = null;
            Ui.Answer(f =>
            {
                text = Ui.Field<ReportViewer>(f, "reportViewer1").RenderedText;
                f.Close();
            }, () => Ui.Field<ToolStripMenuItem>(form, menuItem).PerformClick());
            return text;
        }

        /// <summary>
        /// Internal so other test classes can open the food-safety plan report the same way.
        /// </summary>
        internal static string OpenPlanReport(MainForm form)
        {
            return OpenReport(form, "foodSafetyPlanToolStripMenuItem");
        }

        static MainForm Start()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            MainForm form = new MainForm();
            GuidanceManager gm = GuidanceManager.Instance;
            gm.Company.companyName = "Dairy Farm";
            gm.UpdateConfigItem(ConfigXML.REPORT_HEADER, "Plant 7");
            gm.UpdateOptionItem(ConfigXML.PRINT_REPORT_HEADER, true);
            // Cleared after seeding so each test starts from an unchanged plan.
            gm.ResponseUpdated = false;
            return form;
        }

        [Fact]
        public void FoodSafetyPlanShowsThePlanAndOpensAgain()
        {
            using (MainForm form = Start())
            {
                GuidanceManager gm = GuidanceManager.Instance;
                gm.GetResponseItems4()[0].comment = "Hair nets worn";
                // gap is set on the first item and the GMP option is turned on before rendering.
                // The report then carries PrintGMP = Yes and shows that item's formatted statement
                // in its itemNumberLabel field.
                gm.GetResponseItems()[0].gap = true;
                gm.UpdateOptionItem(ConfigXML.PRINT_GMP, true);
                string text = OpenReport(form, "foodSafetyPlanToolStripMenuItem");
                Assert.Contains("Report: PlanBuilder.Reports.FoodSafetyPlan.rdlc", text);
                Assert.Contains("Parameter ReportHeader = Plant 7", text);
                Assert.Contains("Parameter PrintGMP = Yes", text);
                Assert.Contains("companyName: Dairy Farm", text);
                Assert.Contains("comment: Hair nets worn", text);
                Assert.Contains("Data source DataSetHA", text);
                Assert.Contains("itemNumberLabel: " + gm.GetResponseItems()[0].measureFormattedStatement, text);
                // Opening a report leaves ViewManager pointing at this main form.
                Assert.Same(form, ViewManager.Instance.MainForm);

                // With the print-header option off, the header parameter is empty, so its line
                // ends straight after "= ".
                gm.UpdateOptionItem(ConfigXML.PRINT_REPORT_HEADER, false);
                text = OpenReport(form, "foodSafetyPlanToolStripMenuItem");
                Assert.Contains("Parameter ReportHeader = " + Environment.NewLine, text);
            }
        }

        [Fact]
        public void SafetyPlanFormShowsItsReportParameters()
        {
            // Start's form is disposed with the block. SafetyPlanForm is shown directly, without
            // the menu, and has rendered its parameters once Show returns.
            using (Start())
            using (var report = new SafetyPlanForm())
            {
                report.Show();
                Assert.Contains("Parameter ReportHeader = Plant 7", report.reportViewer1.RenderedText);
            }
        }

        [Fact]
        public void ProcessPreventiveSpreadsheetShowsItsSection()
        {
            using (MainForm form = Start())
            {
                GuidanceManager.Instance.GetResponseItems5()[0].comment = "Cook to 74 C";
                string text = OpenReport(form, "processPreventiveToolStripMenuItem");
                Assert.Contains("ProcessPreventive.rdlc", text);
                Assert.Contains("comment: Cook to 74 C", text);
                Assert.Contains("Parameter ReportHeader = Plant 7", text);
                Assert.Contains("companyName: Dairy Farm", text);
            }
        }

        [Fact]
        public void RecallSpreadsheetShowsItsSection()
        {
            using (MainForm form = Start())
            {
                GuidanceManager.Instance.GetResponseItems7()[0].comment = "Call every customer";
                string text = OpenReport(form, "recallPlanToolStripMenuItem");
                Assert.Contains("RecallPlanRpt.rdlc", text);
                Assert.Contains("comment: Call every customer", text);
                Assert.Contains("Parameter ReportHeader = Plant 7", text);
            }
        }

        [Fact]
        public void RecordKeepingSpreadsheetShowsItsSection()
        {
            using (MainForm form = Start())
            {
                GuidanceManager gm = GuidanceManager.Instance;
                gm.GetResponseItems8()[0].comment = "Kept two years";
                // The facility-number parameter joins an entry's label and number: setting the
                // first number to 12345 yields "Local FDA District Office: 12345".
                gm.Company.facilityIdentifierNumbers[0].number = "12345";
                string text = OpenReport(form, "recordKeepingToolStripMenuItem");
                Assert.Contains("RecordKeepingRpt.rdlc", text);
                Assert.Contains("comment: Kept two years", text);
                Assert.Contains("Parameter FacilityIdentifierNumbers = Local FDA District Office: 12345", text);
            }
        }
    }
}
