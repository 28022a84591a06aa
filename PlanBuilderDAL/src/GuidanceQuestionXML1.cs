/*
 * Represents one guidance question, with its question and explanation text and a list of
 * GuidanceItemContentXML1 entries, and converts itself to and from XML strings or files. Each
 * property setter raises PropertyChanged only when it treats the value as changed. One
 * XmlSerializer, created lazily and shared by all instances, does every conversion. SaveToFile
 * first serializes to a string and then writes it. LoadFromFile reads the whole file and hands the
 * text to Deserialize1. The bool overloads run the throwing versions and report failure through a
 * false result and an out exception.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

namespace PlanBuilderDAL
{
    public class GuidanceQuestionXML1 : INotifyPropertyChanged
    {
        //constructor
        public GuidanceQuestionXML1()
        {
            // The items list exists from construction, so a new question serializes with an empty
            // list rather than none. Callers can also add entries without creating the list first.
            this.itemsField = new System.Collections.Generic.List<GuidanceItemContentXML1>();
        }


        #region Private Fields
        private string idField;
        private string parentIDField;
        private string indexField;
        /// <summary>
        /// question and explanation are free text stored as given. Like the other strings, they are
        /// null until assigned, and null values are not written as elements.
        /// </summary>
        private string questionField;
        private string explanationField;
        private System.Collections.Generic.List<GuidanceItemContentXML1> itemsField;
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
                // On a null field, any assignment raises PropertyChanged, including assigning null
                // again. On a non-null field, string Equals decides: "x" then "x" raises once, and
                // "x" then "y" raises twice.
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
                    // The comparison is ordinal text, so "1" and "1 " are different values.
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
        public string question
        {
            get
            {
                return this.questionField;
            }
            set
            {
                if (this.questionField != null)
                {
                    // Equals here is case-sensitive, so changing "What?" to "what?" raises
                    // PropertyChanged("question").
                    if ((this.questionField.Equals(value) != true))
                    {
                        this.questionField = value;
                        OnPropertyChanged("question");
                    }
                }
                else
                {
                    this.questionField = value;
                    OnPropertyChanged("question");
                }
            }
        }
        public string explanation
        {
            get
            {
                return this.explanationField;
            }
            set
            {
                if (this.explanationField != null)
                {
                    // This uses the same null-first rule as the other string setters, so clearing
                    // a non-null explanation to null still notifies.
                    if ((this.explanationField.Equals(value) != true))
                    {
                        this.explanationField = value;
                        OnPropertyChanged("explanation");
                    }
                }
                else
                {
                    this.explanationField = value;
                    OnPropertyChanged("explanation");
                }
            }
        }
        public System.Collections.Generic.List<GuidanceItemContentXML1> items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                if (this.itemsField != null)
                {
                    // For a List this compares references only. A new list with identical entries
                    // still replaces the field and notifies. Mutating the existing list through
                    // Add or Clear never notifies from this class.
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
                // The type-specific serializer is created once, when first needed, and kept in the
                // static field below for reuse by all serialize and deserialize calls.
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(GuidanceQuestionXML1));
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
            // The null check skips raising when nothing is subscribed. Because the method is
            // public and virtual, outside code or a subclass can raise or override notifications
            // for any name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion | INotifyPropertyChanged Implementation |

        #region Internal members
        /// <summary>
        /// This static storage is read only through Serializer, which creates it when empty.
        /// </summary>
        private static XmlSerializer serializer;
        #endregion | Internal members |

        #region XML Serialization

        /////<summary>
        ///// Serializes current GuidanceQuestionXML1 object into an XML document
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
                // Serialize leaves the stream positioned after the last byte written. Rewinding is
                // needed so the reader starts at the XML declaration instead of returning an empty
                // string.
                memoryStream.Seek(0, SeekOrigin.Begin);

                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // The reader is disposed before the stream; disposing it also closes the stream,
                // and the extra Dispose on memoryStream is harmless. The separate check still
                // frees the stream if serialization failed first.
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
        ///// Deserializes xml markup into an GuidanceQuestionXML1 object
        /////</summary>
        /////<param name="xml">string xml markup to deserialize</param>
        /////<param name="obj">Output GuidanceQuestionXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize1(string xml, out GuidanceQuestionXML1 obj, out System.Exception exception)
        {
            // The outs are cleared up front, so a false return always comes with obj null.
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize1(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception, whether null input, malformed XML or a wrong root element, is
                // caught here and returned instead of thrown.
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize1(string xml, out GuidanceQuestionXML1 obj)
        {
            System.Exception exception = null;
            return Deserialize1(xml, out obj, out exception);
        }
        public static GuidanceQuestionXML1 Deserialize1(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // The XmlReader wraps the string reader. The cast succeeds because this serializer
                // only produces objects of this type, and it throws on XML it cannot map. Null xml
                // throws ArgumentNullException from the StringReader constructor.
                return ((GuidanceQuestionXML1)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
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
        ///// Serializes current GuidanceQuestionXML1 object into file
        /////</summary>
        /////<param name="fileName">full path of outupt xml file</param>
        /////<param name="exception">output Exception value if failed</param>
        /////<returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                // I/O failures, such as a missing directory or a locked file, surface here as a
                // false result with the exception set.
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
                // Serialization happens first, so if it throws, no file is created or overwritten.
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText truncates an existing file or creates a new one and writes UTF-8
                // text.
                streamWriter = xmlFile.CreateText();
                // WriteLine adds a trailing line break after the XML, which the parser in
                // LoadFromFile treats as ignorable whitespace.
                streamWriter.WriteLine(xmlString);
                // Close flushes the buffered text; the finally block disposes again to cover the
                // exception path.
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
        ///// Deserializes xml markup from file into an GuidanceQuestionXML1 object
        /////</summary>
        /////<param name="fileName">string xml file to load and deserialize</param>
        /////<param name="obj">Output GuidanceQuestionXML1 object</param>
        /////<param name="exception">output Exception value if deserialize failed</param>
        /////<returns>true if can initialize object from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out GuidanceQuestionXML1 obj, out System.Exception exception)
        {
            // Presetting both outs guarantees they are assigned on every path before the call that
            // may throw.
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

        public static bool LoadFromFile(string fileName, out GuidanceQuestionXML1 obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static GuidanceQuestionXML1 LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                // FileMode.Open requires an existing file, so a missing path throws
                // FileNotFoundException. The file is opened read-only.
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // The reader and file are closed as soon as the text is in memory, so parsing does
                // not keep the file locked. The finally disposals repeat this only when an
                // exception skipped these lines.
                sr.Close();
                file.Close();

                // XML errors from Deserialize1 propagate to the caller of this overload.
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
        public virtual GuidanceQuestionXML1 Clone()
        {
            // MemberwiseClone copies field values only. The items list is shared with the
            // original, and so is the PropertyChanged delegate, so existing subscribers also hear
            // the clone's changes.
            return ((GuidanceQuestionXML1)(this.MemberwiseClone()));
        }
        #endregion | Clone method |
    }
}
