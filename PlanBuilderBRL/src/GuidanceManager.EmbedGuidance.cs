/*
 * Copies guidance content between GuidanceXML trees and ResponseXML trees, each four levels deep:
 * heading, subheading, question and content item. Nine EmbedGuidanceInNewResponse methods each
 * build fresh response nodes from one numbered guidance list and append them to the matching
 * numbered response list, linking every child to its parent through parentID.
 * EmbedGuidanceInExistingResponse instead refreshes indices and text on the nodes of m_Response,
 * matching them by id against a lookup built from the guidance. ExtractGuidanceFromResponse
 * rebuilds a GuidanceXML from a response's unnumbered items, and
 * ExtractAssessmentContentFromResponse flattens m_Response into numbered sorted dictionaries. The
 * remaining helpers read shared class state (m_Response, Guidance and the id dictionaries), so
 * that state must be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
        /// <summary>
        /// Reads guidance.items1 and appends a new HeadingXML1 → SubHeadingXML1 → QuestionXML1 →
        /// ContentItemXML1 tree to response.items1. The method only adds to response.items1 and
        /// never creates it, so that list must already exist. Calling the method twice adds every
        /// heading a second time. The response object is changed in place, and the ref parameter
        /// itself is never reassigned.
        /// </summary>
        public void EmbedGuidanceInNewResponse4(ref ResponseXML response, GuidanceXML guidance)
        {
            // When guidance or guidance.items1 is null, nothing on the response changes,
            // includesGuidance included, so a response is only flagged as carrying guidance once
            // some list has actually been copied.
            if (guidance != null && guidance.items1 != null) {
                response.includesGuidance = true;
                // Every embed call that finds its list overwrites version, so when several are run
                // on one response the last one decides the value.
                response.version = guidance.version;
                // Of the nine EmbedGuidanceInNewResponse methods, only this one also carries
                // HazardAnalysisC across; the other eight leave the response's value untouched.
                response.HazardAnalysisC = guidance.HazardAnalysisC;
                // These are declared once and reassigned for each node. Every assignment creates a
                // new object, so nodes already added to a list are never overwritten by later
                // iterations.
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items1) {
                    // Index, label and version are copied unchanged. This heading's id becomes the
                    // parentID of every subheading built beneath it.
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    // Every heading gets a non-null child list even when the source has no
                    // subheadings, so code walking the built tree can iterate items without a null
                    // check; the same holds at each level below.
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null) {
                        foreach (var sub in item.subHeadings) {
                            // parentID is read from the new heading, which has the same id as the
                            // source heading. The child is therefore linked to its parent by id as
                            // well as by its position in the list.
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null) {
                                foreach (var q in sub.items) {
                                    // The source's question text lands in label.
                                    // ExtractGuidanceFromResponse reverses this, mapping label
                                    // back to question.
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null) {
                                        foreach (var c in q.items) {
                                            // The content item's index becomes itemNumberLabel,
                                            // and additionalContent becomes sampleContent. The
                                            // check-box values, cheBox1 and comBox1 are copied
                                            // directly. Only this method and
                                            // EmbedGuidanceInNewResponse5 copy cheBox1 and
                                            // comBox1.
                                            itemcontent = new ContentItemXML1() { id = c.id, parentID = question.id,
                                                itemNumberLabel = c.index, measureStatement = c.measureStatement, whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes, checkBox1 = c.checkBox1, checkBox2 = c.checkBox2, checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4, checkBox5 = c.checkBox5, checkBox6 = c.checkBox6,cheBox1 =c.cheBox1 ,comBox1=c.comBox1, 
                                                sampleContent = c.additionalContent, version = c.version
                                            };
                                            // Children are appended in source order, so the
                                            // response keeps the guidance ordering at every level.
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // A heading joins the response only after its whole subtree is built. If an
                    // exception occurs partway through, headings appended before it stay in
                    // response.items1.
                    response.items1.Add(heading);
                }
            }
        }

        /// <summary>
        /// Same copy as EmbedGuidanceInNewResponse4, but it reads guidance.items2 and appends to
        /// response.items2. It leaves HazardAnalysisC alone and does not copy cheBox1 or comBox1,
        /// so those fields stay as ContentItemXML1 initializes them.
        /// </summary>
        public void EmbedGuidanceInNewResponse3(ref ResponseXML response, GuidanceXML guidance)
        {
            // Nothing is changed when guidance or guidance.items2 is null.
            if (guidance != null && guidance.items2 != null) {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items2) {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null) {
                        foreach (var sub in item.subHeadings) {
                            // The subheading's parentID repeats the heading id just assigned
                            // above, which keeps the id links consistent with the nesting.
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null) {
                                foreach (var q in sub.items) {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null) {
                                        foreach (var c in q.items) {
                                            // These content items carry the measure and why
                                            // statements, checkBoxYes and the six numbered check
                                            // boxes, but not cheBox1 or comBox1.
                                            itemcontent = new ContentItemXML1() { id = c.id, parentID = question.id,
                                                itemNumberLabel = c.index, measureStatement = c.measureStatement, whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes, checkBox1 = c.checkBox1, checkBox2 = c.checkBox2, checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4, checkBox5 = c.checkBox5, checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent, version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items2 must already be a list; headings are appended after any it
                    // holds.
                    response.items2.Add(heading);
                }
            }
        }

        /// <summary>
        /// Same pattern again: it reads guidance.items3 and appends to response.items3. The target
        /// list is decided by the list number, not by the number in the method name.
        /// HazardAnalysisC, cheBox1 and comBox1 are not copied.
        /// </summary>
        public void EmbedGuidanceInNewResponse1(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items3 leaves the response, including includesGuidance and
            // version, unchanged.
            if (guidance != null && guidance.items3 != null) {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items3) {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null) {
                        foreach (var sub in item.subHeadings) {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null) {
                                foreach (var q in sub.items) {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null) {
                                        foreach (var c in q.items) {
                                            itemcontent = new ContentItemXML1() { id = c.id, parentID = question.id,
                                                itemNumberLabel = c.index, measureStatement = c.measureStatement, whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes, checkBox1 = c.checkBox1, checkBox2 = c.checkBox2, checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4, checkBox5 = c.checkBox5, checkBox6 = c.checkBox6, 
                                                sampleContent = c.additionalContent, version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // Repeated calls append duplicate headings to response.items3.
                    response.items3.Add(heading);
                }
            }
        }

        /// <summary>
        /// Reads guidance.items4 and appends to response.items4, with the same field mapping as
        /// EmbedGuidanceInNewResponse2 and no HazardAnalysisC.
        /// </summary>
        public void EmbedGuidanceInNewResponse2(ref ResponseXML response, GuidanceXML guidance)
        {
            // Nothing is changed when guidance or guidance.items4 is null.
            if (guidance != null && guidance.items4 != null) {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items4) {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null) {
                        foreach (var sub in item.subHeadings) {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null) {
                                foreach (var q in sub.items) {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null) {
                                        foreach (var c in q.items) {
                                            itemcontent = new ContentItemXML1() { id = c.id, parentID = question.id,
                                                itemNumberLabel = c.index, measureStatement = c.measureStatement, whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes, checkBox1 = c.checkBox1, checkBox2 = c.checkBox2, checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4, checkBox5 = c.checkBox5, checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent, version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items4 must exist beforehand, since only Add is called on it here.
                    response.items4.Add(heading);
                }
            }
        }
        /// <summary>
        /// Reads guidance.items5 into response.items5. Like EmbedGuidanceInNewResponse4 it copies
        /// cheBox1 and comBox1, but unlike it, it leaves HazardAnalysisC unchanged.
        /// </summary>
        public void EmbedGuidanceInNewResponse5(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items5 list makes the call a no-op.
            if (guidance != null && guidance.items5 != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items5)
                {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null)
                    {
                        foreach (var sub in item.subHeadings)
                        {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            // The same content-item mapping as in
                                            // EmbedGuidanceInNewResponse4: index becomes
                                            // itemNumberLabel and additionalContent becomes
                                            // sampleContent.
                                            itemcontent = new ContentItemXML1()
                                            {
                                                id = c.id,
                                                parentID = question.id,
                                                itemNumberLabel = c.index,
                                                measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes,
                                                checkBox1 = c.checkBox1,
                                                checkBox2 = c.checkBox2,
                                                checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4,
                                                checkBox5 = c.checkBox5,
                                                checkBox6 = c.checkBox6,
                                                cheBox1 = c.cheBox1,
                                                comBox1 = c.comBox1,
                                                sampleContent = c.additionalContent,
                                                version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items5 must already be a list; calling twice duplicates its
                    // headings.
                    response.items5.Add(heading);
                }
            }
        }
        /// <summary>
        /// Reads guidance.items6 into response.items6. It copies neither HazardAnalysisC nor
        /// cheBox1 and comBox1.
        /// </summary>
        public void EmbedGuidanceInNewResponse6(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items6 list makes the call a no-op.
            if (guidance != null && guidance.items6 != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items6)
                {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null)
                    {
                        foreach (var sub in item.subHeadings)
                        {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            itemcontent = new ContentItemXML1()
                                            {
                                                id = c.id,
                                                parentID = question.id,
                                                itemNumberLabel = c.index,
                                                measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes,
                                                checkBox1 = c.checkBox1,
                                                checkBox2 = c.checkBox2,
                                                checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4,
                                                checkBox5 = c.checkBox5,
                                                checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent,
                                                version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items6 must already be a list; headings are appended after any it
                    // already holds.
                    response.items6.Add(heading);
                }
            }
        }
        /// <summary>
        /// Reads guidance.items7 into response.items7, with the reduced content-item mapping that
        /// omits cheBox1 and comBox1.
        /// </summary>
        public void EmbedGuidanceInNewResponse7(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items7 list makes the call a no-op.
            if (guidance != null && guidance.items7 != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items7)
                {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null)
                    {
                        foreach (var sub in item.subHeadings)
                        {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            itemcontent = new ContentItemXML1()
                                            {
                                                id = c.id,
                                                parentID = question.id,
                                                itemNumberLabel = c.index,
                                                measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes,
                                                checkBox1 = c.checkBox1,
                                                checkBox2 = c.checkBox2,
                                                checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4,
                                                checkBox5 = c.checkBox5,
                                                checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent,
                                                version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items7 must already exist; repeated calls append duplicates.
                    response.items7.Add(heading);
                }
            }
        }

        /// <summary>
        /// Reads guidance.items8 into response.items8, with the same mapping as
        /// EmbedGuidanceInNewResponse7.
        /// </summary>
        public void EmbedGuidanceInNewResponse8(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items8 list makes the call a no-op.
            if (guidance != null && guidance.items8 != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items8)
                {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null)
                    {
                        foreach (var sub in item.subHeadings)
                        {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            itemcontent = new ContentItemXML1()
                                            {
                                                id = c.id,
                                                parentID = question.id,
                                                itemNumberLabel = c.index,
                                                measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes,
                                                checkBox1 = c.checkBox1,
                                                checkBox2 = c.checkBox2,
                                                checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4,
                                                checkBox5 = c.checkBox5,
                                                checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent,
                                                version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items8 must already exist; repeated calls append duplicates.
                    response.items8.Add(heading);
                }
            }
        }

        /// <summary>
        /// Reads guidance.items9 into response.items9, with the same mapping as
        /// EmbedGuidanceInNewResponse7.
        /// </summary>
        public void EmbedGuidanceInNewResponse9(ref ResponseXML response, GuidanceXML guidance)
        {
            // A null guidance or a null items9 list makes the call a no-op.
            if (guidance != null && guidance.items9 != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;
                HeadingXML1 heading;
                SubHeadingXML1 subheading;
                QuestionXML1 question;
                ContentItemXML1 itemcontent;

                foreach (var item in guidance.items9)
                {
                    heading = new HeadingXML1() { id = item.id, index = item.index, label = item.label, version = item.version };
                    heading.items = new List<SubHeadingXML1>();
                    if (item.subHeadings != null)
                    {
                        foreach (var sub in item.subHeadings)
                        {
                            subheading = new SubHeadingXML1() { id = sub.id, parentID = heading.id, index = sub.index, label = sub.label, version = sub.version };
                            subheading.items = new List<QuestionXML1>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new QuestionXML1() { id = q.id, parentID = subheading.id, index = q.index, label = q.question, explanation = q.explanation, version = q.version };
                                    question.items = new List<ContentItemXML1>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            itemcontent = new ContentItemXML1()
                                            {
                                                id = c.id,
                                                parentID = question.id,
                                                itemNumberLabel = c.index,
                                                measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement,
                                                checkBoxYes = c.checkBoxYes,
                                                checkBox1 = c.checkBox1,
                                                checkBox2 = c.checkBox2,
                                                checkBox3 = c.checkBox3,
                                                checkBox4 = c.checkBox4,
                                                checkBox5 = c.checkBox5,
                                                checkBox6 = c.checkBox6,
                                                sampleContent = c.additionalContent,
                                                version = c.version
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.items.Add(subheading);
                        }
                    }
                    // response.items9 must already exist; repeated calls append duplicates.
                    response.items9.Add(heading);
                }
            }
        }
        /// <summary>
        /// Builds no new nodes. It walks the existing tree in m_Response.items and rewrites indices
        /// and text on nodes whose ids appear in the guidance. The response parameter receives only
        /// includesGuidance, version and HazardAnalysisC. Each node is first reset to an empty
        /// index or placeholder text, then refilled if its id is found, so the result never keeps
        /// values from an earlier pass.
        /// </summary>
        public void EmbedGuidanceInExistingResponse(ref ResponseXML response, GuidanceXML guidance)
        {
            // Reads the unnumbered guidance.items list. If guidance or that list is null, nothing
            // is changed.
            if (guidance != null && guidance.items != null) {
                response.includesGuidance = true;
                response.version = guidance.version;
                response.HazardAnalysisC = guidance.HazardAnalysisC;
                // Typed as Object because the lookup holds nodes from all four guidance levels.
                // Each level below casts the match with as to the type it expects.
                Object myCriteria = null;
                // res is used as an id-to-node map through TryGetValue. Nodes are matched by id
                // alone, whatever level they sit at in the response.
                var res = CreateGuidanceByIDs(guidance);

                GuidanceHeadingXML heading;
                GuidanceSubHeadingXML subheading;
                GuidanceQuestionXML question;
                GuidanceItemContentXML itemcontent;

                // heading1.items, sub.items and q.items are iterated without null checks, so every
                // node in m_Response must have a child list, even an empty one.
                foreach (var heading1 in m_Response.items) {
                    // Cleared first, so a heading whose id is missing from the guidance ends with
                    // an empty index instead of a stale one. Labels are never changed by this
                    // method.
                    heading1.index = "";
                    if (res.TryGetValue(heading1.id, out myCriteria)) {
                        heading = myCriteria as GuidanceHeadingXML;
                        heading1.index = heading.index;
                    }
                    foreach (var sub in heading1.items) {
                        // Subheadings follow the same rule: an empty index unless their id is in
                        // the guidance.
                        sub.index = "";
                        if (res.TryGetValue(sub.id, out myCriteria)) {
                            subheading = myCriteria as GuidanceSubHeadingXML;
                            sub.index = subheading.index;
                        }
                        foreach (var q in sub.items) {
                            q.index = "";
                            // Example: a question whose id is missing from the guidance ends with
                            // index "" and explanation "Explanation...". A question whose id is
                            // present takes both values from the matching guidance question.
                            q.explanation = "Explanation...";
                            if (res.TryGetValue(q.id, out myCriteria)) {
                                question = myCriteria as GuidanceQuestionXML;
                                q.index = question.index;
                                q.explanation = question.explanation;
                            }
                            foreach (var item2 in q.items) {
                                // Only these three text fields are reset and, on a match,
                                // refilled; additionalContent goes into sampleContent.
                                // itemNumberLabel and the check values of content items are left
                                // as they were.
                                item2.measureStatement = "Measurement...";
                                item2.whyStatement = "Explanation...";
                                item2.sampleContent = "Sample Content....";
                                if (res.TryGetValue(item2.id, out myCriteria)) {
                                    itemcontent = myCriteria as GuidanceItemContentXML;
                                    item2.measureStatement = itemcontent.measureStatement;
                                    item2.whyStatement = itemcontent.whyStatement;
                                    item2.sampleContent = itemcontent.additionalContent;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new GuidanceXML from response.items, reversing the embed mapping: label goes
        /// back to question, itemNumberLabel to index, and sampleContent to additionalContent. The
        /// numbered response lists are not read.
        /// </summary>
        public GuidanceXML ExtractGuidanceFromResponse(ResponseXML response)
        {
            GuidanceXML guidance = null;
            if (response == null)
            {
                // A null response is treated as an error. A response that does not include
                // guidance is a normal case and yields null, not an empty guidance.
                throw new Exception("Invalid response data!");
            }
            if (!response.includesGuidance)
            {
                return null;
            }
            guidance = new GuidanceXML();
            // The empty list is created before items is checked. A response flagged as including
            // guidance but with a null items list therefore returns a guidance with an empty list,
            // its HazardAnalysisC set and its version left unset.
            guidance.items = new List<GuidanceHeadingXML>();
            guidance.HazardAnalysisC = response.HazardAnalysisC;

            if (response != null && response.items != null)
            {
                guidance.version = response.version;

                GuidanceHeadingXML heading;
                GuidanceSubHeadingXML subheading;
                GuidanceQuestionXML question;
                GuidanceItemContentXML itemcontent;

                foreach (var heading1 in response.items)
                {
                    // subHeadings is always created, even for a heading with no items, so every
                    // level of the returned guidance has non-null lists.
                    heading = new GuidanceHeadingXML() { id = heading1.id, index = heading1.index, label = heading1.label, version = heading1.version };
                    heading.subHeadings = new List<GuidanceSubHeadingXML>();
                    if (heading1.items != null)
                    {
                        foreach (var sub in heading1.items)
                        {
                            // parentIDs are taken from the source nodes, so the rebuilt tree keeps
                            // the same id links as the response.
                            subheading = new GuidanceSubHeadingXML() {
                                id = sub.id, parentID = heading1.id, index = sub.index, label = sub.label, version = sub.version
                            };
                            subheading.items = new List<GuidanceQuestionXML>();
                            if (sub.items != null)
                            {
                                foreach (var q in sub.items)
                                {
                                    question = new GuidanceQuestionXML() { id = q.id, parentID = sub.id, index = q.index, question = q.label, explanation = q.explanation, version = q.version };
                                    question.items = new List<GuidanceItemContentXML>();
                                    if (q.items != null)
                                    {
                                        foreach (var c in q.items)
                                        {
                                            // Among the check-related fields only checkList is
                                            // copied. checkBoxYes, the numbered check boxes,
                                            // cheBox1 and comBox1 are not carried into the
                                            // guidance here.
                                            itemcontent = new GuidanceItemContentXML()
                                            {
                                                id = c.id, parentID = q.id, index = c.itemNumberLabel, measureStatement = c.measureStatement,
                                                whyStatement = c.whyStatement, additionalContent = c.sampleContent, version = c.version , checkList =c.checkList
                                            };
                                            question.items.Add(itemcontent);
                                        }
                                    }
                                    subheading.items.Add(question);
                                }
                            }
                            heading.subHeadings.Add(subheading);
                        }
                    }
                    guidance.items.Add(heading);
                }
            }
            return guidance;
        }

        /// <summary>
        /// Flattens m_Response into 1-based SortedDictionary keys on three levels: header,
        /// subheader, and one entry per content item. The question level is dropped, and the
        /// content items of all questions under a subheading are numbered together.
        /// </summary>
        public SortedDictionary<int, AssessmentHeaderContent> ExtractAssessmentContentFromResponse()
        {
            if (m_Response == null)
            {
                // A null m_Response throws. A null or empty m_ResponseItems returns an empty
                // dictionary, even though the walk below reads m_Response.items, so
                // m_ResponseItems serves only as the emptiness test.
                throw new Exception("Invalid response data!");
            }
            SortedDictionary<int, AssessmentHeaderContent> res = new SortedDictionary<int, AssessmentHeaderContent>();
            if (m_ResponseItems == null || m_ResponseItems.Count() == 0)
            {
                return res;
            }
            if (m_Response != null && m_Response.items != null)
            {
                // Keys are handed out only when an entry is actually added, so numbering has no
                // gaps. For example, if the second of three headings yields nothing, the third
                // heading gets key 2.
                int headerIdx = 1;
                AssessmentHeaderContent header;
                int subheaderIdx;
                AssessmentSubHeaderContent subHeader;
                int questionIdx;
                string paragraph;
                string description;
                AssessmentQuestionContent quest;
                
                foreach (var headerLevel1 in m_Response.items)
                {
                    // Header entries get an empty Paragraph; only subheaders and content items
                    // carry a paragraph value.
                    header = new AssessmentHeaderContent() { 
                        Paragraph = "", Description = headerLevel1.label, 
                        SubHeader = new SortedDictionary<int, AssessmentSubHeaderContent>()
                    };
                    if (headerLevel1.items != null)
                    {
                        // Reset for each heading, so subheader keys restart at 1 under every
                        // header.
                        subheaderIdx = 1;
                        foreach (var subHeaderLevel1 in headerLevel1.items)
                        {
                            subHeader = new AssessmentSubHeaderContent() {
                                Paragraph = subHeaderLevel1.index, Description = subHeaderLevel1.label,
                                Question = new SortedDictionary<int, AssessmentQuestionContent>()
                            };
                            if (subHeaderLevel1.items != null)
                            {
                                // Reset for each subheading but not for each question. Example:
                                // two questions holding 2 and 3 content items give keys 1 to 5
                                // under the same subheader.
                                questionIdx = 1;
                                foreach (var questionLevel4 in subHeaderLevel1.items)
                                {
                                    if (questionLevel4.items != null)
                                    {
                                        foreach (var itemContentLevel5 in questionLevel4.items)
                                        {
                                            paragraph = itemContentLevel5.itemNumberLabel;
                                            description = "";
                                            // additionalContent is used only when ignore is false
                                            // and additionalContent has non-whitespace text.
                                            // Otherwise measureStatement is used, or "" if that is
                                            // null. Examples: ignore false with additionalContent
                                            // "  " gives measureStatement; ignore true with
                                            // additionalContent "x" also gives measureStatement.
                                            if (itemContentLevel5.ignore || String.IsNullOrWhiteSpace(itemContentLevel5.additionalContent))
                                            {
                                                if (itemContentLevel5.measureStatement != null)
                                                {
                                                    description = itemContentLevel5.measureStatement;
                                                }
                                            }
                                            else
                                            {
                                                description = itemContentLevel5.additionalContent;
                                            }
                                            quest = new AssessmentQuestionContent() {
                                                Paragraph = paragraph, Description = description
                                            };
                                            subHeader.Question.Add(questionIdx++, quest);
                                        }
                                    }
                                }
                                // questionIdx above 1 means at least one content item was added.
                                // Subheadings with none are dropped and do not use up a key.
                                if (questionIdx > 1)
                                {
                                    header.SubHeader.Add(subheaderIdx++, subHeader);
                                }
                            }
                        }
                        // A header is likewise kept only if at least one subheader survived. A
                        // heading whose items list is null never reaches this check and is
                        // dropped.
                        if (subheaderIdx > 1)
                        {
                            res.Add(headerIdx++, header);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Searches Guidance depth-first, in heading, subheading, question order, and returns the
        /// first question whose index equals the argument. It returns null when nothing matches or
        /// when Guidance or its items list is null.
        /// </summary>
        public GuidanceQuestionXML FindGuidanceQuestionByIndex(string index)
        {
            GuidanceQuestionXML question = null;
            if (Guidance != null && Guidance.items != null)
            {
                foreach (var heading in Guidance.items)
                {
                    // subHeadings and each subheading's items are read without null checks, so
                    // both must be non-null lists, as ExtractGuidanceFromResponse always produces
                    // them.
                    foreach (var subheading in heading.subHeadings)
                    {
                        foreach (var q in subheading.items)
                        {
                            // String == compares ordinally and is case-sensitive, so "1.2" matches
                            // neither " 1.2" nor "1.20". A duplicated index resolves to the
                            // earlier question.
                            if (q.index == index)
                            {
                                question = q;
                                return question;
                            }
                        }
                    }
                }
            }
            return question;
        }
       /// <summary>
       /// m_Response must be set before this is called, or before SetHazardAnalysisCheck.
       /// </summary>
       public string GetHazardAnalysisCheck()
        {
           return  m_Response.HazardAnalysisC;
        }
       /// <summary>
       /// The stored string is the one ExtractGuidanceFromResponse copies into the guidance when it
       /// is given m_Response.
       /// </summary>
       public void SetHazardAnalysisCheck(string str)
       {
           m_Response.HazardAnalysisC  = str;
       }

        /// <summary>
        /// Finds a subheading's parent by looking up its parentID in m_ResponseByIDs. It returns
        /// null for a null subheading, a missing key, or a stored object that is not a HeadingXML.
        /// </summary>
        public HeadingXML FindHeading(SubHeadingXML subheading)
        {
            HeadingXML heading = null;
            if (subheading == null)
            {
                return heading;
            }
            Object myObject;
            if (m_ResponseByIDs.TryGetValue(subheading.parentID, out myObject))
            {
                heading = myObject as HeadingXML;
            }
            return heading;
        }
        /// <summary>
        /// Overload for the ...1 node types; it looks in m_ResponseBy1IDs and returns null in the
        /// same three cases. FindHeading3 takes the same argument type but searches
        /// m_ResponseBy3IDs, so the caller picks the dictionary by picking the method.
        /// </summary>
        public HeadingXML1 FindHeading(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
            {
                return heading;
            }
            Object myObject;
            if (m_ResponseBy1IDs.TryGetValue(subheading.parentID, out myObject))
            {
                heading = myObject as HeadingXML1;
            }
            return heading;
        }
        /// <summary>
        /// Same lookup as the SubHeadingXML1 overload of FindHeading, but it searches
        /// m_ResponseBy3IDs. It returns null for a null subheading, an unknown parentID, or a
        /// stored object that is not a HeadingXML1.
        /// </summary>
        public HeadingXML1 FindHeading3(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
            {
                return heading;
            }
            Object myObject;
            if (m_ResponseBy3IDs.TryGetValue(subheading.parentID, out myObject))
            {
                heading = myObject as HeadingXML1;
            }
            return heading;
        }

    }
}
