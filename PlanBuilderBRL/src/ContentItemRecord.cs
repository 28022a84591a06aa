/*
 * Wraps one plan content item from the data layer so a bound view can read and edit it and be told
 * of each change. Item state such as the flags, check boxes, comment, action steps and
 * vulnerability list is read and written straight through the wrapped ContentItemXML. Heading,
 * question, measure and why texts taken from a guidance or response tree are kept in fields of
 * this record instead. Most setters raise PropertyChanged only when a value really changes, and
 * OnPropertyChanged then clears signature info held by GuidanceManager for nearly every property.
 * Read-only properties format numbers and labels for display and for matching against
 * vulnerabilities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PlanBuilderDAL;
using System.Drawing;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Each instance holds one ContentItemXML reference, and the item-level properties below read
    /// and write its fields directly, so this record and anyone holding ContentItem see the same
    /// values.
    /// </summary>
    public class ContentItemRecord : INotifyPropertyChanged
    {
        #region Backing-Fields
        /// <summary>
        /// The data-layer item behind this record. The default constructor creates a fresh one,
        /// while the other two constructors adopt the object passed in as it is, so edits made here
        /// land in that object.
        /// </summary>
        private PlanBuilderDAL.ContentItemXML m_ContentItem; 
        /// <summary>
        /// These texts are not part of m_ContentItem. They start as empty strings and are filled by
        /// the constructors from the guidance or response hierarchy, so the formatted labels can
        /// test them against "" and meet null only when a null is assigned.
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
       
        #endregion

        public ContentItemRecord()
        {
            // Every string starts as "" and every flag as false, so the formatting properties and
            // Completed have defined inputs; fromVulnerability, exportComment, actionSteps,
            // vulnerabilities and checkList are not set here and keep what ContentItemXML gives
            // them.
            m_ContentItem = new PlanBuilderDAL.ContentItemXML()
            {
                additionalContent = "",
                checkBoxYes = false,
                checkBox1 = false,
                checkBox2 = false,
                checkBox3 = false,
                checkBox4 = false,
                checkBox5 = false,
                checkBox6 = false,
                checkBoxIgnore = false,
                checkBoxCurrentlyDoing = false,
                sampleContent = "",
                comment = "",
                doingNow = false,
                gap = false,
                gapImpractical = false,
                id = "",
                ignore = false,
                itemNumberLabel = "",
                version = ""
            };
        }
        /// <summary>
        /// An item counts as completed once any one of doingNow, gap, gapImpractical or ignore is
        /// true, and the checkBox flags play no part; for example gap true with the other three
        /// false gives true.
        /// </summary>
        public bool Completed
        {
            get
            {
                bool completed = false;
                if (m_ContentItem.doingNow ||
                    m_ContentItem.gap ||
                    m_ContentItem.gapImpractical ||
                    m_ContentItem.ignore)
                    completed = true;
                return completed;
            }
        }
        /// <summary>
        /// Returns BRLResource.Check for a completed item and otherwise a new 1×1 bitmap, so a
        /// bound image cell always receives a Bitmap rather than null.
        /// </summary>
        public Bitmap CompletedImage
        {
            get
            {
                Bitmap image = new Bitmap(1, 1);
                if (Completed)
                    image = BRLResource.Check;
                return image;
            }
        }

        /// <summary>
        /// Builds a record from guidance: value becomes the wrapped item itself, and each non-null
        /// guidance object supplies its own part of the texts, so a missing heading or subheading
        /// leaves those fields at "". Property setters are used, but no handler can be subscribed
        /// yet during construction, so no PropertyChanged fires and ClearSignatureInfo is not
        /// reached.
        /// </summary>
        public ContentItemRecord(ContentItemXML value, GuidanceHeadingXML guidanceHeading, GuidanceSubHeadingXML guidanceSubHeading, GuidanceQuestionXML guidanceQuestion, GuidanceItemContentXML guidanceContent)
		{

            if (value != null)
            {
                m_ContentItem = value;
            }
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
                questionID = guidanceQuestion.id;
                questionIndex = guidanceQuestion.index;
                questionLabel = guidanceQuestion.question;
                questionExplanation = guidanceQuestion.explanation;
            }
            if (guidanceContent != null)
            {
                // The guidance additionalContent goes into the item's sampleContent, not its
                // additionalContent, and the guidance check-box defaults overwrite whatever flags
                // value already held.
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
        /// Builds a record from a saved response tree, adopting responseContent as the wrapped item
        /// and taking the heading, subheading and question texts from the response objects; the
        /// question text comes from label here rather than from a question field.
        /// </summary>
        public ContentItemRecord(ContentItemXML responseContent, HeadingXML responseHeading, SubHeadingXML responseSubHeading, QuestionXML responseQuestion)
        {

            if (responseContent != null)
            {
                m_ContentItem = responseContent;
            }
            if (responseHeading != null)
            {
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
                // Since m_ContentItem is responseContent itself, the sampleContent and checkBox
                // assignments meet equal values and change nothing; only measureStatement and
                // whyStatement, which live in this record's own fields, are really copied here.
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

        /// <summary>
        /// Unlike the other flags, this setter stores the value and calls OnPropertyChanged on
        /// every assignment, equal or not, so each write also reaches ClearSignatureInfo when a
        /// handler is attached.
        /// </summary>
        public bool fromVulnerability {
            get { return m_ContentItem.fromVulnerability; }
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

        /// <summary>
        /// String setters test the stored value for null first, so Equals is never called on null.
        /// A changed value, including a new null, is stored and announced; when the stored value is
        /// null, the assignment is always stored and announced, even null over null.
        /// </summary>
        public string id {
            get { return m_ContentItem.id; }
            set
            {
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

        public string itemNumberLabel {
            get { return m_ContentItem.itemNumberLabel; }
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
        /// Flag setters store and notify only on a real change, so assigning the current value
        /// again raises nothing. ignore, doingNow, gap and gapImpractical feed Completed, but only
        /// their own names are announced, not Completed or CompletedImage.
        /// </summary>
        public bool ignore {
            get { return m_ContentItem.ignore; }
            set
            {
                if (!m_ContentItem.ignore.Equals(value))
                {
                    m_ContentItem.ignore = value;
                    OnPropertyChanged("ignore");
                }
            }
        }

        public bool doingNow {
            get { return m_ContentItem.doingNow; }
            set
            {
                if (!m_ContentItem.doingNow.Equals(value))
                {
                    m_ContentItem.doingNow = value;
                    OnPropertyChanged("doingNow");
                }
            }
        }

        public bool gap {
            get { return m_ContentItem.gap; }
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
        /// checkBoxYes through checkBoxCurrentlyDoing are filled from the guidance defaults by the
        /// guidance constructor and, unlike the four flags above, have no effect on Completed.
        /// </summary>
        public bool checkBoxYes {
            get { return m_ContentItem.checkBoxYes; }
            set
            {
                if (!m_ContentItem.checkBoxYes.Equals(value))
                {
                    m_ContentItem.checkBoxYes = value;
                    OnPropertyChanged("checkBoxYes");
                }
            }
        }

        public bool checkBox1 {
            get { return m_ContentItem.checkBox1; }
            set
            {
                if (!m_ContentItem.checkBox1.Equals(value))
                {
                    m_ContentItem.checkBox1 = value;
                    OnPropertyChanged("checkBox1");
                }
            }
        }

        public bool checkBox2 {
            get { return m_ContentItem.checkBox2; }
            set
            {
                if (!m_ContentItem.checkBox2.Equals(value))
                {
                    m_ContentItem.checkBox2 = value;
                    OnPropertyChanged("checkBox2");
                }
            }
        }

        public bool checkBox3 {
            get { return m_ContentItem.checkBox3; }
            set
            {
                if (!m_ContentItem.checkBox3.Equals(value))
                {
                    m_ContentItem.checkBox3 = value;
                    OnPropertyChanged("checkBox3");
                }
            }
        }

        public bool checkBox4 {
            get { return m_ContentItem.checkBox4; }
            set
            {
                if (!m_ContentItem.checkBox4.Equals(value))
                {
                    m_ContentItem.checkBox4 = value;
                    OnPropertyChanged("checkBox4");
                }
            }
        }

        public bool checkBox5 {
            get { return m_ContentItem.checkBox5; }
            set
            {
                if (!m_ContentItem.checkBox5.Equals(value))
                {
                    m_ContentItem.checkBox5 = value;
                    OnPropertyChanged("checkBox5");
                }
            }
        }

        public bool checkBox6 {
            get { return m_ContentItem.checkBox6; }
            set
            {
                if (!m_ContentItem.checkBox6.Equals(value))
                {
                    m_ContentItem.checkBox6 = value;
                    OnPropertyChanged("checkBox6");
                }
            }
        }

        public bool checkBoxIgnore {
            get { return m_ContentItem.checkBoxIgnore; }
            set
            {
                if (!m_ContentItem.checkBoxIgnore.Equals(value))
                {
                    m_ContentItem.checkBoxIgnore = value;
                    OnPropertyChanged("checkBoxIgnore");
                }
            }
        }

        public bool checkBoxCurrentlyDoing {
            get { return m_ContentItem.checkBoxCurrentlyDoing; }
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
        /// No constructor assigns this flag directly; it comes with the adopted item or stays at
        /// ContentItemXML's own value.
        /// </summary>
        public bool exportComment
        {
            get { return m_ContentItem.exportComment; }
            set
            {
                if (!m_ContentItem.exportComment.Equals(value))
                {
                    m_ContentItem.exportComment = value;
                    OnPropertyChanged("exportComment");
                }
            }
        }

        public string comment {
            get { return m_ContentItem.comment; }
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

        /// <summary>
        /// Counts toward Completed just as gap does; nothing here stops both from being true
        /// together.
        /// </summary>
        public bool gapImpractical {
            get { return m_ContentItem.gapImpractical; }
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
        /// Neither constructor writes this, since guidance additionalContent is stored in
        /// sampleContent instead, so it holds only what the adopted item carried or what is set
        /// later.
        /// </summary>
        public string additionalContent {
            get { return m_ContentItem.additionalContent; }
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


        public string sampleContent {
            get { return m_ContentItem.sampleContent; }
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

        /// <summary>
        /// Change is judged by ActionStepsXML.Equals, so assigning an object that Equals reports as
        /// matching raises nothing.
        /// </summary>
        public ActionStepsXML actionSteps
        {
            get { return m_ContentItem.actionSteps; }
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

        public string version {
            get { return m_ContentItem.version; }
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
        /// Heading and question setters follow the same null-guarded pattern but write fields of
        /// this record, so their values never reach ContentItem.
        /// </summary>
        public string headingID {
            get { return this.headingIDField; }
            set
            {
                if (this.headingIDField != null)
                {
                    if (!this.headingIDField.Equals(value))
                    {
                        this.headingIDField = value;
                        OnPropertyChanged("headingID");
                    }
                }
                else
                {
                    this.headingIDField = value;
                    OnPropertyChanged("headingID");
                }
            }
        }

        /// <summary>
        /// headingLabel is one of the two names OnPropertyChanged exempts from clearing signature
        /// info.
        /// </summary>
        public string headingLabel {
            get { return this.headingLabelField; }
            set
            {
                if (this.headingLabelField != null)
                {
                    if (!this.headingLabelField.Equals(value))
                    {
                        this.headingLabelField = value;
                        OnPropertyChanged("headingLabel");
                    }
                }
                else
                {
                    this.headingLabelField = value;
                    OnPropertyChanged("headingLabel");
                }
            }
        }

        /// <summary>
        /// Builds a display heading such as "3. Heading\nSubheading" from questionIndex "3". Any
        /// text from the first "@@@" onward is cut off for display; the stored labels are left as
        /// they are.
        /// </summary>
        public string headingFormattedLabel {
            // With questionIndex "3", headingLabel "" and subHeadingLabel "Access" the result is
            // "3. Access". The test here is on the untrimmed label, so headingLabel "@@@x" instead
            // gives "3. \nAccess".
            get 
            {
                // This branch compares questionIndex and headingLabel with "", so a null value
                // takes the other path.
                if (questionIndex != "")
                    if (headingLabel != "")
                        return questionIndex + ". " + TrimMarker(headingLabel) + "\n" + TrimMarker(subHeadingLabel);
                    else
                        return questionIndex + ". " + TrimMarker(subHeadingLabel);
                // Without an index, the trimmed heading and subheading are joined by a newline, or
                // the subheading is shown alone when the trimmed heading is empty.
                string heading = TrimMarker(headingLabel);
                // With no index, headingLabel "Safety@@@x" and subHeadingLabel "Access" give
                // "Safety\nAccess", while headingLabel "@@@x" gives just "Access".
                return heading != "" ? heading + "\n" + TrimMarker(subHeadingLabel) : TrimMarker(subHeadingLabel);
            }
        }

        /// <summary>
        /// A label up to its "@@@" marker, the whole label when it has none.
        /// </summary>
        internal static string TrimMarker(string label)
        {
            // Keeps the text before the first "@@@": "Safety@@@x" gives "Safety" and "@@@x" gives
            // "". A null label comes back as null, which string concatenation in
            // headingFormattedLabel turns into empty text.
            return label != null && label.Contains("@@@") ? label.Substring(0, label.IndexOf("@@@")) : label;
        }

        /// <summary>
        /// Filled from the guidance or response content and held only in this record;
        /// measureFormattedStatement and ToString show it.
        /// </summary>
        public string measureStatement {
            get { return this.measureStatementField; }
            set
            {
                if (this.measureStatementField != null)
                {
                    if (!this.measureStatementField.Equals(value))
                    {
                        this.measureStatementField = value;
                        OnPropertyChanged("measureStatement");
                    }
                }
                else
                {
                    this.measureStatementField = value;
                    OnPropertyChanged("measureStatement");
                }
            }
        }

        /// <summary>
        /// itemNumberLabel "2a" with measureStatement "Lock the gate" gives "2a. Lock the gate",
        /// and a null or empty label returns the statement alone.
        /// </summary>
        public string measureFormattedStatement {
            get 
            {
                if (string.IsNullOrEmpty(itemNumberLabel))
                    return measureStatement;
                else
                    return itemNumberLabel + ". " + measureStatement; 
            }
        }

        /// <summary>
        /// Gives "2a. " for "2a" and hands back a null or empty label unchanged, not turned into
        /// "".
        /// </summary>
        public string itemNumberFormattedLabel
        {
            get
            {
                if (string.IsNullOrEmpty(itemNumberLabel))
                    return itemNumberLabel;
                else
                    return itemNumberLabel + ". ";
            }
        }
        
        /// <summary>
        /// The number of the question the item stands under, matched with a vulnerability's
        /// rootHeadingNumber.
        /// </summary>
        public string rootHeadingNumber
        {
            // This has no setter, and a questionIndex change announces only the name
            // questionIndex.
            get { return questionIndex; }
        }

        /// <summary>
        /// The item's column and paragraph number, such as "2a", matched with a vulnerability's
        /// columnParaNum.
        /// </summary>
        public string columnParaNum
        {
            get { return itemNumberLabel; }
        }

        public string questionExplanation {
            get { return this.questionExplanationField; }
            set
            {
                if (this.questionExplanationField != null)
                {
                    if (!this.questionExplanationField.Equals(value))
                    {
                        this.questionExplanationField = value;
                        OnPropertyChanged("questionExplanation");
                    }
                }
                else
                {
                    this.questionExplanationField = value;
                    OnPropertyChanged("questionExplanation");
                }
            }
        }

        public string questionID {
            get { return this.questionIDField; }
            set
            {
                if (this.questionIDField != null)
                {
                    if (!this.questionIDField.Equals(value))
                    {
                        this.questionIDField = value;
                        OnPropertyChanged("questionID");
                    }
                }
                else
                {
                    this.questionIDField = value;
                    OnPropertyChanged("questionID");
                }
            }
        }

        /// <summary>
        /// Drives headingFormattedLabel and rootHeadingNumber. There "" counts as no index, while
        /// null takes the index branch and prints ". " with no number in front.
        /// </summary>
        public string questionIndex {
            get { return this.questionIndexField; }
            set
            {
                if (this.questionIndexField != null)
                {
                    if (!this.questionIndexField.Equals(value))
                    {
                        this.questionIndexField = value;
                        OnPropertyChanged("questionIndex");
                    }
                }
                else
                {
                    this.questionIndexField = value;
                    OnPropertyChanged("questionIndex");
                }
            }
        }

        public string questionLabel {
            get { return this.questionLabelField; }
            set
            {
                if (this.questionLabelField != null)
                {
                    if (!this.questionLabelField.Equals(value))
                    {
                        this.questionLabelField = value;
                        OnPropertyChanged("questionLabel");
                    }
                }
                else
                {
                    this.questionLabelField = value;
                    OnPropertyChanged("questionLabel");
                }
            }
        }

        public string subHeadingID {
            get { return this.subHeadingIDField; }
            set
            {
                if (this.subHeadingIDField != null)
                {
                    if (!this.subHeadingIDField.Equals(value))
                    {
                        this.subHeadingIDField = value;
                        OnPropertyChanged("subHeadingID");
                    }
                }
                else
                {
                    this.subHeadingIDField = value;
                    OnPropertyChanged("subHeadingID");
                }
            }
        }

        /// <summary>
        /// Appended after a newline and trimmed at "@@@" in headingFormattedLabel, and shown even
        /// when empty, so a heading with no subheading ends in "\n".
        /// </summary>
        public string subHeadingLabel {
            get { return this.subHeadingLabelField; }
            set
            {
                if (this.subHeadingLabelField != null)
                {
                    if (!this.subHeadingLabelField.Equals(value))
                    {
                        this.subHeadingLabelField = value;
                        OnPropertyChanged("subHeadingLabel");
                    }
                }
                else
                {
                    this.subHeadingLabelField = value;
                    OnPropertyChanged("subHeadingLabel");
                }
            }
        }

        /// <summary>
        /// whyStatement is the other name exempt from clearing signature info in OnPropertyChanged.
        /// </summary>
        public string whyStatement {
            get { return this.whyStatementField; }
            set
            {
                if (this.whyStatementField != null)
                {
                    if (!this.whyStatementField.Equals(value))
                    {
                        this.whyStatementField = value;
                        OnPropertyChanged("whyStatement");
                    }
                }
                else
                {
                    this.whyStatementField = value;
                    OnPropertyChanged("whyStatement");
                }
            }
        }

        /// <summary>
        /// List&lt;T&gt; does not override Equals, so this test is by reference: assigning a
        /// different list with the same items still stores and notifies, while adding to the
        /// current list raises nothing.
        /// </summary>
        public List<VulnerabilityXML> vulnerabilities
        {
            get { return m_ContentItem.vulnerabilities; }
            set
            {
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

        /// <summary>
        /// Uses the same reference test as vulnerabilities, so edits made inside the list are not
        /// announced.
        /// </summary>
        public List<CheckListXML> checkList
        {
            get { return m_ContentItem.checkList; }
            set
            {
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

        /// <summary>
        /// Builds one line per vulnerability as "unitOperations - mitigationSuggestions" with a
        /// line break after each, the last included. Two entries give two lines and a trailing
        /// newline, and a null or empty list gives "".
        /// </summary>
        public string vulnerabilitySummary
        {
            get
            {
                string str = "";
                if (vulnerabilities != null)
                {
                    foreach (VulnerabilityXML vuln in vulnerabilities)
                    {
                        str += vuln.unitOperations + " - " + vuln.mitigationSuggestions + Environment.NewLine;
                    }
                }
                return str;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers receive this record and the name of each announced property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing, not even clearing signature info, when no handler is attached. Otherwise
		/// it raises the event first and then calls ClearSignatureInfo on GuidanceManager.Instance
		/// for every name except headingLabel and whyStatement.
		/// </summary>
		public virtual void OnPropertyChanged(String propertyName)
		{
			if( PropertyChanged != null ) 
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName != "headingLabel" &&
                    propertyName != "whyStatement")
                    GuidanceManager.Instance.ClearSignatureInfo();
			}
		}
		#endregion
        /// <summary>
        /// Controls that show objects through ToString display the numbered measure, such as "2a.
        /// Lock the gate".
        /// </summary>
        public override string ToString()
        {
            return this.measureFormattedStatement;
        }
        /// <summary>
        /// Returns the wrapped object itself. Writing its fields directly skips the setters, so no
        /// PropertyChanged is raised and signature info is not cleared, and the heading, question,
        /// measure and why texts are not in it.
        /// </summary>
        public PlanBuilderDAL.ContentItemXML ContentItem
        {
            get { return m_ContentItem; }
        }
    }
}
