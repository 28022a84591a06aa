/*
 * Tests the XML data classes and helpers on their own, without GuidanceManager. Plans and settings
 * are written to files under TestSetup.TempDir() and read back through the static LoadFromFile
 * methods. Two tests call the default-value validators twice to show they add entries only once.
 * The remaining tests cover how CAVRManager parses and rejects CSV files, and how an Assessment
 * totals and scores its answer details.
 */
using System;
using System.IO;
using System.Linq;
using PlanBuilderDAL;
using Xunit;

namespace PlanBuilder.Tests
{
    public class DataLayerTests
    {
        static string TempFile(string name)
        {
            return Path.Combine(TestSetup.TempDir(), name);
        }

        [Fact]
        public void PlanFileRoundTripKeepsValues()
        {
            // Builds the smallest plan that reaches every nesting level: heading, sub-heading,
            // question, content item, plus one hazard step with a checklist row.
            var plan = new ResponseXML { HazardAnalysisC = "manual" };
            var heading = new HeadingXML { id = "h1", label = "Supply chain" };
            var sub = new SubHeadingXML { id = "s1", parentID = "h1" };
            var question = new QuestionXML { id = "q1", parentID = "s1" };
            question.items.Add(new ContentItemXML { id = "c1", checkBoxYes = true, comment = "ok" });
            sub.items.Add(question);
            heading.items.Add(sub);
            plan.items.Add(heading);
            var step = new HeadingXML1 { id = "p1", label = "Cooking" };
            step.CheckList.Add(new HACheckListXML1 { HazardType = "Biological", HazardName = "Salmonella", cb2aY = true });
            plan.items1.Add(step);
            plan.company.companyName = "Acme Foods";
            // Default contacts are added before saving, so the final count comparison checks a
            // non-empty list.
            plan.responsePlan.ValidateDefaultEmergencyContacts();

            string file = TempFile("plan.xml");
            plan.SaveToFile(file);
            var loaded = ResponseXML.LoadFromFile(file);

            Assert.Equal("manual", loaded.HazardAnalysisC);
            Assert.True(loaded.items[0].items[0].items[0].items[0].checkBoxYes);
            Assert.Equal("ok", loaded.items[0].items[0].items[0].items[0].comment);
            Assert.Equal("Salmonella", loaded.items1[0].CheckList[0].HazardName);
            Assert.True(loaded.items1[0].CheckList[0].cb2aY);
            Assert.Equal("Acme Foods", loaded.company.companyName);
            Assert.Equal(plan.responsePlan.emergencyContacts.Count, loaded.responsePlan.emergencyContacts.Count);
        }

        [Fact]
        public void SettingsDefaultsRestoreAndPersist()
        {
            var config = new ConfigXML();
            // IntializeValues fills the defaults; the asserts expect the report header option
            // enabled and the index format "1a".
            config.IntializeValues();
            Assert.True(config.optionItems.Single(o => o.optionName == ConfigXML.PRINT_REPORT_HEADER).enabled);
            Assert.Equal("1a", config.configItems.Single(o => o.itemName == ConfigXML.INDEX_FORMAT).itemValue);

            config.optionItems.RemoveAll(o => o.optionName == ConfigXML.PRINT_CHECKLISTS);
            // ValidateRequiredItemsExist must put back a required option that was removed, and add
            // exactly one.
            config.ValidateRequiredItemsExist();
            Assert.Single(config.optionItems, o => o.optionName == ConfigXML.PRINT_CHECKLISTS);

            config.configItems.Single(o => o.itemName == ConfigXML.REPORT_HEADER).itemValue = "Plant 7";
            string file = TempFile("Config.xml");
            config.SaveToFile(file);
            // LoadFromFile reports success through its return value and hands the settings back
            // through the out parameter.
            Assert.True(ConfigXML.LoadFromFile(file, out ConfigXML loaded));
            Assert.Equal("Plant 7", loaded.configItems.Single(o => o.itemName == ConfigXML.REPORT_HEADER).itemValue);
        }

