/*
 * Holds application settings and stores them as XML: a list of named on/off options, a list of
 * name/value config items, a recent-files list and a version string. IntializeValues fills a fresh
 * instance with the full default set. ValidateRequiredItemsExist adds any default entries missing
 * from a loaded instance and leaves existing ones as they are. Property setters raise
 * PropertyChanged when the assigned value differs. To save, Serialize turns the object into a
 * string through a shared XmlSerializer and SaveToFile writes that string. To load, LoadFromFile
 * reads the whole file and passes it to Deserialize. The bool overloads turn exceptions into a
 * false return.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;


namespace PlanBuilderDAL
{
    public class ConfigXML: INotifyPropertyChanged {
        /// <summary>
        /// These strings are the keys stored in the saved XML and matched by name. If a value
        /// changes, entries saved under the old name no longer match, and
        /// ValidateRequiredItemsExist would add a fresh default entry under the new name.
        /// </summary>
        public static string QUICK_START_DIALOG = "QuickStartDialog";
        public static string INTRODUCTION_HINT_DIALOG = "IntroductionHintDialog";
        public static string COMPANY_HINT_DIALOG = "CompanyHintDialog";
        public static string PRELIMINARYSTEP_HINT_DIALOG = "PreliminaryStepHintDialog";
        public static string FOODALLERGEN_HINT_DIALOG = "FoodAllergenHintDialog";
        public static string HAZARDANALYSIS_HINT_DIALOG = "hazardAnalysisHintDialog";
        public static string GMP_HINT_DIALOG = "GMPHintDialog";
        public static string PROCESSPREVENTIVE_HINT_DIALOG = "PROCESSPREVENTIVEHintDialog";
        public static string SANITATIONPREVENTIVE_HINT_DIALOG = "SANITATIONPREVENTIVEHintDialog";
        public static string RECALLPLAN_HINT_DIALOG = "RECALLPLANHintDialog";
        public static string RECORDKEEPING_HINT_DIALOG = "RECORDKEEPINGHintDialog";
        public static string REANALYSIS_HINT_DIALOG = "REANALYSISHintDialog";
        public static string BASICPLAN_HINT_DIALOG = "BasicPlanHintDialog";
        public static string VULNERABILITY_HINT_DIALOG = "VulnerablityHintDialog";
        public static string MITIGATION_HINT_DIALOG = "MitigationHintDialog";
        public static string RESPONSEPAN_HINT_DIALOG = "ResponsePlanHintDialog";
        public static string ACTIONPLAN_HINT_DIALOG = "ActionPlanHintDialog";
        public static string DOCUMENTS_HINT_DIALOG = "DocumentsHintDialog";
        public static string SELFASSESSMENT_HINT_DIALOG = "SelfAssessmentHintDialog";

        public static string ALLOW_INTERNET_ACCESS = "AllowInternetAccess";
        public static string EDIT_GENERAL_PREVENTATIVE_MEASURES = "EditGeneralPreventativeMeasures";
        public static string PRINT_REPORT_HEADER = "PrintReportHeader";
        public static string PRINT_CHECKLISTS = "PrintCheckLists";
        public static string PRINT_PS = "PrintPS";
        public static string PRINT_GMP = "PrintGMP";

        public static string INDEX_FORMAT = "IndexFormat";
        public static string MITIGATION_DB_URL = "MitigationDBURL";
        public static string REPORT_HEADER = "ReportHeader";

        public static string INCLUDE_ALL_COMMENTS_IN_PLAN = "IncludeAllCommentsInPlan";
        public static string INCLUDE_IMPORTANT_CONTACTS_IN_PLAN = "IncludeImportantContactsInPlan";


        #region Data

        /// <summary>
        /// These back the public properties, which are what XmlSerializer reads and writes.
        /// </summary>
        private List<string> recentFilesField;
        private List<ConfigItemXML> configItemsField;
        private List<OptionItemXML> optionItemsField;
        private string versionField;
        #endregion

        /// <summary>
        /// Replaces both lists with new ones, so any existing options and config items are
        /// discarded, while recentFiles is kept. Because the list references change,
        /// PropertyChanged fires for each list and for version. Hint dialogs start enabled, and
        /// most other flags start disabled.
        /// </summary>
        public void IntializeValues() {
            version = "1.0";

            optionItems = new List<OptionItemXML>();
            configItems = new List<ConfigItemXML>();

            optionItems.Add(new OptionItemXML() { optionName = QUICK_START_DIALOG, enabled = true});
            optionItems.Add(new OptionItemXML() { optionName = INTRODUCTION_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = COMPANY_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = PRELIMINARYSTEP_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = FOODALLERGEN_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = HAZARDANALYSIS_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = GMP_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = PROCESSPREVENTIVE_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = SANITATIONPREVENTIVE_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = RECALLPLAN_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = RECORDKEEPING_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = REANALYSIS_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = BASICPLAN_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = VULNERABILITY_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = MITIGATION_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = RESPONSEPAN_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = ACTIONPLAN_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = DOCUMENTS_HINT_DIALOG, enabled = true });
            optionItems.Add(new OptionItemXML() { optionName = SELFASSESSMENT_HINT_DIALOG, enabled = true });

            // These two options control plan content and default to off.
            optionItems.Add(new OptionItemXML() { optionName = INCLUDE_ALL_COMMENTS_IN_PLAN, enabled = false});
            optionItems.Add(new OptionItemXML() { optionName = INCLUDE_IMPORTANT_CONTACTS_IN_PLAN, enabled = false });

            optionItems.Add(new OptionItemXML() { optionName = ALLOW_INTERNET_ACCESS, enabled = false });
            optionItems.Add(new OptionItemXML() { optionName = EDIT_GENERAL_PREVENTATIVE_MEASURES, enabled = false });
            // This is the only non-hint option that defaults to enabled.
            optionItems.Add(new OptionItemXML() { optionName = PRINT_REPORT_HEADER, enabled = true});
            optionItems.Add(new OptionItemXML() { optionName = PRINT_CHECKLISTS, enabled = false });

            // These literal names must equal INDEX_FORMAT, MITIGATION_DB_URL and REPORT_HEADER,
            // because ValidateRequiredItemsExist matches by those constants.
            configItems.Add(new ConfigItemXML() { itemName = "IndexFormat", itemValue = "1a" });
            configItems.Add(new ConfigItemXML() { itemName = "MitigationDBURL", itemValue = "http://www.accessdata.fda.gov/scripts/fooddefensemitigationstrategies/search.cfm?search=" });
            configItems.Add(new ConfigItemXML() { itemName = "ReportHeader", itemValue = "For Internal Use Only"});
        }

        /// <summary>
        /// Only adds entries. It never changes an existing enabled flag or value, and it never
        /// removes duplicates. Missing entries are appended at the end, so list order can differ
        /// from a freshly initialized config. The defaults here must match IntializeValues. A new
        /// option has to be added in both places to show up in new configs and in older loaded
        /// ones. Both lists must be non-null when this is called.
        /// </summary>
        public void ValidateRequiredItemsExist()
        {
            if(!optionItems.Exists(o => o.optionName == QUICK_START_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = QUICK_START_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == INTRODUCTION_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = INTRODUCTION_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == COMPANY_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = COMPANY_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == PRELIMINARYSTEP_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = PRELIMINARYSTEP_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == FOODALLERGEN_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = FOODALLERGEN_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == HAZARDANALYSIS_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = HAZARDANALYSIS_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == GMP_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = GMP_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == SANITATIONPREVENTIVE_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = SANITATIONPREVENTIVE_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == RECALLPLAN_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = RECALLPLAN_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == RECORDKEEPING_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = RECORDKEEPING_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == REANALYSIS_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = REANALYSIS_HINT_DIALOG, enabled = true });

            // This is checked after REANALYSIS, unlike in IntializeValues. The difference only
            // changes where a missing entry is appended.
            if (!optionItems.Exists(o => o.optionName == PROCESSPREVENTIVE_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = PROCESSPREVENTIVE_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == BASICPLAN_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = BASICPLAN_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == VULNERABILITY_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = VULNERABILITY_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == MITIGATION_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = MITIGATION_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == RESPONSEPAN_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = RESPONSEPAN_HINT_DIALOG, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == ACTIONPLAN_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = ACTIONPLAN_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == DOCUMENTS_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = DOCUMENTS_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == SELFASSESSMENT_HINT_DIALOG))
                optionItems.Add(new OptionItemXML() { optionName = SELFASSESSMENT_HINT_DIALOG, enabled = true });

            if (!optionItems.Exists(o => o.optionName == INCLUDE_ALL_COMMENTS_IN_PLAN))
                optionItems.Add(new OptionItemXML() { optionName = INCLUDE_ALL_COMMENTS_IN_PLAN, enabled = false });

            if (!optionItems.Exists(o => o.optionName == INCLUDE_IMPORTANT_CONTACTS_IN_PLAN))
                optionItems.Add(new OptionItemXML() { optionName = INCLUDE_IMPORTANT_CONTACTS_IN_PLAN, enabled = false });

            if (!optionItems.Exists(o => o.optionName == ALLOW_INTERNET_ACCESS))
                optionItems.Add(new OptionItemXML() { optionName = ALLOW_INTERNET_ACCESS, enabled = false });
            
            if (!optionItems.Exists(o => o.optionName == EDIT_GENERAL_PREVENTATIVE_MEASURES))
                optionItems.Add(new OptionItemXML() { optionName = EDIT_GENERAL_PREVENTATIVE_MEASURES, enabled = false });
            
            if (!optionItems.Exists(o => o.optionName == PRINT_REPORT_HEADER))
                optionItems.Add(new OptionItemXML() { optionName = PRINT_REPORT_HEADER, enabled = true });
            
            if (!optionItems.Exists(o => o.optionName == PRINT_CHECKLISTS))
                optionItems.Add(new OptionItemXML() { optionName = PRINT_CHECKLISTS, enabled = false });

            // Config items are matched by name only, so an existing item with an empty value is
            // kept as it is.
            if (!configItems.Exists(o => o.itemName == INDEX_FORMAT))
                configItems.Add(new ConfigItemXML() { itemName = INDEX_FORMAT, itemValue = "1a" });

            if (!configItems.Exists(o => o.itemName == MITIGATION_DB_URL))
                configItems.Add(new ConfigItemXML() { itemName = MITIGATION_DB_URL, itemValue = "http://www.accessdata.fda.gov/scripts/fooddefensemitigationstrategies/search.cfm?search=" });

            if (!configItems.Exists(o => o.itemName == REPORT_HEADER))
                configItems.Add(new ConfigItemXML() { itemName = REPORT_HEADER, itemValue = "For Internal Use Only" });
        }

        #region Construction

        /// <summary>
        /// The lists start empty but non-null, and version stays null until set. No defaults are
        /// filled in here. Call IntializeValues for a new configuration. XmlSerializer also needs
        /// this public parameterless constructor.
        /// </summary>
        public ConfigXML() {
            optionItemsField = new List<OptionItemXML>();
            configItemsField = new List<ConfigItemXML>();
            recentFilesField = new List<string>();
        }

        /// <summary>
        /// List.Equals compares references. Assigning the same instance raises nothing, while a
        /// different list with the same contents raises PropertyChanged. Adding to or removing from
        /// the list in place never raises it. When the field is null, any assignment raises,
        /// including null.
        /// </summary>
        public List<string> recentFiles {
            get {
                return this.recentFilesField;
            }
            set {
                if ((this.recentFilesField != null)) {
                    if ((this.recentFilesField.Equals(value) != true)) {
                        this.recentFilesField = value;
                        this.OnPropertyChanged("recentFiles");
                    }
                }
                else {
                    this.recentFilesField = value;
                    this.OnPropertyChanged("recentFiles");
                }
            }
        }
        
        public List<ConfigItemXML> configItems {
            get {
                return this.configItemsField;
            }
            set {
                if ((this.configItemsField != null)) {
                    if ((this.configItemsField.Equals(value) != true)) {
                        this.configItemsField = value;
                        this.OnPropertyChanged("configItems");
                    }
                }
                else {
                    this.configItemsField = value;
                    this.OnPropertyChanged("configItems");
                }
            }
        }
        
        public List<OptionItemXML> optionItems {
            get {
                return this.optionItemsField;
            }
            set {
                if ((this.optionItemsField != null)) {
                    if ((this.optionItemsField.Equals(value) != true)) {
                        this.optionItemsField = value;
                        this.OnPropertyChanged("optionItems");
                    }
                }
                else {
                    this.optionItemsField = value;
                    this.OnPropertyChanged("optionItems");
                }
            }
        }
        
        /// <summary>
        /// Strings compare by value, so assigning "1.0" over "1.0" raises no event.
        /// </summary>
        public string version {
            get {
                return this.versionField;
            }
            set {
                if ((this.versionField != null)) {
                    if ((this.versionField.Equals(value) != true)) {
                        this.versionField = value;
                        this.OnPropertyChanged("version");
                    }
                }
                else {
                    this.versionField = value;
                    this.OnPropertyChanged("version");
                }
            }
        }
        #endregion

        #region Serialization
        [XmlIgnore()]
        static XmlSerializer serializer;

        /// <summary>
        /// Building an XmlSerializer for this type is done on first access, and the result is
        /// reused for later serialize and deserialize calls.
        /// </summary>
        [XmlIgnore()]
        private static XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new XmlSerializer(typeof(ConfigXML));
                }
                return serializer;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local means a subscriber removed between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if ((handler != null)) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Serializes current ConfigXML object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            // Writes the XML into memory, rewinds, and reads it back as text.
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try {
                memoryStream = new MemoryStream();
                Serializer.Serialize(memoryStream, this);
                // Without rewinding, the stream position stays at the end and ReadToEnd would
                // return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    // Disposing the reader also disposes the memory stream, so the second Dispose
                    // below has no further effect.
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Deserializes workflow markup into an ConfigXML object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ConfigXML object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out ConfigXML obj, out System.Exception exception) {
            // The out values are set before the try block, so on failure obj is null, exception
            // holds the cause and no exception escapes.
            exception = null;
            obj = null;
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        /// <summary>
        /// Same as the overload above, but the failure cause is discarded and only the true/false
        /// result is left.
        /// </summary>
        public static bool Deserialize(string xml, out ConfigXML obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        
        /// <summary>
        /// A null string makes StringReader throw ArgumentNullException, and malformed XML makes
        /// the serializer throw InvalidOperationException. The result holds only what the XML
        /// contains. Call ValidateRequiredItemsExist to add any missing default entries.
        /// </summary>
        public static ConfigXML Deserialize(string xml) {
            StringReader stringReader = null;
            try {
                stringReader = new StringReader(xml);
                return ((ConfigXML)(Serializer.Deserialize(XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Serializes current ConfigXML object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            // Returns false with the caught exception instead of throwing.
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter streamWriter = null;
            try {
                // Serializing before opening the file means a serialization failure leaves any
                // existing file untouched.
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                // CreateText creates the file or overwrites it, dropping its previous content.
                streamWriter = xmlFile.CreateText();
                // WriteLine adds a newline after the XML text.
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an ConfigXML object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output ConfigXML object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out ConfigXML obj, out System.Exception exception) {
            // Returns false with the caught exception, for example a missing file or bad XML,
            // instead of throwing.
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out ConfigXML obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ConfigXML LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                // FileMode.Open requires the file to exist and throws FileNotFoundException
                // otherwise. The file is opened read-only.
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                // The text is fully read and the streams closed before parsing, so the file handle
                // is released even if Deserialize throws.
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// MemberwiseClone is shallow. The clone shares the same lists, so changes to entries
        /// through either copy show up in both. Subscribers to the original's PropertyChanged are
        /// copied as well.
        /// </summary>
        public virtual ConfigXML Clone() {
            return ((ConfigXML)(this.MemberwiseClone()));
        }
    }
}
