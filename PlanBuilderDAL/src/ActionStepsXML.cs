/*
 * Holds one action step's fields as a bindable object and round-trips it through XML. Every public
 * data property setter calls OnPropertyChanged when it stores a value, so subscribers see each
 * edit. String setters compare with Equals first, and DateTime setters compare by value. Serialize
 * and the Deserialize overloads share one XmlSerializer, which the private Serializer property
 * builds on first use. SaveToFile writes Serialize's output to disk, and LoadFromFile reads a
 * whole file back into Deserialize. Each bool-returning overload wraps a throwing one, turning any
 * exception into false plus an out value.
 */
namespace PlanBuilderDAL
{
    using System.IO;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// No attributes rename anything, so XmlSerializer writes the root element as ActionStepsXML.
    /// Each public property becomes an element under the name it has here, lower case as it stands.
    /// The private backing fields are not written directly.
    /// </summary>
    public class ActionStepsXML : INotifyPropertyChanged
    {        
        private string idField;
        
        private string parentIDField;
        
        private string actionItemLabelField;
        
        private string whoResponsibleField;
        
        private string statusField;
        
        /// <summary>
        /// DateTime is a value type, so these four fields can never hold null. Before the
        /// constructor runs they hold DateTime.MinValue, and the constructor then overwrites them.
        /// </summary>
        private System.DateTime plannedStartDateField;
        
        private System.DateTime actualStartDateField;
        
        private System.DateTime targetCompletionDateField;
        
        private System.DateTime actualCompletionDateField;
        
        private string commentsField;
        
        private string comments1Field;
        
        private string comments2Field;
        
        private string comments3Field;
        
        private string priorityField;

        public ActionStepsXML()
        {
            // Every new instance starts with a fresh GUID string as id, four dates set to the
            // current time and status "New". This includes each instance XmlSerializer creates
            // while deserializing. Elements present in the XML then replace these values, and
            // absent elements keep them.
            this.id = System.Guid.NewGuid().ToString();
            // Each assignment reads DateTime.Now separately, so the four dates can differ from
            // each other by a few ticks.
            this.targetCompletionDate = System.DateTime.Now;
            this.actualStartDate = System.DateTime.Now;
            this.actualCompletionDate = System.DateTime.Now;
            this.plannedStartDate = System.DateTime.Now;
            this.status = "New";
        }
        
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                // While the field is still null, any value is stored and announced, even null.
                // Once the field is set, string Equals decides, and it compares ordinally and
                // case-sensitively. A null value compares unequal, so assigning null clears the
                // field and raises the event. Example: "a" then "a" raises nothing, "a" then "A"
                // raises once.
                if (( this.idField != null ))
                {
                    if ((this.idField.Equals(value) != true))
                    {
                        this.idField = value;
                        this.OnPropertyChanged("id");
                    }
                }
                else
                {
                    this.idField = value;
                    this.OnPropertyChanged("id");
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
                // Follows the same null-then-Equals rule as id, as do the other string properties
                // below.
                if ((this.parentIDField != null))
                {
                    if ((this.parentIDField.Equals(value) != true))
                    {
                        this.parentIDField = value;
                        this.OnPropertyChanged("parentID");
                    }
                }
                else
                {
                    this.parentIDField = value;
                    this.OnPropertyChanged("parentID");
                }
            }
        }
        
        public string actionItemLabel
        {
            get
            {
                return this.actionItemLabelField;
            }
            set
            {
                if ((this.actionItemLabelField != null))
                {
                    if ((this.actionItemLabelField.Equals(value) != true))
                    {
                        this.actionItemLabelField = value;
                        this.OnPropertyChanged("actionItemLabel");
                    }
                }
                else
                {
                    this.actionItemLabelField = value;
                    this.OnPropertyChanged("actionItemLabel");
                }
            }
        }
        
