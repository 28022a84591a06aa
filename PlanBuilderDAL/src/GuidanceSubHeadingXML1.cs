/*
 * Represents a guidance subheading as string values plus a list of GuidanceQuestionXML1 items, and
 * converts itself to and from XML text or files. Each setter notifies PropertyChanged when the
 * value counts as changed. All conversions go through one lazily created XmlSerializer shared
 * across instances. Writing runs from SaveToFile through Serialize to the file; reading runs from
 * LoadFromFile's file read through Deserialize1. Nested questions are written and read as part of
 * the same XML, because the serializer follows the public items property.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

namespace PlanBuilderDAL
{
    public class GuidanceSubHeadingXML1 : INotifyPropertyChanged
    {
        //constructor
        public GuidanceSubHeadingXML1()
        {
            // items is created empty here, so new subheadings never start with a null list. Only
            // assigning null through the setter makes it null.
            this.itemsField = new System.Collections.Generic.List<GuidanceQuestionXML1>();
        }


        #region Private Fields
        /// <summary>
        /// The string fields default to null. The serializer omits null ones, and they stay null
        /// after loading XML that lacks them.
        /// </summary>
        private string idField;
        private string parentIDField;
        private string indexField;
        private string labelField;
        private System.Collections.Generic.List<GuidanceQuestionXML1> itemsField;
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
                // When idField is null, the assignment and event happen unconditionally, even for
                // null. Otherwise an equal string is ignored. For example, setting "7", "7", "8"
                // raises PropertyChanged twice.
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
                if (this.parentIDField != null)
                {
                    if ((this.parentIDField.Equals(value) != true))
                    {
                        // parentID is stored as given, with no check that it matches any other
                        // object's id.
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
                if (this.indexField != null)
                {
                    // The comparison is ordinal and case-sensitive, so "a" and "A" count as
                    // different indexes.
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
                    // Like the other string setters, replacing a non-null label with null is a
                    // change and notifies.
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
        public System.Collections.Generic.List<GuidanceQuestionXML1> items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                if (this.itemsField != null)
                {
                    // List equality is reference equality. A new list with the same questions
                    // still counts as a change, while edits made inside the current list raise no
                    // event from this class.
                    if ((this.itemsField.Equals(value) != true))
                    {
                        this.itemsField = value;
                        OnPropertyChanged("items");
                    }
                }
                else
                {
                    this.itemsField = value;
                    OnPropertyChanged("items");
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
                // The serializer for this type is created on first access and reused afterwards by
                // all serialize and deserialize calls on any instance.
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(GuidanceSubHeadingXML1));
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
            // The check avoids invoking an event with no handlers, which would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion | INotifyPropertyChanged Implementation |

        #region Internal members
        /// <summary>
        /// This static backing field is shared by all instances and filled by Serializer on demand.
        /// </summary>
        private static XmlSerializer serializer;
        #endregion | Internal members |

        #region XML Serialization

        /////<summary>
        ///// Serializes current GuidanceSubHeadingXML1 object into an XML document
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
                // Writing leaves the position at the end; seeking back to 0 lets ReadToEnd return
                // the XML instead of an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);

                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // Disposing the reader closes the memory stream too. The repeated Dispose on the
                // stream is harmless and covers the case where the reader was never created.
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
        ///// Deserializes xml markup into an GuidanceSubHeadingXML1 object
        /////</summary>
        /////<param name="xml">string xml markup to deserialize</param>
        /////<param name="obj">Output GuidanceSubHeadingXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize1(string xml, out GuidanceSubHeadingXML1 obj, out System.Exception exception)
        {
            // Both outs start as null, so a failed call returns obj null and a successful one
            // returns exception null.
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize1(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                // Every exception type is caught, so bad XML, a wrong root element or null input
                // all give false rather than a throw.
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize1(string xml, out GuidanceSubHeadingXML1 obj)
        {
            System.Exception exception = null;
            return Deserialize1(xml, out obj, out exception);
        }
        public static GuidanceSubHeadingXML1 Deserialize1(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // The cast is valid because the shared serializer is bound to this type. Input
                // whose root element does not match makes Deserialize throw, and null input throws
                // ArgumentNullException when the StringReader is built.
                return ((GuidanceSubHeadingXML1)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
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
        ///// Serializes current GuidanceSubHeadingXML1 object into file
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
                // The XML string is complete before the file is touched, so a serialization
                // failure leaves any existing file unchanged.
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText overwrites an existing file or creates a new one, writing UTF-8 text.
                streamWriter = xmlFile.CreateText();
                // The added line break after the root element is whitespace the XML parser ignores
                // when the file is loaded.
                streamWriter.WriteLine(xmlString);
                // Close flushes and releases the file; the finally block handles the case where an
                // exception came first.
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
        ///// Deserializes xml markup from file into an GuidanceSubHeadingXML1 object
        /////</summary>
        /////<param name="fileName">string xml file to load and deserialize</param>
        /////<param name="obj">Output GuidanceSubHeadingXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if can initialize object from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out GuidanceSubHeadingXML1 obj, out System.Exception exception)
        {
            // Presetting the outs ensures a false result always comes with obj null.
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

        public static bool LoadFromFile(string fileName, out GuidanceSubHeadingXML1 obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static GuidanceSubHeadingXML1 LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                // FileMode.Open throws FileNotFoundException for a missing file rather than
                // creating one.
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // The file is released before parsing begins, so it is not held open during
                // Deserialize1. The finally disposals matter only when reading threw.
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
        public virtual GuidanceSubHeadingXML1 Clone()
        {
            // This is a shallow copy. The items list, and the questions in it, are shared with the
            // original, and so are the PropertyChanged subscribers.
            return ((GuidanceSubHeadingXML1)(this.MemberwiseClone()));
        }
        #endregion | Clone method |
    }
}
