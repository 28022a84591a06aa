/*
 * Wraps one ContentItemXML record for display and editing, exposing its fields as properties whose
 * setters raise PropertyChanged when the value changes. fromVulnerability is the exception: it
 * raises on every set. Heading, subheading, question, measure and why texts are held in fields of
 * this class rather than in the record. The two non-default constructors fill those fields from
 * either guidance objects or response objects. Derived read-only values (Completed,
 * CompletedImage, the formatted labels, vulnerabilitySummary and ToString) are computed from
 * current values on every read, and no notification is raised for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PlanBuilderBRL
{
    /// <summary>
    /// represents a supply chain. The display subset of ContentItemXML.
    /// </summary>
    public class SupplyChainDS : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the wrapped record itself. Writes made through it bypass the setters below, so
        /// no PropertyChanged is raised for them.
        /// </summary>
        public PlanBuilderDAL.ContentItemXML ContentItem
        {
            get { return m_ContentItem; }
        }

        #region Data

        /// <summary>
        /// The record that every content-backed property reads and writes. It is assigned only in
        /// the constructors. The two constructors that take a record leave it null when that
        /// argument is null.
        /// </summary>
        private PlanBuilderDAL.ContentItemXML m_ContentItem;

        #endregion

        #region Construction

        /// <summary>
        /// used when creating a new supply chain not previously stored.
        /// </summary>
        public SupplyChainDS()
        {
            // Every string field is set to "" and every listed flag to false. That way the
            // null-guarded string setters start on their comparison branch, and the formatting
            // properties see empty text rather than null. fromVulnerability, exportComment,
            // actionSteps, vulnerabilities and checkList are left as a newly built ContentItemXML
            // holds them.
            m_ContentItem = new PlanBuilderDAL.ContentItemXML();
            m_ContentItem.additionalContent = "";
            m_ContentItem.checkBoxYes = false;
            m_ContentItem.checkBox1 = false;
            m_ContentItem.checkBox2 = false;
            m_ContentItem.checkBox3 = false;
            m_ContentItem.checkBox4 = false;
            m_ContentItem.checkBox5 = false;
            m_ContentItem.checkBox6 = false;
            m_ContentItem.checkBoxIgnore = false;
            m_ContentItem.checkBoxCurrentlyDoing = false;
            m_ContentItem.sampleContent = "";
            m_ContentItem.comment = "";
            m_ContentItem.doingNow = false;
            m_ContentItem.gap = false;
            m_ContentItem.gapImpractical = false;
            m_ContentItem.id = "";
            m_ContentItem.ignore = false;
            m_ContentItem.itemNumberLabel = "";
            m_ContentItem.version = "";
        }

        /// <summary>
        /// True when any one of doingNow, gap, gapImpractical or ignore is set; the checkBox flags
        /// play no part. For example, gap true with the other three false gives true, and all four
        /// false gives false.
        /// </summary>
        public bool Completed
        {
            get
            {
                bool retVal = false;
                if(m_ContentItem.doingNow || m_ContentItem.gap || m_ContentItem.gapImpractical || m_ContentItem.ignore)
                    retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// a little checkmark icon.
        /// </summary>
        public System.Drawing.Bitmap CompletedImage
        {
            get
            {
                // A fresh 1x1 bitmap is built on every read and returned as the blank image when
                // the item is not completed, so this getter does not return null in that case.
                // When Completed is true the result is BRLResource.Check instead.
                System.Drawing.Bitmap retVal = new System.Drawing.Bitmap(1,1);
                if(Completed)
                    retVal = BRLResource.Check;
                return retVal;
            }
        }

        /// <summary>
        /// used when creating a new SupplyChain that is generated based on guidance content
        /// </summary>
        /// <param name="value"></param>
        /// <param name="guidanceHeading"></param>
        /// <param name="guidanceSubHeading"></param>
        /// <param name="guidanceQuestion"></param>
        /// <param name="guidanceContent"></param>
        public SupplyChainDS(PlanBuilderDAL.ContentItemXML value, PlanBuilderDAL.GuidanceHeadingXML guidanceHeading, PlanBuilderDAL.GuidanceSubHeadingXML guidanceSubHeading, PlanBuilderDAL.GuidanceQuestionXML guidanceQuestion, PlanBuilderDAL.GuidanceItemContentXML guidanceContent)
        {
            // A null record is not replaced by a default one, so m_ContentItem stays null in that
            // case.
            if (value != null)
            {
                m_ContentItem = value;
            }
            // Each guidance part is optional. A null part leaves the matching fields at their
            // initial "" values, which headingFormattedLabel tests against.
            if (guidanceHeading != null)
            {
                headingID = guidanceHeading.id;
                headingLabel = guidanceHeading.label;
            }
            if (guidanceSubHeading != null)
            {
                subHeadingID = guidanceSubHeading.id;
                subHeadingLabel = guidanceSubHeading.label;
            }
            if (guidanceQuestion != null)
            {
                // questionLabel is taken from the guidance question's question text, whereas the
                // response constructor reads the label field.
                questionID = guidanceQuestion.id;
                questionIndex = guidanceQuestion.index;
                questionLabel = guidanceQuestion.question;
                questionExplanation = guidanceQuestion.explanation;
            }
            // The guidance additionalContent goes into the record's sampleContent, not its
            // additionalContent. Measure and why texts go to this class's own fields. These writes
            // pass through the property setters, but no handler can be attached during
            // construction, so the base OnPropertyChanged raises nothing.
            if (guidanceContent != null)
            {
                sampleContent = guidanceContent.additionalContent;
                measureStatement = guidanceContent.measureStatement;
                whyStatement = guidanceContent.whyStatement;
                checkBoxYes = guidanceContent.checkBoxYes;
                checkBox1 = guidanceContent.checkBox1;
                checkBox2 = guidanceContent.checkBox2;
                checkBox3 = guidanceContent.checkBox3;
                checkBox4 = guidanceContent.checkBox4;
                checkBox5 = guidanceContent.checkBox5;
                checkBox6 = guidanceContent.checkBox6;
                checkBoxIgnore = guidanceContent.checkBoxIgnore;
                checkBoxCurrentlyDoing = guidanceContent.checkBoxCurrentlyDoing;
            }
        }

        /// <summary>
        /// used when creating a new item that is generated based on a response
        /// </summary>
        /// <param name="responseContent"></param>
        /// <param name="responseHeading"></param>
        /// <param name="responseSubHeading"></param>
        /// <param name="responseQuestion"></param>
        public SupplyChainDS(PlanBuilderDAL.ContentItemXML responseContent, PlanBuilderDAL.HeadingXML responseHeading, PlanBuilderDAL.SubHeadingXML responseSubHeading, PlanBuilderDAL.QuestionXML responseQuestion)
        {
            if (responseContent != null)
            {
                // The response record is adopted as it is, so the flag and sampleContent
                // assignments further down write each value back onto the same object.
                m_ContentItem = responseContent;
            }
            if (responseHeading != null)
            {
                // A null heading, subheading or question leaves the matching fields at "", exactly
                // as in the guidance constructor.
                headingID = responseHeading.id;
                headingLabel = responseHeading.label;
            }
            if (responseSubHeading != null)
            {
                subHeadingID = responseSubHeading.id;
                subHeadingLabel = responseSubHeading.label;
            }
            if (responseQuestion != null)
            {
                questionID = responseQuestion.id;
                questionIndex = responseQuestion.index;
                questionLabel = responseQuestion.label;
                questionExplanation = responseQuestion.explanation;
            }
            if (responseContent != null)
            {
                // Because m_ContentItem is responseContent here, the checkBox and sampleContent
                // setters compare a value with itself and change nothing. Only measureStatement
                // and whyStatement, which live in this class, actually receive new values.
                sampleContent = responseContent.sampleContent;
                measureStatement = responseContent.measureStatement;
                whyStatement = responseContent.whyStatement;
                checkBoxYes = responseContent.checkBoxYes;
                checkBox1 = responseContent.checkBox1;
                checkBox2 = responseContent.checkBox2;
                checkBox3 = responseContent.checkBox3;
                checkBox4 = responseContent.checkBox4;
                checkBox5 = responseContent.checkBox5;
                checkBox6 = responseContent.checkBox6;
                checkBoxIgnore = responseContent.checkBoxIgnore;
                checkBoxCurrentlyDoing = responseContent.checkBoxCurrentlyDoing;
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Unlike the other flags, both branches store the value and raise PropertyChanged. Every
        /// set therefore notifies, including setting true when it is already true.
        /// </summary>
        public bool fromVulnerability
        {
            get
            {
                return m_ContentItem.fromVulnerability;
            }
            set
            {
                if (!m_ContentItem.fromVulnerability.Equals(value))
                {
                    m_ContentItem.fromVulnerability = value;
                    OnPropertyChanged("fromVulnerability");
                }
                else
                {
                    m_ContentItem.fromVulnerability = value;
                    OnPropertyChanged("fromVulnerability");
                }
            }
        }

        public string id
        {
            get
            {
                return m_ContentItem.id;
            }
            set
            {
                // Pattern shared by all string properties: when the stored value is null, the new
                // value is stored and notified unconditionally; otherwise string Equals decides.
                // Setting null over "abc" counts as a change because "abc".Equals(null) is false.
                // After that, the next set notifies again even if it is null once more.
                if (m_ContentItem.id != null)
                {
                    if (!m_ContentItem.id.Equals(value))
                    {
                        m_ContentItem.id = value;
                        OnPropertyChanged("id");
                    }
                }
                else
                {
                    m_ContentItem.id = value;
                    OnPropertyChanged("id");
                }
            }
        }
        /// <summary>
        /// Feeds measureFormattedStatement and itemNumberFormattedLabel; changing it raises no
        /// notification for either of those.
        /// </summary>
        public string itemNumberLabel
        {
            get
            {
                return m_ContentItem.itemNumberLabel;
            }
            set
            {
                if (m_ContentItem.itemNumberLabel != null)
                {
                    if (!m_ContentItem.itemNumberLabel.Equals(value))
                    {
                        m_ContentItem.itemNumberLabel = value;
                        OnPropertyChanged("itemNumberLabel");
                    }
                }
                else
                {
                    m_ContentItem.itemNumberLabel = value;
                    OnPropertyChanged("itemNumberLabel");
                }
            }
        }
        /// <summary>
        /// Boolean flags notify only on a real change, so setting false when already false does
        /// nothing. ignore, doingNow, gap and gapImpractical are the inputs to Completed. A change
        /// to any of them can flip Completed and CompletedImage without a notification for those
        /// names.
        /// </summary>
        public bool ignore
        {
            get
            {
                return m_ContentItem.ignore;
            }
            set
            {
                if (!m_ContentItem.ignore.Equals(value))
                {
                    m_ContentItem.ignore = value;
                    OnPropertyChanged("ignore");
                }
            }
        }
        public bool doingNow
        {
            get
            {
                return m_ContentItem.doingNow;
            }
            set
            {
                if (!m_ContentItem.doingNow.Equals(value))
                {
                    m_ContentItem.doingNow = value;
                    OnPropertyChanged("doingNow");
                }
            }
        }
        public bool gap
        {
            get
            {
                return m_ContentItem.gap;
            }
            set
            {
                if (!m_ContentItem.gap.Equals(value))
                {
                    m_ContentItem.gap = value;
                    OnPropertyChanged("gap");
                }
            }
        }
        /// <summary>
        /// The checkBox flags follow the same change-only pattern. The constructors copy them from
        /// guidance or response content, but they do not feed Completed.
        /// </summary>
        public bool checkBoxYes
        {
            get
            {
                return m_ContentItem.checkBoxYes;
            }
            set
            {
                if (!m_ContentItem.checkBoxYes.Equals(value))
                {
                    m_ContentItem.checkBoxYes = value;
                    OnPropertyChanged("checkBoxYes");
                }
            }
        }
        public bool checkBox1
        {
            get
            {
                return m_ContentItem.checkBox1;
            }
            set
            {
                if (!m_ContentItem.checkBox1.Equals(value))
                {
                    m_ContentItem.checkBox1 = value;
                    OnPropertyChanged("checkBox1");
                }
            }
        }
        public bool checkBox2
        {
            get
            {
                return m_ContentItem.checkBox2;
            }
            set
            {
                if (!m_ContentItem.checkBox2.Equals(value))
                {
                    m_ContentItem.checkBox2 = value;
                    OnPropertyChanged("checkBox2");
                }
            }
        }
        public bool checkBox3
        {
            get
            {
                return m_ContentItem.checkBox3;
            }
            set
            {
                if (!m_ContentItem.checkBox3.Equals(value))
                {
                    m_ContentItem.checkBox3 = value;
                    OnPropertyChanged("checkBox3");
                }
            }
        }
        public bool checkBox4
        {
            get
            {
                return m_ContentItem.checkBox4;
            }
            set
            {
                if (!m_ContentItem.checkBox4.Equals(value))
                {
                    m_ContentItem.checkBox4 = value;
                    OnPropertyChanged("checkBox4");
                }
            }
        }
        public bool checkBox5
        {
            get
            {
                return m_ContentItem.checkBox5;
            }
            set
            {
                if (!m_ContentItem.checkBox5.Equals(value))
                {
                    m_ContentItem.checkBox5 = value;
                    OnPropertyChanged("checkBox5");
                }
            }
        }
        public bool checkBox6
        {
            get
            {
                return m_ContentItem.checkBox6;
            }
            set
            {
                if (!m_ContentItem.checkBox6.Equals(value))
                {
                    m_ContentItem.checkBox6 = value;
                    OnPropertyChanged("checkBox6");
                }
            }
        }
        public bool checkBoxIgnore
        {
            get
            {
                return m_ContentItem.checkBoxIgnore;
            }
            set
            {
                if (!m_ContentItem.checkBoxIgnore.Equals(value))
                {
                    m_ContentItem.checkBoxIgnore = value;
                    OnPropertyChanged("checkBoxIgnore");
                }
            }
        }
        public bool checkBoxCurrentlyDoing
        {
            get
            {
                return m_ContentItem.checkBoxCurrentlyDoing;
            }
            set
            {
                if (!m_ContentItem.checkBoxCurrentlyDoing.Equals(value))
                {
                    m_ContentItem.checkBoxCurrentlyDoing = value;
                    OnPropertyChanged("checkBoxCurrentlyDoing");
                }
            }
        }
        /// <summary>
        /// No constructor here sets this, so it starts with whatever value the record already
        /// holds.
        /// </summary>
        public bool exportComment
        {
            get
            {
                return m_ContentItem.exportComment;
            }
            set
            {
                if (!m_ContentItem.exportComment.Equals(value))
                {
                    m_ContentItem.exportComment = value;
                    OnPropertyChanged("exportComment");
                }
            }
        }
        public string comment
        {
            get
            {
                return m_ContentItem.comment;
            }
            set
            {
                if (m_ContentItem.comment != null)
                {
                    if (!m_ContentItem.comment.Equals(value))
                    {
                        m_ContentItem.comment = value;
                        OnPropertyChanged("comment");
                    }
                }
                else
                {
                    m_ContentItem.comment = value;
                    OnPropertyChanged("comment");
                }
            }
        }
        public bool gapImpractical
        {
            get
            {
                return m_ContentItem.gapImpractical;
            }
            set
            {
                if (!m_ContentItem.gapImpractical.Equals(value))
                {
                    m_ContentItem.gapImpractical = value;
                    OnPropertyChanged("gapImpractical");
                }
            }
        }
        /// <summary>
        /// Only the default constructor sets this (to ""). For guidance-built items it keeps the
        /// record's own value, because guidance additionalContent is routed to sampleContent.
        /// </summary>
        public string additionalContent
        {
            get
            {
                return m_ContentItem.additionalContent;
            }
            set
            {
                if (m_ContentItem.additionalContent != null)
                {
                    if (!m_ContentItem.additionalContent.Equals(value))
                    {
                        m_ContentItem.additionalContent = value;
                        OnPropertyChanged("additionalContent");
                    }
                }
                else
                {
                    m_ContentItem.additionalContent = value;
                    OnPropertyChanged("additionalContent");
                }
            }
        }
        /// <summary>
        /// Filled by the constructors from guidance additionalContent, or from the response
        /// record's own sampleContent.
        /// </summary>
        public string sampleContent
        {
            get
            {
                return m_ContentItem.sampleContent;
            }
            set
            {
                if (m_ContentItem.sampleContent != null)
                {
                    if (!m_ContentItem.sampleContent.Equals(value))
                    {
                        m_ContentItem.sampleContent = value;
                        OnPropertyChanged("sampleContent");
                    }
                }
                else
                {
                    m_ContentItem.sampleContent = value;
                    OnPropertyChanged("sampleContent");
                }
            }
        }
        public PlanBuilderDAL.ActionStepsXML actionSteps
        {
            get
            {
                return m_ContentItem.actionSteps;
            }
            // The change test calls Equals on the stored ActionStepsXML, so what counts as a
            // change depends on that type's Equals.
            set
            {
                if (m_ContentItem.actionSteps != null)
                {
                    if (!m_ContentItem.actionSteps.Equals(value))
                    {
                        m_ContentItem.actionSteps = value;
                        OnPropertyChanged("actionSteps");
                    }
                }
                else
                {
                    m_ContentItem.actionSteps = value;
                    OnPropertyChanged("actionSteps");
                }
            }
        }
        public string version
        {
            get
            {
                return m_ContentItem.version;
            }
            set
            {
                if (m_ContentItem.version != null)
                {
                    if (!m_ContentItem.version.Equals(value))
                    {
                        m_ContentItem.version = value;
                        OnPropertyChanged("version");
                    }
                }
                else
                {
                    m_ContentItem.version = value;
                    OnPropertyChanged("version");
                }
            }
        }
        /// <summary>
        /// The fields from here down hold display text that is not written to the record. They
        /// start as "" so that headingFormattedLabel's comparisons with "" hold for items built
        /// without a heading or question. It also means the null branch of their setters is reached
        /// only after null is assigned.
        /// </summary>
        private string headingIDField = "";

        private string headingLabelField = "";

        private string measureStatementField = "";

        private string questionExplanationField = "";

        private string questionIDField = "";

        private string questionIndexField = "";

        private string questionLabelField = "";

        private string subHeadingIDField = "";

        private string subHeadingLabelField = "";

        private string whyStatementField = "";

        public string headingID
        {
            get
            {
                return this.headingIDField;
            }
            set
            {
                if ((this.headingIDField != null))
                {
                    if ((this.headingIDField.Equals(value) != true))
                    {
                        this.headingIDField = value;
                        this.OnPropertyChanged("headingID");
                    }
                }
                else
                {
                    this.headingIDField = value;
                    this.OnPropertyChanged("headingID");
                }
            }
        }

        /// <summary>
        /// headingFormattedLabel can rewrite this value through the setter when it is read.
        /// </summary>
        public string headingLabel
        {
            get
            {
                return this.headingLabelField;
            }
            set
            {
                if ((this.headingLabelField != null))
                {
                    if ((this.headingLabelField.Equals(value) != true))
                    {
                        this.headingLabelField = value;
                        this.OnPropertyChanged("headingLabel");
                    }
                }
                else
                {
                    this.headingLabelField = value;
                    this.OnPropertyChanged("headingLabel");
                }
            }
        }
        /// <summary>
        /// Reading this property can change state. Any "@@@" marker, and everything after it, is
        /// cut from headingLabel and subHeadingLabel through their setters, which raise
        /// PropertyChanged for those names. The shape of the result depends on whether
        /// questionIndex and headingLabel are "".
        /// </summary>
        public string headingFormattedLabel
        {
            get 
            {
                // The first else below pairs with the inner headingLabel test, the second with
                // this questionIndex test. Only "" counts as no index, so a null questionIndex
                // also takes this branch. questionIndex "3", headingLabel "Intake@@@x" and
                // subHeadingLabel "Storage" give "3. Intake: Storage" and leave headingLabel as
                // "Intake". With headingLabel "", ContentItemRecord.TrimMarker is applied to the
                // subheading instead, and subHeadingLabel itself is not rewritten.
                if (questionIndex != "")
                    if (headingLabel != "")
                    {
                        // IndexOf finds the first "@@@", so "A@@@B@@@C" becomes "A".
                        if (headingLabel.Contains("@@@"))
                            headingLabel = headingLabel.Substring(0, headingLabel.IndexOf("@@@"));
                        if (subHeadingLabel.Contains("@@@"))
                            subHeadingLabel = subHeadingLabel.Substring(0, subHeadingLabel.IndexOf("@@@"));
                        return questionIndex + ". " + headingLabel + ": " + subHeadingLabel;
                    }
                    else
                        return questionIndex + ". " + ContentItemRecord.TrimMarker(subHeadingLabel);
                else
                {
                    // Without a question index, both labels are trimmed the same way and no number
                    // prefix is added. "Intake@@@x" with "Storage" gives "Intake: Storage", and an
                    // empty heading gives just "Storage".
                    if (headingLabel.Contains("@@@"))
                        headingLabel = headingLabel.Substring(0, headingLabel.IndexOf("@@@"));
                    if (subHeadingLabel.Contains("@@@"))
                        subHeadingLabel = subHeadingLabel.Substring(0, subHeadingLabel.IndexOf("@@@"));
                    if (headingLabel != "")
                        return headingLabel + ": " + subHeadingLabel;
                    else
                        return subHeadingLabel;
                }
            }
        }
        /// <summary>
        /// Kept in this class. Assignments here do not reach the record's own measureStatement,
        /// which the response constructor reads.
        /// </summary>
        public string measureStatement
        {
            get
            {
                return this.measureStatementField;
            }
            set
            {
                if ((this.measureStatementField != null))
                {
                    if ((this.measureStatementField.Equals(value) != true))
                    {
                        this.measureStatementField = value;
                        this.OnPropertyChanged("measureStatement");
                    }
                }
                else
                {
                    this.measureStatementField = value;
                    this.OnPropertyChanged("measureStatement");
                }
            }
        }
        public string measureFormattedStatement
        {
            get
            {
                // itemNumberLabel "4" with measure "Keep spares" gives "4. Keep spares". A null or
                // "" label returns measureStatement alone. ToString returns this value.
                if (string.IsNullOrEmpty(itemNumberLabel))
                    return measureStatement;
                else
                    return itemNumberLabel + ". " + measureStatement;
            }
        }
        public string itemNumberFormattedLabel
        {
            get
            {
                // A null or "" label is returned unchanged, so the result can be null as well as
                // "". A label of "4" becomes "4. ".
                if (string.IsNullOrEmpty(itemNumberLabel))
                    return itemNumberLabel;
                else
                    return itemNumberLabel + ". ";            }
        }

        public string questionExplanation
        {
            get
            {
                return this.questionExplanationField;
            }
            set
            {
                if ((this.questionExplanationField != null))
                {
                    if ((this.questionExplanationField.Equals(value) != true))
                    {
                        this.questionExplanationField = value;
                        this.OnPropertyChanged("questionExplanation");
                    }
                }
                else
                {
                    this.questionExplanationField = value;
                    this.OnPropertyChanged("questionExplanation");
                }
            }
        }

        public string questionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                if ((this.questionIDField != null))
                {
                    if ((this.questionIDField.Equals(value) != true))
                    {
                        this.questionIDField = value;
                        this.OnPropertyChanged("questionID");
                    }
                }
                else
                {
                    this.questionIDField = value;
                    this.OnPropertyChanged("questionID");
                }
            }
        }

        /// <summary>
        /// Stored as text; headingFormattedLabel treats only "" as an absent index.
        /// </summary>
        public string questionIndex
        {
            get
            {
                return this.questionIndexField;
            }
            set
            {
                if ((this.questionIndexField != null))
                {
                    if ((this.questionIndexField.Equals(value) != true))
                    {
                        this.questionIndexField = value;
                        this.OnPropertyChanged("questionIndex");
                    }
                }
                else
                {
                    this.questionIndexField = value;
                    this.OnPropertyChanged("questionIndex");
                }
            }
        }

        public string questionLabel
        {
            get
            {
                return this.questionLabelField;
            }
            set
            {
                if ((this.questionLabelField != null))
                {
                    if ((this.questionLabelField.Equals(value) != true))
                    {
                        this.questionLabelField = value;
                        this.OnPropertyChanged("questionLabel");
                    }
                }
                else
                {
                    this.questionLabelField = value;
                    this.OnPropertyChanged("questionLabel");
                }
            }
        }

        public string subHeadingID
        {
            get
            {
                return this.subHeadingIDField;
            }
            set
            {
                if ((this.subHeadingIDField != null))
                {
                    if ((this.subHeadingIDField.Equals(value) != true))
                    {
                        this.subHeadingIDField = value;
                        this.OnPropertyChanged("subHeadingID");
                    }
                }
                else
                {
                    this.subHeadingIDField = value;
                    this.OnPropertyChanged("subHeadingID");
                }
            }
        }

        /// <summary>
        /// headingFormattedLabel may shorten this value through the setter when it is read with a
        /// question index, or with no index at all.
        /// </summary>
        public string subHeadingLabel
        {
            get
            {
                return this.subHeadingLabelField;
            }
            set
            {
                if ((this.subHeadingLabelField != null))
                {
                    if ((this.subHeadingLabelField.Equals(value) != true))
                    {
                        this.subHeadingLabelField = value;
                        this.OnPropertyChanged("subHeadingLabel");
                    }
                }
                else
                {
                    this.subHeadingLabelField = value;
                    this.OnPropertyChanged("subHeadingLabel");
                }
            }
        }

        /// <summary>
        /// Like measureStatement, this lives only in this class and is filled by the non-default
        /// constructors.
        /// </summary>
        public string whyStatement
        {
            get
            {
                return this.whyStatementField;
            }
            set
            {
                if ((this.whyStatementField != null))
                {
                    if ((this.whyStatementField.Equals(value) != true))
                    {
                        this.whyStatementField = value;
                        this.OnPropertyChanged("whyStatement");
                    }
                }
                else
                {
                    this.whyStatementField = value;
                    this.OnPropertyChanged("whyStatement");
                }
            }
        }
        public List<PlanBuilderDAL.VulnerabilityXML> vulnerabilities
        {
            get
            {
                return m_ContentItem.vulnerabilities;
            }
            set
            {
                // List Equals compares references. Assigning a new list with the same entries
                // therefore notifies. Changing the stored list's contents in place and assigning
                // the same list again does not.
                if (m_ContentItem.vulnerabilities != null)
                {
                    if (!m_ContentItem.vulnerabilities.Equals(value))
                    {
                        m_ContentItem.vulnerabilities = value;
                        OnPropertyChanged("vulnerabilities");
                    }
                }
                else
                {
                    m_ContentItem.vulnerabilities = value;
                    OnPropertyChanged("vulnerabilities");
                }
            }
        }
        public List<PlanBuilderDAL.CheckListXML> checkList
        {
            get
            {
                return m_ContentItem.checkList;
            }
            set
            {
                // Same reference comparison as vulnerabilities, so only assigning a different list
                // instance raises a notification.
                if (m_ContentItem.checkList != null)
                {
                    if (!m_ContentItem.checkList.Equals(value))
                    {
                        m_ContentItem.checkList = value;
                        OnPropertyChanged("checkList");
                    }
                }
                else
                {
                    m_ContentItem.checkList = value;
                    OnPropertyChanged("checkList");
                }
            }
        }

        public string vulnerabilitySummary
        {
          get
          {
              // Builds one line per entry: unitOperations, then " - ", then mitigationSuggestions,
              // each followed by Environment.NewLine, including the last. Two entries give "Mixing
              // - Add filter" + NewLine + "Storage - Rotate stock" + NewLine. A null or empty list
              // gives "". The text is rebuilt on every read.
              string vuls = "";
              if (vulnerabilities != null)
              {
                  foreach (PlanBuilderDAL.VulnerabilityXML vul in vulnerabilities)
                  {
                    vuls += vul.unitOperations + " - " + vul.mitigationSuggestions + Environment.NewLine;
                  }
              }
              return vuls;
          }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised through OnPropertyChanged with the changed property's name as a string. The
        /// derived, read-only properties never appear in it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Event Handling

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means the null test and the call use the same
            // handler list, even if a handler is removed in between. The method is virtual, so a
            // subclass can intercept every notification.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Overriden method - returns only the supply chain content.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the numbered measure text, so any list that shows this object through
            // ToString displays measureFormattedStatement.
            return measureFormattedStatement;
        }                
        
        #endregion

    }
}