        public string whoResponsible
        {
            get
            {
                return this.whoResponsibleField;
            }
            set
            {
                if ((this.whoResponsibleField != null))
                {
                    if ((this.whoResponsibleField.Equals(value) != true))
                    {
                        this.whoResponsibleField = value;
                        this.OnPropertyChanged("whoResponsible");
                    }
                }
                else
                {
                    this.whoResponsibleField = value;
                    this.OnPropertyChanged("whoResponsible");
                }
            }
        }

        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                if ((this.statusField != null))
                {
                    if ((this.statusField.Equals(value) != true))
                    {
                        this.statusField = value;
                        this.OnPropertyChanged("status");
                    }
                }
                else
                {
                    this.statusField = value;
                    this.OnPropertyChanged("status");
                }
            }
        }
        
        public System.DateTime plannedStartDate
        {
            get
            {
                return this.plannedStartDateField;
            }
            set
            {
                // DateTime.Equals compares tick counts, so a value differing by even one tick
                // counts as a change and raises the event. An identical value leaves the field
                // alone and raises nothing.
                if ((this.plannedStartDateField.Equals(value) != true))
                {
                    this.plannedStartDateField = value;
                    this.OnPropertyChanged("plannedStartDate");
                }
            }
        }
        
        public System.DateTime actualStartDate
        {
            get
            {
                return this.actualStartDateField;
            }
            set
            {
                if ((this.actualStartDateField.Equals(value) != true))
                {
                    this.actualStartDateField = value;
                    this.OnPropertyChanged("actualStartDate");
                }
            }
        }
        
        public System.DateTime targetCompletionDate
        {
            get
            {
                return this.targetCompletionDateField;
            }
            set
            {
                if ((this.targetCompletionDateField.Equals(value) != true))
                {
                    this.targetCompletionDateField = value;
                    this.OnPropertyChanged("targetCompletionDate");
                }
            }
        }
        
        public System.DateTime actualCompletionDate
        {
            get
            {
                return this.actualCompletionDateField;
            }
            set
            {
                if ((this.actualCompletionDateField.Equals(value) != true))
                {
                    this.actualCompletionDateField = value;
                    this.OnPropertyChanged("actualCompletionDate");
                }
            }
        }
        
        public string comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                if ((this.commentsField != null))
                {
                    if ((this.commentsField.Equals(value) != true))
                    {
                        this.commentsField = value;
                        this.OnPropertyChanged("comments");
                    }
                }
                else
                {
                    this.commentsField = value;
                    this.OnPropertyChanged("comments");
                }
            }
        }
        
        public string comments1
        {
            get
            {
                return this.comments1Field;
            }
            set
            {
                if ((this.comments1Field != null))
                {
                    if ((this.comments1Field.Equals(value) != true))
                    {
                        this.comments1Field = value;
                        this.OnPropertyChanged("comments1");
                    }
                }
                else
                {
                    this.comments1Field = value;
                    this.OnPropertyChanged("comments1");
                }
            }
        }
        
        public string comments2
        {
            get
            {
                return this.comments2Field;
            }
            set
            {
                if ((this.comments2Field != null))
                {
                    if ((this.comments2Field.Equals(value) != true))
                    {
                        this.comments2Field = value;
                        this.OnPropertyChanged("comments2");
                    }
                }
                else
                {
                    this.comments2Field = value;
                    this.OnPropertyChanged("comments2");
                }
            }
        }
        
        public string comments3
        {
            get
            {
                return this.comments3Field;
            }
            set
            {
                if ((this.comments3Field != null))
                {
                    if ((this.comments3Field.Equals(value) != true))
                    {
                        this.comments3Field = value;
                        this.OnPropertyChanged("comments3");
                    }
                }
                else
                {
                    this.comments3Field = value;
                    this.OnPropertyChanged("comments3");
                }
            }
        }

        public string priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                if ((this.priorityField != null))
                {
                    if ((this.priorityField.Equals(value) != true))
                    {
                        this.priorityField = value;
                        this.OnPropertyChanged("priority");
                    }
                }
                else
                {
                    this.priorityField = value;
                    this.OnPropertyChanged("priority");
                }
            }
        }

        /// <summary>
        /// storage for the memoized serializer
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// memoized accessor to the serializer
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                // The serializer is created on the first Serialize or Deserialize call and kept in
                // the static field. After that, every instance and every later call reuses that
                // same object.
                if (ActionStepsXML.serializer == null)
                {
                    ActionStepsXML.serializer = new XmlSerializer(typeof(ActionStepsXML));
                }

                return ActionStepsXML.serializer;
            }

        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can intercept notifications. Each setter passes its own property
        /// name as the string, which is what binding code matches against.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check. A handler removed between
            // the check and the call therefore cannot turn the invocation into a call on null.
            // With no subscribers, nothing happens.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// serialize the current object to an xml string
        /// </summary>
        /// <returns>a string with the serialized current object</returns>
        public virtual string Serialize()
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                // Writing leaves the stream positioned after the last byte. Seeking back to the
                // start is what lets ReadToEnd return the document instead of an empty string.
                ActionStepsXML.Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, SeekOrigin.Begin);

                // StreamReader chooses the encoding from any byte-order mark the serializer wrote,
                // and otherwise reads UTF-8.
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // Disposing the reader also disposes the memory stream it wraps, so the second
                // Dispose on the stream does nothing further.
                if (streamReader != null)
                    streamReader.Dispose();

                if (memoryStream != null)
                    memoryStream.Dispose();
            }
        }

        /// <summary>
        /// Attempts to deserialize an xml string
        /// </summary>
        /// <param name="xml">the xml string to deserialize</param>
        /// <param name="obj">the object to be deserialized</param>
        /// <param name="exception">an outputted exception, null if successful</param>
        /// <returns>true if successful, false if there was an exception</returns>
        public static bool Deserialize(string xml, out ActionStepsXML obj, out System.Exception exception)
        {
            // Both outs are assigned before the try, so they are defined even when the inner call
            // throws. On failure obj stays null and exception holds the cause.
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Behaves like the three-argument overload, but the caught exception is discarded. Only
        /// the bool and obj reach the caller.
        /// </summary>
        public static bool Deserialize(string xml, out ActionStepsXML obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static ActionStepsXML Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                // A null xml makes the StringReader constructor throw ArgumentNullException.
                // Malformed XML, or XML for another root element, makes XmlSerializer.Deserialize
                // throw InvalidOperationException. Either error propagates to the caller or is
                // caught by the bool overloads.
                stringReader = new StringReader(xml);
                // The cast holds because the shared serializer was constructed for ActionStepsXML
                // alone.
                return ((ActionStepsXML)(ActionStepsXML.Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                    stringReader.Dispose();
            }
        }

        /// <summary>
        /// Saves the current object to a file
        /// </summary>
        /// <param name="fileName">the file to save to</param>
        /// <param name="exception">an outputted exception, null if successful</param>
        /// <returns>true if successful, false if there was an exception</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            // Mirrors the Deserialize wrapper: exception stays null on success and receives
            // whatever the throwing overload raised on failure.
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                // The object is serialized before the file is opened. A serialization failure
                // therefore leaves any existing file untouched.
                string xml = Serialize();

                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);

                // CreateText creates the file, or overwrites an existing one, and writes UTF-8
                // text. It throws if the directory does not exist.
                streamWriter = xmlFile.CreateText();

                // WriteLine adds a line terminator after the XML. Parsing tolerates this because
                // whitespace after the root element is allowed, so LoadFromFile still reads the
                // file back.
                streamWriter.WriteLine(xml);
                // Close flushes the text and releases the file. The Dispose in finally only does
                // work when CreateText succeeded but WriteLine threw.
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Dispose();
            }
        }

        /// <summary>
        /// load an object from a file
        /// </summary>
        /// <param name="fileName">the file to load from</param>
        /// <param name="obj">the object loaded from the file</param>
        /// <param name="exception">an exception if there was a failure to laod the object, null if was successfully loaded</param>
        /// <returns>true if successful, and exception if the object was not loaded</returns>
        public static bool LoadFromFile(string fileName, out ActionStepsXML obj, out System.Exception exception)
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

        public static bool LoadFromFile(string fileName, out ActionStepsXML obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static ActionStepsXML LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                // FileMode.Open requires an existing file, so a missing path throws
                // FileNotFoundException rather than creating an empty file.
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xml = sr.ReadToEnd();
                // Both are closed before parsing, so the file handle is released even if
                // Deserialize then throws. The Dispose calls in finally matter only when opening
                // or reading fails part way.
                sr.Close();
                file.Close();

                return Deserialize(xml);
            }
            finally
            {
                if (file != null)
                    file.Dispose();

                if (sr != null)
                    sr.Dispose();
            }
        }

        /// <summary>
        /// Make a shallow copy of the current object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public virtual ActionStepsXML Clone()
        {
            // MemberwiseClone copies every field, including the PropertyChanged delegate and the
            // id. Handlers subscribed to the original are therefore also invoked when the clone
            // changes, with the clone as sender. The data fields are strings and DateTimes, so
            // setting a property on the clone never alters the original.
            return ((ActionStepsXML)(this.MemberwiseClone()));
        }
    }
}
