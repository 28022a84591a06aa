/*
 * Represents one guidance heading as string values plus a list of GuidanceSubHeadingXML1 children,
 * and converts itself to and from XML text or files. Every setter raises PropertyChanged, and
 * every instance shares a single XmlSerializer. Saving goes from SaveToFile through Serialize into
 * a file; loading reads the file text in LoadFromFile and passes it to Deserialize1. XmlSerializer
 * walks public read/write properties, so serializing a heading also writes each nested subheading
 * and whatever that subheading holds. The bool overloads wrap the throwing ones and return any
 * exception through an out parameter.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

namespace PlanBuilderDAL
{
    public class GuidanceHeadingXML1 : INotifyPropertyChanged
    {
        //constructor
        public GuidanceHeadingXML1()
        {
            // Every new heading starts with an empty, non-null subheading list, so callers can Add
            // to subHeadings at once. The list only becomes null if null is assigned through the
            // setter.
            this.subHeadingsField = new System.Collections.Generic.List<GuidanceSubHeadingXML1>();
        }


        #region Private Fields
        /// <summary>
        /// All scalar values, index and version included, are strings and stay null until set.
        /// XmlSerializer leaves null strings out of the output.
        /// </summary>
        private string idField;
        private string parentIDField;
        private string indexField;
        private string labelField;
        private System.Collections.Generic.List<GuidanceSubHeadingXML1> subHeadingsField;
        private string versionField;
        #endregion | Private Fields |

        #region Public Properties
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                // When the stored value is non-null, the event fires only if Equals reports a
                // difference, so setting "A" twice raises PropertyChanged once. When the stored
                // value is null, the assignment and event always happen, even if value is null
                // too. Setting null over "A" counts as a change because "A".Equals(null) is false.
                if (this.idField != null)
                {
                    if ((this.idField.Equals(value) != true))
                    {
                        this.idField = value;
                        OnPropertyChanged("id");
                    }
                }
                else
                {
                    this.idField = value;
                    OnPropertyChanged("id");
                }
            }
        }
        public string parentID
        {
            get
            {
                return this.parentIDField;
            }
            set
            {
                // This follows the same rule as id: an equal value is ignored, but any set on a
                // null field raises the event.
                if (this.parentIDField != null)
                {
                    if ((this.parentIDField.Equals(value) != true))
                    {
                        this.parentIDField = value;
                        OnPropertyChanged("parentID");
                    }
                }
                else
                {
                    this.parentIDField = value;
                    OnPropertyChanged("parentID");
                }
            }
        }
        public string index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                // index is compared as text, so changing "2" to "02" counts as a change.
                if (this.indexField != null)
                {
                    if ((this.indexField.Equals(value) != true))
                    {
                        this.indexField = value;
                        OnPropertyChanged("index");
                    }
                }
                else
                {
                    this.indexField = value;
                    OnPropertyChanged("index");
                }
            }
        }
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                if (this.labelField != null)
                {
                    if ((this.labelField.Equals(value) != true))
                    {
                        this.labelField = value;
                        OnPropertyChanged("label");
                    }
                }
                else
                {
                    this.labelField = value;
                    OnPropertyChanged("label");
                }
            }
        }
        public System.Collections.Generic.List<GuidanceSubHeadingXML1> subHeadings
        {
            get
            {
                return this.subHeadingsField;
            }
            set
            {
                if (this.subHeadingsField != null)
                {
                    // List.Equals compares references, not contents. Assigning a different list
                    // with the same subheadings replaces the field and raises the event, while
                    // reassigning the same instance does nothing. Add or Remove on the current
                    // list raise no event here.
                    if ((this.subHeadingsField.Equals(value) != true))
                    {
                        this.subHeadingsField = value;
                        OnPropertyChanged("subHeadings");
                    }
                }
                else
                {
                    this.subHeadingsField = value;
                    OnPropertyChanged("subHeadings");
                }
            }
        }
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                if (this.versionField != null)
                {
                    if ((this.versionField.Equals(value) != true))
                    {
                        this.versionField = value;
                        OnPropertyChanged("version");
                    }
                }
                else
                {
                    this.versionField = value;
                    OnPropertyChanged("version");
                }
            }
        }
        #endregion Public Properties

        #region Private Static Methods
        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                // The serializer for this type is built on first use and then reused for every
                // Serialize and Deserialize1 call on any instance, instead of being rebuilt per
                // call.
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(GuidanceHeadingXML1));
                }
                return serializer;
            }
        }
        #endregion | Private Static Methods |

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /////<summary>
        ///// Raises the PropertyChanged event
        /////</summary>
        /////<param name="propertyName"></param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the event is null, and invoking it would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion | INotifyPropertyChanged Implementation |

        #region Internal members
        /// <summary>
        /// This is the backing store for Serializer and is shared by all instances. Read it only
        /// through Serializer, which fills it on demand.
        /// </summary>
        private static XmlSerializer serializer;
        #endregion | Internal members |

        #region XML Serialization

        /////<summary>
        ///// Serializes current GuidanceHeadingXML1 object into an XML document
        /////</summary>
        /////<returns>string XML value</returns>
        public virtual string Serialize()
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                Serializer.Serialize(memoryStream, this);
                // The serializer leaves the position at the end of what it wrote. Without
                // rewinding to 0, ReadToEnd would return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);

                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // Disposing the reader also disposes the memory stream under it. The second
                // Dispose is harmless, and it still frees the stream when Serialize threw before
                // the reader existed.
                if ((streamReader == null) == false)
                {
                    streamReader.Dispose();
                }
                if ((memoryStream == null) == false)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /////<summary>
        ///// Deserializes xml markup into an GuidanceHeadingXML1 object
        /////</summary>
        /////<param name="xml">string xml markup to deserialize</param>
        /////<param name="obj">Output GuidanceHeadingXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize1(string xml, out GuidanceHeadingXML1 obj, out System.Exception exception)
        {
            // Both outs are preset, so on failure obj stays null, and on success exception stays
            // null.
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize1(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize1(string xml, out GuidanceHeadingXML1 obj)
        {
            // This form is for callers who only need success or failure; the exception is captured
            // and dropped.
            System.Exception exception = null;
            return Deserialize1(xml, out obj, out exception);
        }
        public static GuidanceHeadingXML1 Deserialize1(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // The root element must be the one Serialize writes for this class, or Deserialize
                // throws. A null xml makes the StringReader constructor throw
                // ArgumentNullException before any parsing.
                return ((GuidanceHeadingXML1)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader == null) == false)
                {
                    stringReader.Dispose();
                }
            }
        }

        /////<summary>
        ///// Serializes current GuidanceHeadingXML1 object into file
        /////</summary>
        /////<param name="fileName">full path of outupt xml file</param>
        /////<param name="exception">output Exception value if failed</param>
        /////<returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                // Serializing before the file is opened means a serialization failure throws
                // before an existing file is touched.
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText creates the file or overwrites an existing one, writing UTF-8 text.
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                // Close flushes the text to disk. The Dispose in finally covers the path where an
                // exception skipped this line.
                streamWriter.Close();
            }
            finally
            {
                if ((streamWriter == null) == false)
                {
                    streamWriter.Dispose();
                }
            }
        }

        /////<summary>
        ///// Deserializes xml markup from file into an GuidanceHeadingXML1 object
        /////</summary>
        /////<param name="fileName">string xml file to load and deserialize</param>
        /////<param name="obj">Output GuidanceHeadingXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if can initialize object from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out GuidanceHeadingXML1 obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out GuidanceHeadingXML1 obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static GuidanceHeadingXML1 LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // Both handles are closed before parsing, so the file is not held open while
                // Deserialize1 runs. The finally block repeats the disposal for the error path.
                sr.Close();
                file.Close();

                return Deserialize1(xmlString);
            }
            finally
            {
                if ((file == null) == false)
                {
                    file.Dispose();
                }
                if ((sr == null) == false)
                {
                    sr.Dispose();
                }
            }
        }
        #endregion | XML Serialization |

        #region Clone method
        /////<summary>
        ///// Creates a new object that is a copy of the current instance.
        /////</summary>
        public virtual GuidanceHeadingXML1 Clone()
        {
            // This is a shallow copy. The clone and the original share one subHeadings list, so
            // adding or removing through one shows in the other. The PropertyChanged delegate is
            // copied as well, so handlers on the original also receive the clone's notifications.
            return ((GuidanceHeadingXML1)(this.MemberwiseClone()));
        }
        #endregion | Clone method |
    }
}