        [Fact]
        public void DefaultContactsAndNumbersAreAddedOnce()
        {
            var plan = new ResponseXML();
            plan.responsePlan.ValidateDefaultEmergencyContacts();
            int contacts = plan.responsePlan.emergencyContacts.Count;
            // A new plan gets six default contacts, one of which has this fixed phone number.
            Assert.Equal(6, contacts);
            Assert.Contains(plan.responsePlan.emergencyContacts, c => c.contactPhone == "1-888-463-6332");
            // A second call must not add duplicates.
            plan.responsePlan.ValidateDefaultEmergencyContacts();
            Assert.Equal(contacts, plan.responsePlan.emergencyContacts.Count);

            var company = plan.company;
            company.phone2Description = "Plant office";
            // A description already set for phone 2 is kept, while phone 1 receives "Main".
            company.ValidateDefaultPhoneNumberDescriptions();
            company.ValidateDefaultFacilityIdentifierNumbers();
            Assert.Equal("Main", company.phone1Description);
            Assert.Equal("Plant office", company.phone2Description);
            Assert.Single(company.facilityIdentifierNumbers);
            // Facility identifier numbers get one default entry, and repeating the call must not
            // add another.
            company.ValidateDefaultFacilityIdentifierNumbers();
            Assert.Single(company.facilityIdentifierNumbers);
        }

        [Fact]
        public void CarverFileIsReadAndOtherFilesRefused()
        {
            string file = TempFile("carver.csv");
            // The file has a header row, a row whose last field contains a comma, and a blank
            // line. The expected result is two items, with the comma kept inside the process
            // element.
            File.WriteAllText(file, "C,A,V,R,Total,Process Element\n3,5,10,7,25,Receiving, storage\n\n2,2,2,2,8,Mixing\n");
            var manager = new CAVRManager();
            manager.ReadFile(file);
            Assert.Equal(2, manager.items.Count);
            Assert.Equal("Receiving, storage", manager.items[0].processElement);
            // The rounded list is expected to report 28 as the first row's total.
            Assert.Equal(28, manager.roundedItems[0].total);

            File.WriteAllText(file, "Name,Score\nx,1\n");
            // A header that does not match fails with a plain Exception whose message is the code
            // "NOTCARVERFILE".
            var error = Assert.Throws<Exception>(() => manager.ReadFile(file));
            Assert.Equal("NOTCARVERFILE", error.Message);

            File.WriteAllText(file, "C,A,V,R,Total,Process Element\n1,1,1,1,4,A\n11,1,1,1,14,B\n");
            // The right header with a value of 11 fails as "INVALIDCARVERFILE"; a 10 in the first
            // file was accepted.
            Assert.Equal("INVALIDCARVERFILE", Assert.Throws<Exception>(() => manager.ReadFile(file)).Message);
        }

        [Fact]
        public void AssessmentScoresAnswers()
        {
            var version = new AssessmentVersion();
            var assessment = new Assessment(ref version);
            Assert.Same(version, assessment.AssessmentVersion);
            foreach (var answer in new[] { "full", "full", "partial", "none", "na" })
            {
                // Each detail is built with the assessment passed by ref and is not added anywhere
                // else, yet the totals count all five, so creating a detail attaches it to the
                // assessment.
                var detail = new AssessmentDetail(ref assessment)
                {
                    FullReadiness = answer == "full",
                    PartialReadiness = answer == "partial",
                    LittleReadiness = answer == "none",
                    NotApplicable = answer == "na"
                };
            }
            Assert.Equal(5, assessment.TotalQuestions);
            Assert.Equal(4, assessment.TotalPossibleQuestions);
            // The numbers fit full = 1, partial = 0.5 and none = 0 points, with "na" left out of
            // the possible count. Two full answers, one partial and one none give 1 + 1 + 0.5 + 0
            // = 2.5 points, and 2.5 of 4 gives a score of 62.5.
            Assert.Equal(2.5M, assessment.TotalPoints);
            Assert.Equal(62.5M, assessment.Score);
            var byCategory = assessment.QuestionDataByResponseCategoryList;
            // One answer category has two entries, and the third category's points are 0.5.
            Assert.Equal(new[] { 1, 2, 1, 1 }, byCategory.Select(c => c.Count));
            Assert.Equal(0.5M, byCategory[2].Points);

            var detailWithQuestion = assessment.AssessmentDetails.First();
            detailWithQuestion.AssessmentQuestion = new AssessmentQuestion { Paragraph = "1.1", Description = "Fences" };
            detailWithQuestion.AssessmentQuestion.AssessmentSubHeader = new AssessmentSubHeader { Index = 2, Paragraph = "1", Description = "Outside" };
            detailWithQuestion.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader = new AssessmentHeader { Index = 3, Description = "Site" };
            // HeaderIndex comes from the header's Index (3), not the sub-header's (2).
            Assert.Equal(3, detailWithQuestion.HeaderIndex);
            Assert.Equal("1. Outside", detailWithQuestion.SubHeaderLabel);
            // SubHeaderLabel joins paragraph and description with ". ", and FdaParagraph joins
            // them with " - ".
            Assert.Equal("1.1 - Fences", detailWithQuestion.FdaParagraph);
        }
    }
}
