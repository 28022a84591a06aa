/*
 * Adapts one content item for binding in two layers: the item's own state is read and written
 * straight through the wrapped object, while heading, subheading, question and statement text is
 * copied once into local fields and changes there stay local. Every setter compares before writing
 * and calls OnPropertyChanged only on a real change, and OnPropertyChanged both notifies listeners
 * and, for most names, clears the signature kept by GuidanceManager. measureFormattedStatement
 * joins the item number and the statement, and ToString returns it for display.
 */
using System;
using System.ComponentModel;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    /// <summary>
    /// The ContentItemRecord of sections items1 to items9: wraps one ContentItemXML1 with the
    /// heading, subheading and question it belongs to, and raises PropertyChanged for binding.
    /// Item state is read from and written to the wrapped object.
    /// </summary>
    public class ContentItemRecord1 : INotifyPropertyChanged
    {
        /// <summary>
        /// Must be non-null: the constructor reads it, and every state property reads and writes it
        /// directly.
        /// </summary>
        private ContentItemXML1 m_ContentItem;
        /// <summary>
        /// These copies start as "", so a record built with a null heading, subheading or question
        /// reports empty text rather than null.
        /// </summary>
        private string headingIDField = "";
        private string headingLabelField = "";
        private string subHeadingIDField = "";
        private string subHeadingLabelField = "";
        private string questionIDField = "";
        private string questionIndexField = "";
        private string questionLabelField = "";
        private string questionExplanationField = "";
        private string measureStatementField = "";
        private string whyStatementField = "";

        /// <summary>
        /// The copies go through the property setters, which call OnPropertyChanged; no handler can
        /// be attached yet, so nothing fires and no signature is cleared here.
        /// </summary>
        public ContentItemRecord1(ContentItemXML1 responseContent, HeadingXML1 responseHeading, SubHeadingXML1 responseSubHeading, QuestionXML1 responseQuestion)
        {
            m_ContentItem = responseContent;
            // A null heading leaves headingID and headingLabel at ""; a heading whose id is null
            // sets headingID to null, since Equals("", null) is false.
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
            // measureStatement and whyStatement are copied once; setting them on the record later
            // does not write back to the wrapped item.
            measureStatement = responseContent.measureStatement;
            whyStatement = responseContent.whyStatement;
        }

        /// <summary>
        /// The subheading the item stands under; the tree views list a subheading's items by it.
        /// </summary>
        public string parentID
        {
            get { return subHeadingID; }
        }

        /// <summary>
        /// Same value as parentID, read from the same field.
        /// </summary>
        public string parent
        {
            get { return subHeadingID; }
        }

        public string measureFormattedStatement
        {
            get
            {
                // A null or empty label gives the bare statement; with itemNumberLabel "4" and
                // measureStatement "Review goals" the result is "4. Review goals". It is
                // recomputed on each read and raises no event of its own.
                if (string.IsNullOrEmpty(itemNumberLabel))
                    return measureStatement;
                else
                    return itemNumberLabel + ". " + measureStatement;
            }
        }

        public string id
        {
            // Reads go straight to the wrapped item, so changes made to it elsewhere show here but
            // raise no event.
            get { return m_ContentItem.id; }
            set
            {
                // Static Equals compares strings by value and treats two nulls as equal, but null
                // and "" as different, so changing a value from null to "" raises the event.
                if (!Equals(m_ContentItem.id, value))
                {
                    m_ContentItem.id = value;
                    // The literal must match the property name exactly, or bound controls will not
                    // refresh; renaming a property means changing this string too.
                    OnPropertyChanged("id");
                }
            }
        }

        public string itemNumberLabel
        {
            get { return m_ContentItem.itemNumberLabel; }
            set
            {
                if (!Equals(m_ContentItem.itemNumberLabel, value))
                {
                    m_ContentItem.itemNumberLabel = value;
                    // Only itemNumberLabel is announced; measureFormattedStatement, which depends
                    // on it, picks up the new label on its next read.
                    OnPropertyChanged("itemNumberLabel");
                }
            }
        }

        public string comment
        {
            get { return m_ContentItem.comment; }
            set
            {
                if (!Equals(m_ContentItem.comment, value))
                {
                    m_ContentItem.comment = value;
                    // comment is a separate field from comments1 to comments3 and keeps the strict
                    // comparison.
                    OnPropertyChanged("comment");
                }
            }
        }

        // A null comment and an empty one are the same: binding a text box writes "" into null.
        public string comments1
        {
            get { return m_ContentItem.comments1; }
            set
            {
                // Example: a stored null and an incoming "" compare equal here, so nothing is
                // written and the stored value stays null; a real change stores value exactly as
                // given.
                if ((m_ContentItem.comments1 ?? "") != (value ?? ""))
                {
                    m_ContentItem.comments1 = value;
                    OnPropertyChanged("comments1");
                }
            }
        }

        public string comments2
        {
            get { return m_ContentItem.comments2; }
            set
            {
                // Same null-as-empty rule as comments1.
                if ((m_ContentItem.comments2 ?? "") != (value ?? ""))
                {
                    m_ContentItem.comments2 = value;
                    OnPropertyChanged("comments2");
                }
            }
        }

        public string comments3
        {
            get { return m_ContentItem.comments3; }
            set
            {
                if ((m_ContentItem.comments3 ?? "") != (value ?? ""))
                {
                    m_ContentItem.comments3 = value;
                    OnPropertyChanged("comments3");
                }
            }
        }

        public string sampleContent
        {
            get { return m_ContentItem.sampleContent; }
            set
            {
                // sampleContent and version also use the strict comparison, unlike the commentsN
                // properties.
                if (!Equals(m_ContentItem.sampleContent, value))
                {
                    m_ContentItem.sampleContent = value;
                    OnPropertyChanged("sampleContent");
                }
            }
        }

        public string version
        {
            get { return m_ContentItem.version; }
            set
            {
                if (!Equals(m_ContentItem.version, value))
                {
                    m_ContentItem.version = value;
                    OnPropertyChanged("version");
                }
            }
        }

        /// <summary>
        /// ignore and checkBoxIgnore are separate fields of the wrapped item, as are doingNow and
        /// checkBoxCurrentlyDoing; nothing here keeps either pair in step.
        /// </summary>
        public bool ignore
        {
            get { return m_ContentItem.ignore; }
            set
            {
                // Bool setters compare directly; assigning the current value raises nothing and
                // leaves the signature intact.
                if (m_ContentItem.ignore != value)
                {
                    m_ContentItem.ignore = value;
                    OnPropertyChanged("ignore");
                }
            }
        }

        public bool doingNow
        {
            get { return m_ContentItem.doingNow; }
            set
            {
                if (m_ContentItem.doingNow != value)
                {
                    m_ContentItem.doingNow = value;
                    OnPropertyChanged("doingNow");
                }
            }
        }

        public bool gap
        {
            get { return m_ContentItem.gap; }
            set
            {
                if (m_ContentItem.gap != value)
                {
                    m_ContentItem.gap = value;
                    OnPropertyChanged("gap");
                }
            }
        }

        /// <summary>
        /// checkBoxYes and checkBox1 to checkBox6 each map one-to-one onto the wrapped item's field
        /// of the same name.
        /// </summary>
        public bool checkBoxYes
        {
            get { return m_ContentItem.checkBoxYes; }
            set
            {
                if (m_ContentItem.checkBoxYes != value)
                {
                    m_ContentItem.checkBoxYes = value;
                    OnPropertyChanged("checkBoxYes");
                }
            }
        }

        public bool checkBox1
        {
            get { return m_ContentItem.checkBox1; }
            set
            {
                if (m_ContentItem.checkBox1 != value)
                {
                    m_ContentItem.checkBox1 = value;
                    OnPropertyChanged("checkBox1");
                }
            }
        }

        public bool checkBox2
        {
            get { return m_ContentItem.checkBox2; }
            set
            {
                if (m_ContentItem.checkBox2 != value)
                {
                    m_ContentItem.checkBox2 = value;
                    OnPropertyChanged("checkBox2");
                }
            }
        }

        public bool checkBox3
        {
            get { return m_ContentItem.checkBox3; }
            set
            {
                if (m_ContentItem.checkBox3 != value)
                {
                    m_ContentItem.checkBox3 = value;
                    OnPropertyChanged("checkBox3");
                }
            }
        }

        public bool checkBox4
        {
            get { return m_ContentItem.checkBox4; }
            set
            {
                if (m_ContentItem.checkBox4 != value)
                {
                    m_ContentItem.checkBox4 = value;
                    OnPropertyChanged("checkBox4");
                }
            }
        }

        public bool checkBox5
        {
            get { return m_ContentItem.checkBox5; }
            set
            {
                if (m_ContentItem.checkBox5 != value)
                {
                    m_ContentItem.checkBox5 = value;
                    OnPropertyChanged("checkBox5");
                }
            }
        }

        public bool checkBox6
        {
            get { return m_ContentItem.checkBox6; }
            set
            {
                if (m_ContentItem.checkBox6 != value)
                {
                    m_ContentItem.checkBox6 = value;
                    OnPropertyChanged("checkBox6");
                }
            }
        }

        public bool checkBoxIgnore
        {
            get { return m_ContentItem.checkBoxIgnore; }
            set
            {
                if (m_ContentItem.checkBoxIgnore != value)
                {
                    m_ContentItem.checkBoxIgnore = value;
                    OnPropertyChanged("checkBoxIgnore");
                }
            }
        }

        public bool checkBoxCurrentlyDoing
        {
            get { return m_ContentItem.checkBoxCurrentlyDoing; }
            set
            {
                if (m_ContentItem.checkBoxCurrentlyDoing != value)
                {
                    m_ContentItem.checkBoxCurrentlyDoing = value;
                    OnPropertyChanged("checkBoxCurrentlyDoing");
                }
            }
        }

        /// <summary>
        /// From here on, properties read and write the local copies only; the wrapped item is not
        /// touched.
        /// </summary>
        public string headingID
        {
            get { return this.headingIDField; }
            set
            {
                if (!Equals(this.headingIDField, value))
                {
                    this.headingIDField = value;
                    OnPropertyChanged("headingID");
                }
            }
        }

        public string headingLabel
        {
            get { return this.headingLabelField; }
            set
            {
                if (!Equals(this.headingLabelField, value))
                {
                    this.headingLabelField = value;
                    OnPropertyChanged("headingLabel");
                }
            }
        }

        /// <summary>
        /// Also the value returned by parentID and parent, yet a change here raises only
        /// "subHeadingID", not "parentID" or "parent".
        /// </summary>
        public string subHeadingID
        {
            get { return this.subHeadingIDField; }
            set
            {
                if (!Equals(this.subHeadingIDField, value))
                {
                    this.subHeadingIDField = value;
                    OnPropertyChanged("subHeadingID");
                }
            }
        }

        public string subHeadingLabel
        {
            get { return this.subHeadingLabelField; }
            set
            {
                if (!Equals(this.subHeadingLabelField, value))
                {
                    this.subHeadingLabelField = value;
                    OnPropertyChanged("subHeadingLabel");
                }
            }
        }

        public string questionID
        {
            get { return this.questionIDField; }
            set
            {
                if (!Equals(this.questionIDField, value))
                {
                    this.questionIDField = value;
                    OnPropertyChanged("questionID");
                }
            }
        }

        /// <summary>
        /// Held as text, copied from the question's index as given.
        /// </summary>
        public string questionIndex
        {
            get { return this.questionIndexField; }
            set
            {
                if (!Equals(this.questionIndexField, value))
                {
                    this.questionIndexField = value;
                    OnPropertyChanged("questionIndex");
                }
            }
        }

        public string questionLabel
        {
            get { return this.questionLabelField; }
            set
            {
                if (!Equals(this.questionLabelField, value))
                {
                    this.questionLabelField = value;
                    OnPropertyChanged("questionLabel");
                }
            }
        }

        public string questionExplanation
        {
            get { return this.questionExplanationField; }
            set
            {
                if (!Equals(this.questionExplanationField, value))
                {
                    this.questionExplanationField = value;
                    OnPropertyChanged("questionExplanation");
                }
            }
        }

        /// <summary>
        /// Changing it raises only "measureStatement"; measureFormattedStatement and ToString show
        /// the new text on their next read.
        /// </summary>
        public string measureStatement
        {
            get { return this.measureStatementField; }
            set
            {
                if (!Equals(this.measureStatementField, value))
                {
                    this.measureStatementField = value;
                    OnPropertyChanged("measureStatement");
                }
            }
        }

        public string whyStatement
        {
            get { return this.whyStatementField; }
            set
            {
                // One of the two properties whose change does not clear the signature.
                if (!Equals(this.whyStatementField, value))
                {
                    this.whyStatementField = value;
                    OnPropertyChanged("whyStatement");
                }
            }
        }

        /// <summary>
        /// Null until a listener subscribes; while null, OnPropertyChanged does nothing at all.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// As in ContentItemRecord, a change made while something is bound clears the signature.
        /// </summary>
        public virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                // Handlers run first and the signature is cleared afterwards, so a handler still
                // sees the signature as it was.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Only these two names are exempt; every other name, including local copies such
                // as questionLabel and subHeadingID, clears the signature.
                if (propertyName != "headingLabel" &&
                    propertyName != "whyStatement")
                    GuidanceManager.Instance.ClearSignatureInfo();
            }
        }

        public override string ToString()
        {
            // Controls that display items by ToString show the numbered statement, for example "4.
            // Review goals".
            return this.measureFormattedStatement;
        }
    }
}
