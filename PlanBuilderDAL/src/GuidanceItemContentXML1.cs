/*
 * Holds one guidance item as serializable state: eight text values and ten flags, each behind a
 * property that raises PropertyChanged only when the new value differs from the stored one. Every
 * setter passes its own property name to OnPropertyChanged as a literal, so a bound view or other
 * listener gets one notification for each real change and none for a repeated assignment. The
 * public read-write properties and the public parameterless constructor are what XmlSerializer
 * needs to write the object out and read it back. The class holds no collections and no references
 * to other objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// Guidance file (GuidanceXML) node. Used by sections items1 to items9.
    /// </summary>
    public class GuidanceItemContentXML1 : INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every field at its default value: the eight strings start null and the ten flags
        /// start false. When the object is read from XML, a property whose element is absent keeps
        /// that default.
        /// </summary>
        public GuidanceItemContentXML1()
        {
        }

        /// <summary>
        /// The backing fields are written only through the setters below. Assigning a field
        /// directly would change the value without any change notification.
        /// </summary>
        private string idField;
        private string parentIDField;
        private string indexField;
        private string measureStatementField;
        private string whyStatementField;
        private string additionalContentField;
        private string versionField;
        private bool checkBoxYesField;
        private bool checkBox1Field;
        private bool checkBox2Field;
        private bool checkBox3Field;
        private bool checkBox4Field;
        private bool checkBox5Field;
        private bool checkBox6Field;
        private bool checkBoxIgnoreField;
        private bool checkBoxCurrentlyDoingField;
        private bool cheBox1Field;
        private string comBox1Field;

        public string id
        {
            get { return this.idField; }
            set
            {
                // The static object.Equals treats two nulls as equal, so assigning null over null
                // raises nothing, while null against "" counts as a change. Strings compare by
                // exact characters, so an edit that only changes letter case still notifies.
                if (!Equals(this.idField, value))
                {
                    this.idField = value;
                    OnPropertyChanged("id");
                }
            }
        }

        /// <summary>
        /// Kept as free text like id. Nothing in this class checks it against the id of any other
        /// object.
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

        /// <summary>
        /// Stored as a string. If it is ever compared as text, "10" orders before "9".
        /// </summary>
        public string index
        {
            get { return this.indexField; }
            set
            {
                if (!Equals(this.indexField, value))
                {
                    this.indexField = value;
                    OnPropertyChanged("index");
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

        /// <summary>
        /// Stored and notified like the other text values. No code in this class reads or compares
        /// it.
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

        public bool checkBoxYes
        {
            get { return this.checkBoxYesField; }
            set
            {
                // The bool setters compare with != because a value type needs no null handling.
                // Assigning true twice raises PropertyChanged only once.
                if (this.checkBoxYesField != value)
                {
                    this.checkBoxYesField = value;
                    OnPropertyChanged("checkBoxYes");
                }
            }
        }

        /// <summary>
        /// checkBox1 through checkBox6 are independent flags. Setting one never clears another, so
        /// no one-of-many choice among them is kept by this class.
        /// </summary>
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

        public bool checkBoxIgnore
        {
            get { return this.checkBoxIgnoreField; }
            set
            {
                // checkBoxIgnore, checkBoxYes and checkBoxCurrentlyDoing are not tied together
                // either, so all three can be true at the same time.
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
        /// Notifies under the name "cheBox1" exactly as spelled, which is also its XML element
        /// name. Renaming the property changes both the notification name and the element name.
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

        /// <summary>
        /// A string rather than a flag, so unlike the boolean members around it, it may be null and
        /// is compared with Equals.
        /// </summary>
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
        /// Handlers run synchronously on the thread that calls the setter, before the setter
        /// returns.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual, so a subclass can add work on each change and other code can raise a
        /// notification by name. With no subscribers, the null-conditional call does nothing.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
