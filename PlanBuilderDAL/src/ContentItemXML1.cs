/*
 * Holds one plan item's text fields and yes/no flags as plain properties, each backed by a private
 * field, and reports every effective change through PropertyChanged. Each setter first compares
 * the incoming value with the stored one. It stores the value only when the two differ, then calls
 * OnPropertyChanged with the property's own name, so listeners read the new value when the event
 * fires. Nothing is checked or normalized: strings may be null or empty, and every flag is
 * independent of the others. A new instance starts with every string null and every flag false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// Plan file (ResponseXML) node; XmlSerializer writes each public property as an element of the same name. Used by sections items1 to items9.
    /// </summary>
    public class ContentItemXML1 : INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every field at its default, so a freshly built item has null text and all flags
        /// false until a caller fills it.
        /// </summary>
        public ContentItemXML1()
        {
        }

        /// <summary>
        /// Backing fields. The string fields are compared by content in their setters and the bool
        /// fields by !=, and none is read anywhere but in its own property.
        /// </summary>
        private string idField;
        private string parentIDField;
        private string itemNumberLabelField;
        private string measureStatementField;
        private string whyStatementField;
        private string sampleContentField;
        private string additionalContentField;
        private string commentField;
        private string versionField;
        /// <summary>
        /// Flag fields start false, so a setter that receives false on a new item raises no event.
        /// </summary>
        private bool checkBoxYesField;
        private bool checkBox1Field;
        private bool checkBox2Field;
        private bool checkBox3Field;
        private bool checkBox4Field;
        private bool checkBox5Field;
        private bool checkBox6Field;
        private bool checkBoxIgnoreField;
        private bool checkBoxCurrentlyDoingField;
        private bool doingNowField;
        private bool gapField;
        private bool gapImpracticalField;
        private bool ignoreField;
        private string comments1Field;
        private string comments2Field;
        private string comments3Field;
        private string comBox1Field;
        private bool cheBox1Field;
        private bool cheBox3Field;
        private bool cheBox6Field;
        private bool cheBox8Field;
        private bool cheBox11Field;
        private bool cheBox13Field;

        /// <summary>
        /// Stored as free text with no format or uniqueness check, so two items may carry the same
        /// id without any error.
        /// </summary>
        public string id
        {
            get { return this.idField; }
            set
            {
                // The static object.Equals accepts null on either side and compares strings by
                // content. Setting null over null, or "A" over another "A" instance, raises
                // nothing, while "A" over null stores the value and raises the event.
                if (!Equals(this.idField, value))
                {
                    this.idField = value;
                    // The literal must match the property name exactly, because listeners that
                    // filter on the name miss the change if the property is renamed without
                    // updating it.
                    OnPropertyChanged("id");
                }
            }
        }

        /// <summary>
        /// Plain text; nothing here checks that it matches the id of any other object.
        /// </summary>
        public string parentID
        {
            get { return this.parentIDField; }
            set
            {
                if (!Equals(this.parentIDField, value))
                {
                    this.parentIDField = value;
                    OnPropertyChanged("parentID");
                }
            }
        }

        public string itemNumberLabel
        {
            get { return this.itemNumberLabelField; }
            set
            {
                if (!Equals(this.itemNumberLabelField, value))
                {
                    this.itemNumberLabelField = value;
                    OnPropertyChanged("itemNumberLabel");
                }
            }
        }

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
                if (!Equals(this.whyStatementField, value))
                {
                    this.whyStatementField = value;
                    OnPropertyChanged("whyStatement");
                }
            }
        }

        public string sampleContent
        {
            get { return this.sampleContentField; }
            set
            {
                if (!Equals(this.sampleContentField, value))
                {
                    this.sampleContentField = value;
                    OnPropertyChanged("sampleContent");
                }
            }
        }

        public string additionalContent
        {
            get { return this.additionalContentField; }
            set
            {
                if (!Equals(this.additionalContentField, value))
                {
                    this.additionalContentField = value;
                    OnPropertyChanged("additionalContent");
                }
            }
        }

        public string comment
        {
            get { return this.commentField; }
            set
            {
                // Trace: stored null, value "x", Equals is false, so the field becomes "x" and one
                // PropertyChanged("comment") fires. A second set of "x" finds Equals true and
                // raises no event.
                if (!Equals(this.commentField, value))
                {
                    this.commentField = value;
                    OnPropertyChanged("comment");
                }
            }
        }

        /// <summary>
        /// Free text; no comparison or ordering of versions happens here.
        /// </summary>
        public string version
        {
            get { return this.versionField; }
            set
            {
                if (!Equals(this.versionField, value))
                {
                    this.versionField = value;
                    OnPropertyChanged("version");
                }
            }
        }

        /// <summary>
        /// Not tied to the other flags: setting it true clears none of checkBox1 to checkBox6,
        /// checkBoxIgnore or checkBoxCurrentlyDoing.
        /// </summary>
        public bool checkBoxYes
        {
            get { return this.checkBoxYesField; }
            set
            {
                // Bool values compare with !=, so only a true/false flip changes state and
                // notifies, and setting true twice raises one event.
                if (this.checkBoxYesField != value)
                {
                    this.checkBoxYesField = value;
                    OnPropertyChanged("checkBoxYes");
                }
            }
        }

        public bool checkBox1
        {
            get { return this.checkBox1Field; }
            set
            {
                if (this.checkBox1Field != value)
                {
                    this.checkBox1Field = value;
                    OnPropertyChanged("checkBox1");
                }
            }
        }

        public bool checkBox2
        {
            get { return this.checkBox2Field; }
            set
            {
                if (this.checkBox2Field != value)
                {
                    this.checkBox2Field = value;
                    OnPropertyChanged("checkBox2");
                }
            }
        }

        public bool checkBox3
        {
            get { return this.checkBox3Field; }
            set
            {
                if (this.checkBox3Field != value)
                {
                    this.checkBox3Field = value;
                    OnPropertyChanged("checkBox3");
                }
            }
        }

        public bool checkBox4
        {
            get { return this.checkBox4Field; }
            set
            {
                if (this.checkBox4Field != value)
                {
                    this.checkBox4Field = value;
                    OnPropertyChanged("checkBox4");
                }
            }
        }

        public bool checkBox5
        {
            get { return this.checkBox5Field; }
            set
            {
                if (this.checkBox5Field != value)
                {
                    this.checkBox5Field = value;
                    OnPropertyChanged("checkBox5");
                }
            }
        }

        public bool checkBox6
        {
            get { return this.checkBox6Field; }
            set
            {
                if (this.checkBox6Field != value)
                {
                    this.checkBox6Field = value;
                    OnPropertyChanged("checkBox6");
                }
            }
        }

        /// <summary>
        /// Stored apart from the ignore flag further down; the two are set and notified
        /// independently.
        /// </summary>
        public bool checkBoxIgnore
        {
            get { return this.checkBoxIgnoreField; }
            set
            {
                if (this.checkBoxIgnoreField != value)
                {
                    this.checkBoxIgnoreField = value;
                    OnPropertyChanged("checkBoxIgnore");
                }
            }
        }

        public bool checkBoxCurrentlyDoing
        {
            get { return this.checkBoxCurrentlyDoingField; }
            set
            {
                if (this.checkBoxCurrentlyDoingField != value)
                {
                    this.checkBoxCurrentlyDoingField = value;
                    OnPropertyChanged("checkBoxCurrentlyDoing");
                }
            }
        }

        /// <summary>
        /// Stored apart from checkBoxCurrentlyDoing; updating one leaves the other unchanged.
        /// </summary>
        public bool doingNow
        {
            get { return this.doingNowField; }
            set
            {
                if (this.doingNowField != value)
                {
                    this.doingNowField = value;
                    OnPropertyChanged("doingNow");
                }
            }
        }

        public bool gap
        {
            get { return this.gapField; }
            set
            {
                if (this.gapField != value)
                {
                    this.gapField = value;
                    OnPropertyChanged("gap");
                }
            }
        }

        /// <summary>
        /// Independent of gap, so both may be true at once because neither setter touches the
        /// other.
        /// </summary>
        public bool gapImpractical
        {
            get { return this.gapImpracticalField; }
            set
            {
                if (this.gapImpracticalField != value)
                {
                    this.gapImpracticalField = value;
                    OnPropertyChanged("gapImpractical");
                }
            }
        }

        /// <summary>
        /// Stored apart from checkBoxIgnore, so a listener watching one name sees nothing when the
        /// other changes.
        /// </summary>
        public bool ignore
        {
            get { return this.ignoreField; }
            set
            {
                if (this.ignoreField != value)
                {
                    this.ignoreField = value;
                    OnPropertyChanged("ignore");
                }
            }
        }

        /// <summary>
        /// comments1 to comments3 are three separate text slots, each notifying under its own name.
        /// </summary>
        public string comments1
        {
            get { return this.comments1Field; }
            set
            {
                if (!Equals(this.comments1Field, value))
                {
                    this.comments1Field = value;
                    OnPropertyChanged("comments1");
                }
            }
        }

        public string comments2
        {
            get { return this.comments2Field; }
            set
            {
                if (!Equals(this.comments2Field, value))
                {
                    this.comments2Field = value;
                    OnPropertyChanged("comments2");
                }
            }
        }

        public string comments3
        {
            get { return this.comments3Field; }
            set
            {
                if (!Equals(this.comments3Field, value))
                {
                    this.comments3Field = value;
                    OnPropertyChanged("comments3");
                }
            }
        }

        public string comBox1
        {
            get { return this.comBox1Field; }
            set
            {
                if (!Equals(this.comBox1Field, value))
                {
                    this.comBox1Field = value;
                    OnPropertyChanged("comBox1");
                }
            }
        }

        /// <summary>
        /// The cheBox flags behave like the checkBox flags: they default to false and notify only
        /// on a flip.
        /// </summary>
        public bool cheBox1
        {
            get { return this.cheBox1Field; }
            set
            {
                if (this.cheBox1Field != value)
                {
                    this.cheBox1Field = value;
                    OnPropertyChanged("cheBox1");
                }
            }
        }

        public bool cheBox3
        {
            get { return this.cheBox3Field; }
            set
            {
                if (this.cheBox3Field != value)
                {
                    this.cheBox3Field = value;
                    OnPropertyChanged("cheBox3");
                }
            }
        }

        public bool cheBox6
        {
            get { return this.cheBox6Field; }
            set
            {
                if (this.cheBox6Field != value)
                {
                    this.cheBox6Field = value;
                    OnPropertyChanged("cheBox6");
                }
            }
        }

        public bool cheBox8
        {
            get { return this.cheBox8Field; }
            set
            {
                if (this.cheBox8Field != value)
                {
                    this.cheBox8Field = value;
                    OnPropertyChanged("cheBox8");
                }
            }
        }

        public bool cheBox11
        {
            get { return this.cheBox11Field; }
            set
            {
                if (this.cheBox11Field != value)
                {
                    this.cheBox11Field = value;
                    OnPropertyChanged("cheBox11");
                }
            }
        }

        public bool cheBox13
        {
            get { return this.cheBox13Field; }
            set
            {
                if (this.cheBox13Field != value)
                {
                    this.cheBox13Field = value;
                    OnPropertyChanged("cheBox13");
                }
            }
        }

        /// <summary>
        /// Raised synchronously from inside the setter after the field is updated, on whatever
        /// thread called the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual, so a caller can raise a notification for any name without changing a
        /// value, and a subclass can override it. An override that skips the base call silences
        /// every setter.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The ?. reads the event once and does nothing when no handler is attached, so setters
            // work without any subscriber.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
