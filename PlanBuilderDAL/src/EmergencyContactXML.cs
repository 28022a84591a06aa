namespace PlanBuilderDAL
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.renvafen.example/PlanBuilder/EmergencyContact")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.renvafen.example/PlanBuilder/EmergencyContact", IsNullable=false)]
    public partial class EmergencyContactXML : global::System.ComponentModel.INotifyPropertyChanged {
        
        private string contactNameField;
        
        private string contactTitleField;
        
        private string contactPhoneField;
        
        /// <remarks/>
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                if ((this.contactNameField != null)) {
                    if ((this.contactNameField.Equals(value) != true)) {
                        this.contactNameField = value;
                        this.OnPropertyChanged("contactName");
                    }
                }
                else {
                    this.contactNameField = value;
                    this.OnPropertyChanged("contactName");
                }
            }
        }
        
        /// <remarks/>
        public string contactTitle {
            get {
                return this.contactTitleField;
            }
            set {
                if ((this.contactTitleField != null)) {
                    if ((this.contactTitleField.Equals(value) != true)) {
                        this.contactTitleField = value;
                        this.OnPropertyChanged("contactTitle");
                    }
                }
                else {
                    this.contactTitleField = value;
                    this.OnPropertyChanged("contactTitle");
                }
            }
        }
        
        /// <remarks/>
        public string contactPhone {
            get {
                return this.contactPhoneField;
            }
            set {
                if ((this.contactPhoneField != null)) {
                    if ((this.contactPhoneField.Equals(value) != true)) {
                        this.contactPhoneField = value;
                        this.OnPropertyChanged("contactPhone");
                    }
                }
                else {
                    this.contactPhoneField = value;
                    this.OnPropertyChanged("contactPhone");
                }
            }
        }
        
        #region Serialization

        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private static System.Xml.Serialization.XmlSerializer serializer;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(EmergencyContactXML));
                }
                return serializer;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual void OnPropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Serializes current EmergencyContactXML object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual string Serialize() {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                EmergencyContactXML.Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally {
                if ((streamReader != null)) {
                    streamReader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Deserializes XML markup into an EmergencyContactXML object
        /// </summary>
        /// <param name="xml">string to deserialize</param>
        /// <param name="obj">Output EmergencyContactXML object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this EmergencyContactXML object can be deserialized</returns>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static bool Deserialize(string xml, out EmergencyContactXML obj, out System.Exception exception) {
            exception = null;
            obj = default(EmergencyContactXML);
            try {
                obj = EmergencyContactXML.Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static bool Deserialize(string xml, out EmergencyContactXML obj) {
            System.Exception exception = null;
            return EmergencyContactXML.Deserialize(xml, out obj, out exception);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static EmergencyContactXML Deserialize(string xml) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(xml);
                return ((EmergencyContactXML)(EmergencyContactXML.Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Saves the current EmergencyContactXML object into a file
        /// </summary>
        /// <param name="fileName">full path of output xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can save</returns>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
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
        /// Load the EmergencyContactXML object from file
        /// </summary>
        /// <param name="fileName">full path of input xml file</param>
        /// <param name="obj">Output EmergencyContactXML object</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can load the file</returns>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static bool LoadFromFile(string fileName, out EmergencyContactXML obj, out System.Exception exception) {
            exception = null;
            obj = default(EmergencyContactXML);
            try {
                obj = EmergencyContactXML.LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static bool LoadFromFile(string fileName, out EmergencyContactXML obj) {
            System.Exception exception = null;
            return EmergencyContactXML.LoadFromFile(fileName, out obj, out exception);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static EmergencyContactXML LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return EmergencyContactXML.Deserialize(xmlString);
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
        
        /// <summary>
        /// Creates a shallow copy of the current EmergencyContactXML object
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual EmergencyContactXML Clone() {
            return ((EmergencyContactXML)(this.MemberwiseClone()));
        }
        #endregion
    }
}
