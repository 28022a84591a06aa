/*
 * Holds a response plan's contact lists and round-trips them through XML text or files. Five
 * contact lists sit behind properties whose setters raise PropertyChanged, so bound views learn
 * when a whole list is swapped. One lazily built XmlSerializer, shared by every instance, does all
 * conversion: Serialize and Deserialize work on strings, and the file methods wrap them. Each
 * operation comes as a throwing form plus try-style overloads that return false and hand back the
 * caught exception. ValidateDefaultEmergencyContacts is a separate step that deserialization does
 * not run, so callers invoke it when the standard emergency entries must be present.
 */
namespace PlanBuilderDAL
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Container for response plan xml data
    /// </summary>
    public class ResponsePlanXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing list for emergencyContacts; the constructor sets it to an empty list, but the
        /// setter can later replace it with null.
        /// </summary>
        private List<ContactXML> emergencyContactsField;

        /// <summary>
        /// Backing list for supplierContacts; starts empty and is replaced only through the
        /// property setter.
        /// </summary>
        private List<ContactXML> supplierContactsField;

        /// <summary>
        /// Backing list for customerContacts; starts empty and is replaced only through the
        /// property setter.
        /// </summary>
        private List<ContactXML> customerContactsField;

        /// <summary>
        /// Backing list for contractorContacts; starts empty and is replaced only through the
        /// property setter.
        /// </summary>
        private List<ContactXML> contractorContactsField;

        /// <summary>
        /// Backing list for otherContacts; starts empty and is replaced only through the property
        /// setter.
        /// </summary>
        private List<ContactXML> otherContactsField;

        /// <summary>
        /// Some data needs to be set to defaults if it doesn't exist
        /// </summary>
        public void ValidateDefaultEmergencyContacts()
        {
            // Ensure default xml entries exist
            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.LocalPublicHealthDepartmentText)
                == null)
            {
                // Matching uses exact, case-sensitive string equality on contactName, so an entry
                // spelled with different case is not found and a second one is added. The
                // emergency list must not be null here, or FirstOrDefault throws
                // ArgumentNullException. Existing entries are never modified, so a phone number
                // the user entered is kept.
                this.emergencyContacts.Add(
                    new ContactXML
                    {
                        contactName = Properties.Resources.LocalPublicHealthDepartmentText,
                        contactPhone = string.Empty,
                    });
            }

            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.StateLawEnforcementAgencyText) 
                == null)
            {
                // Each check is independent, so missing entries are appended in this fixed order.
                // For example, a list holding only the FDA district office ends with that entry
                // followed by the other five in this sequence.
                this.emergencyContacts.Add(
                    new ContactXML
                        {
                            contactName = Properties.Resources.StateLawEnforcementAgencyText, 
                            contactPhone = string.Empty
                        });
            }

            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.StateDepartmentOfHealthText) 
                == null)
            {
                this.emergencyContacts.Add(
                    new ContactXML
                        {
                            contactName = Properties.Resources.StateDepartmentOfHealthText, 
                            contactPhone = string.Empty
                        });
            }

            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.FDANonEmergencyPhoneText) 
                == null)
            {
                // Unlike the three agencies above, which get an empty phone, the FDA entries take
                // their phone number from resources as well as their name.
                this.emergencyContacts.Add(
                    new ContactXML
                        {
                            contactName = Properties.Resources.FDANonEmergencyPhoneText, 
                            contactPhone = Properties.Resources.FDANonEmergencyPhone
                        });
            }

            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.FDA24HourEmergencyPhoneText) 
                == null)
            {
                this.emergencyContacts.Add(
                    new ContactXML
                        {
                            contactName = Properties.Resources.FDA24HourEmergencyPhoneText, 
                            contactPhone = Properties.Resources.FDA24HourEmergencyPhone
                        });
            }

            if (
                this.emergencyContacts.FirstOrDefault(i => 
                    i.contactName == Properties.Resources.FDADistrictOfficeText) 
                == null)
            {
                this.emergencyContacts.Add(
                    new ContactXML
                        {
                            contactName = Properties.Resources.FDADistrictOfficeText, 
                            contactPhone = Properties.Resources.FDADistrictOffice
                        });
            }            
        }

        /// <summary>
        /// Runs init on all contact lists
        /// </summary>
        public ResponsePlanXML()
        {
            // Every list starts empty rather than null, so the default-contact check and the
            // getters work on a new instance. These are also the lists that remain when the XML
            // omits an element.
            this.otherContactsField = new List<ContactXML>();
            this.contractorContactsField = new List<ContactXML>();
            this.customerContactsField = new List<ContactXML>();
            this.supplierContactsField = new List<ContactXML>();
            this.emergencyContactsField = new List<ContactXML>();
        }

        /// <summary>
        /// Emergency Event Plan contacts
        /// </summary>
        public List<ContactXML> emergencyContacts
        {
            get
            {
                return this.emergencyContactsField;
            }

            set
            {
                // When the field is null, the value is stored and the event is raised
                // unconditionally, even if the new value is null too.
                if ((this.emergencyContactsField != null))
                {
                    // List.Equals is reference equality, so assigning the same list instance
                    // raises nothing. A different list with identical items still counts as a
                    // change.
                    if ((this.emergencyContactsField.Equals(value) != true))
                    {
                        this.emergencyContactsField = value;
                        this.OnPropertyChanged("emergencyContacts");
                    }
                }
                else
                {
                    this.emergencyContactsField = value;
                    this.OnPropertyChanged("emergencyContacts");
                }
            }
        }

        /// <summary>
        /// Supplier contacts
        /// </summary>
        public List<ContactXML> supplierContacts
        {
            get
            {
                return this.supplierContactsField;
            }

            set
            {
                // Same change rule as emergencyContacts: raise PropertyChanged only when the
                // reference differs or the field was null.
                if ((this.supplierContactsField != null))
                {
                    if ((this.supplierContactsField.Equals(value) != true))
                    {
                        this.supplierContactsField = value;
                        this.OnPropertyChanged("supplierContacts");
                    }
                }
                else
                {
                    this.supplierContactsField = value;
                    this.OnPropertyChanged("supplierContacts");
                }
            }
        }

        /// <summary>
        /// Customer contacts
        /// </summary>
        public List<ContactXML> customerContacts
        {
            get
            {
                return this.customerContactsField;
            }

            set
            {
                // Same change rule as emergencyContacts: raise PropertyChanged only when the
                // reference differs or the field was null.
                if ((this.customerContactsField != null))
                {
                    if ((this.customerContactsField.Equals(value) != true))
                    {
                        this.customerContactsField = value;
                        this.OnPropertyChanged("customerContacts");
                    }
                }
                else
                {
                    this.customerContactsField = value;
                    this.OnPropertyChanged("customerContacts");
                }
            }
        }

        /// <summary>
        /// External contractors
        /// </summary>
        public List<ContactXML> contractorContacts
        {
            get
            {
                return this.contractorContactsField;
            }

            set
            {
                // Same change rule as emergencyContacts: raise PropertyChanged only when the
                // reference differs or the field was null.
                if ((this.contractorContactsField != null))
                {
                    if ((this.contractorContactsField.Equals(value) != true))
                    {
                        this.contractorContactsField = value;
                        this.OnPropertyChanged("contractorContacts");
                    }
                }
                else
                {
                    this.contractorContactsField = value;
                    this.OnPropertyChanged("contractorContacts");
                }
            }
        }

        /// <summary>
        /// Other contacts
        /// </summary>
        public List<ContactXML> otherContacts
        {
            get
            {
                return this.otherContactsField;
            }

            set
            {
                // Same change rule as emergencyContacts: raise PropertyChanged only when the
                // reference differs or the field was null.
                if ((this.otherContactsField != null))
                {
                    if ((this.otherContactsField.Equals(value) != true))
                    {
                        this.otherContactsField = value;
                        this.OnPropertyChanged("otherContacts");
                    }
                }
                else
                {
                    this.otherContactsField = value;
                    this.OnPropertyChanged("otherContacts");
                }
            }
        }

        // ========= Serialization Methods

        /// <summary>
        /// XML serializer that saves all of our settings
        /// </summary>
        private static XmlSerializer serializer = null;

        /// <summary>
        /// Cached and lazy-loading XmlSerializer
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                // The serializer is built on first use and then reused by every Serialize and
                // Deserialize call, because building one for a type is costly.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(ResponsePlanXML));
                }

                return serializer;
            }
        }

        #region Serialization members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot make the invocation hit null.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Serialization members

        #region Serialization Static methods

        /// <summary>
        /// Convert to string
        /// </summary>
        /// <returns>string</returns>
        public virtual string Serialize()
        {
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                Serializer.Serialize(memoryStream, this);
                // The serializer leaves the stream position at the end. Without rewinding,
                // ReadToEnd would return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);

                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                // Disposing the reader also disposes the memory stream, and the later Dispose on
                // the stream is harmless because disposing a MemoryStream twice does nothing.
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }

                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserialize given xml
        /// </summary>
        /// <param name="xml">xml string</param>
        /// <param name="obj">output object</param>
        /// <param name="exception">output exception</param>
        /// <returns>success</returns>
        public static bool Deserialize(string xml, out ResponsePlanXML obj, out System.Exception exception)
        {
            // Both outputs are cleared first, so on failure the caller sees obj as null alongside
            // the caught exception.
            exception = null;
            obj = null;
            try
            {
                obj = ResponsePlanXML.Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Try-style overload that drops the exception: it returns false with obj null when the xml
        /// is null, malformed or does not match the type.
        /// </summary>
        public static bool Deserialize(string xml, out ResponsePlanXML obj)
        {
            Exception exception = null;
            return ResponsePlanXML.Deserialize(xml, out obj, out exception);
        }

        /// <summary>
        /// Throwing form that the other overloads wrap. A null xml throws ArgumentNullException
        /// from StringReader, and invalid markup throws InvalidOperationException from the
        /// serializer.
        /// </summary>
        public static ResponsePlanXML Deserialize(string xml)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // The result is not passed through ValidateDefaultEmergencyContacts, so the
                // emergency list holds only what the XML contained.
                return ((ResponsePlanXML)(Serializer.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Serializes current ResponsePlanXML object into an XML document
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            // Any failure from serializing, path handling or writing is caught and reported
            // through exception rather than thrown.
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Throwing form: it serializes first, so no file is created when serialization fails.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                // CreateText creates the file or truncates an existing one and writes UTF-8.
                streamWriter = xmlFile.CreateText();
                // WriteLine adds a trailing line break after the XML text.
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    // Dispose after Close does nothing more; this only matters when an exception
                    // skipped the Close above.
                    streamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an ResponsePlanXML object
        /// </summary>
        /// <param name="fileName">string filename</param>
        /// <param name="obj">Output ResponsePlanXML object</param>
        /// <param name="exception">output Exception</param>
        /// <returns>true if can deserialize; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out ResponsePlanXML obj, out System.Exception exception)
        {
            // Mirrors the Deserialize try-overload: obj stays null and exception is set on any
            // failure, including a missing file.
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Try-style overload that discards the exception and reports only success or failure.
        /// </summary>
        public static bool LoadFromFile(string fileName, out ResponsePlanXML obj)
        {
            Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Throwing form. FileMode.Open throws FileNotFoundException when the path does not exist.
        /// </summary>
        public static ResponsePlanXML LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                // The file is read whole and closed before parsing, so the handle is released even
                // if the XML later fails to deserialize.
                sr.Close();
                file.Close();

                return ResponsePlanXML.Deserialize(xmlString);
            }
            finally
            {
                // This Dispose runs only as cleanup after a failure during reading; the closes
                // above already handled the normal path.
                if (file != null)
                {
                    file.Dispose();
                }

                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a new ResponsePlanXML object that is a shallow copy of the original instance
        /// </summary>
        /// <returns>ResponsePlanXML</returns>
        public virtual ResponsePlanXML Clone()
        {
            // MemberwiseClone copies references. The clone shares the same five List instances, so
            // adding a contact through either object shows in both. It also copies the
            // PropertyChanged delegate, so the original's subscribers receive the clone's
            // notifications.
            return (ResponsePlanXML)this.MemberwiseClone();
        }

        #endregion Serialization Static methods
    }
}
