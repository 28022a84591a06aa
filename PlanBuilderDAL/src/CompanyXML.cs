#pragma warning disable 1591

namespace PlanBuilderDAL {
    
    using System;
    using System.Linq;
    using PlanBuilderDAL.Properties;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class CompanyXML : System.ComponentModel.INotifyPropertyChanged {
        
        private string companyNameField;

        private string address1Field;

        private string address2Field;

        private string address3Field;

        private string address4Field;

        private string cityField;

        private string stateField;

        private string postalCodeField;

        private string countryField;

        private string primaryPhoneField;

        private string fdaRegistrationNumberField;

        private string facilityDescriptionField;

        private string employeeTypeDescriptionField;

        private string productDescriptionField;

        private System.Collections.Generic.List<ProductProcessXML> productListField;

        private System.Collections.Generic.List<DefenseTeamXML> defenseTeamField;

        private System.Collections.Generic.List<EmergencyContactXML> emergencyContactsField;

        private string phone1DescriptionField;

        private string phone1NumberField;

        private string phone2DescriptionField;

        private string phone2NumberField;

        private string phone3DescriptionField;

        private string phone3NumberField;

        private string phone4DescriptionField;

        private string phone4NumberField;

        private System.Collections.Generic.List<FacilityIdentifierNumberXML> facilityIdentifierNumbersField;
        
        private string versionField;

        public void ValidateDefaultFacilityIdentifierNumbers()
        {
			// Add the 'Local FDA District Office' string if is doesn't already exist in the list
            if ( facilityIdentifierNumbers.FirstOrDefault( i => i.description == Resources.LocalFDADistrictOfficeText ) == null )
            {
                facilityIdentifierNumbers.Add( new FacilityIdentifierNumberXML()
                {
                    description = Resources.LocalFDADistrictOfficeText,
                    number = ""
                }
                );
            }
        }
        
        public void ValidateDefaultPhoneNumberDescriptions()
        {
			// Fill in the phone number description fields if they're empty ( for phone 1-4 )
            if (string.IsNullOrEmpty(phone1Description))
            {
                phone1Description = Resources.Phone1Description;
            }

            if (string.IsNullOrEmpty(phone2Description))
            {
                phone2Description = Resources.Phone2Description;
            }

            if (string.IsNullOrEmpty(phone3Description))
            {
                phone3Description = Resources.Phone3Description;
            }

            if (string.IsNullOrEmpty(phone4Description))
            {
                phone4Description = Resources.Phone4Description;
            }
        }

        public CompanyXML()
        {
			// Initialize the Facility Identifier Number list in case no numbers exist during this load (and to prevent null reference issues)
            facilityIdentifierNumbersField = new System.Collections.Generic.List<FacilityIdentifierNumberXML>();
            emergencyContactsField = new System.Collections.Generic.List<EmergencyContactXML>();
            defenseTeamField = new System.Collections.Generic.List<DefenseTeamXML>();
            productListField = new System.Collections.Generic.List<ProductProcessXML>();
        }
        
        /// <remarks/>
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((this.companyNameField != null)) {
                    if ((this.companyNameField.Equals(value) != true)) {
                        this.companyNameField = value;
                        this.OnPropertyChanged("companyName");
                    }
                }
                else {
                    this.companyNameField = value;
                    this.OnPropertyChanged("companyName");
                }
            }
        }
        
        /// <remarks/>
        public string address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((this.address1Field != null)) {
                    if ((this.address1Field.Equals(value) != true)) {
                        this.address1Field = value;
                        this.OnPropertyChanged("address1");
                    }
                }
                else {
                    this.address1Field = value;
                    this.OnPropertyChanged("address1");
                }
            }
        }
        
        /// <remarks/>
        public string address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((this.address2Field != null)) {
                    if ((this.address2Field.Equals(value) != true)) {
                        this.address2Field = value;
                        this.OnPropertyChanged("address2");
                    }
                }
                else {
                    this.address2Field = value;
                    this.OnPropertyChanged("address2");
                }
            }
        }
        
        /// <remarks/>
        public string address3 {
            get {
                return this.address3Field;
            }
            set {
                if ((this.address3Field != null)) {
                    if ((this.address3Field.Equals(value) != true)) {
                        this.address3Field = value;
                        this.OnPropertyChanged("address3");
                    }
                }
                else {
                    this.address3Field = value;
                    this.OnPropertyChanged("address3");
                }
            }
        }
        
        /// <remarks/>
        public string address4 {
            get {
                return this.address4Field;
            }
            set {
                if ((this.address4Field != null)) {
                    if ((this.address4Field.Equals(value) != true)) {
                        this.address4Field = value;
                        this.OnPropertyChanged("address4");
                    }
                }
                else {
                    this.address4Field = value;
                    this.OnPropertyChanged("address4");
                }
            }
        }
        
        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                if ((this.cityField != null)) {
                    if ((this.cityField.Equals(value) != true)) {
                        this.cityField = value;
                        this.OnPropertyChanged("city");
                    }
                }
                else {
                    this.cityField = value;
                    this.OnPropertyChanged("city");
                }
            }
        }
        
        /// <remarks/>
        public string state {
            get {
                return this.stateField;
            }
            set {
                if ((this.stateField != null)) {
                    if ((this.stateField.Equals(value) != true)) {
                        this.stateField = value;
                        this.OnPropertyChanged("state");
                    }
                }
                else {
                    this.stateField = value;
                    this.OnPropertyChanged("state");
                }
            }
        }
        
        /// <remarks/>
        public string postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                if ((this.postalCodeField != null)) {
                    if ((this.postalCodeField.Equals(value) != true)) {
                        this.postalCodeField = value;
                        this.OnPropertyChanged("postalCode");
                    }
                }
                else {
                    this.postalCodeField = value;
                    this.OnPropertyChanged("postalCode");
                }
            }
        }
        
        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                if ((this.countryField != null)) {
                    if ((this.countryField.Equals(value) != true)) {
                        this.countryField = value;
                        this.OnPropertyChanged("country");
                    }
                }
                else {
                    this.countryField = value;
                    this.OnPropertyChanged("country");
                }
            }
        }
        
        /// <remarks/>
        public string primaryPhone {
            get {
                return this.primaryPhoneField;
            }
            set {
                if ((this.primaryPhoneField != null)) {
                    if ((this.primaryPhoneField.Equals(value) != true)) {
                        this.primaryPhoneField = value;
                        this.OnPropertyChanged("primaryPhone");
                    }
                }
                else {
                    this.primaryPhoneField = value;
                    this.OnPropertyChanged("primaryPhone");
                }
            }
        }
        
        /// <remarks/>
        public string fdaRegistrationNumber {
            get {
                return this.fdaRegistrationNumberField;
            }
            set {
                if ((this.fdaRegistrationNumberField != null)) {
                    if ((this.fdaRegistrationNumberField.Equals(value) != true)) {
                        this.fdaRegistrationNumberField = value;
                        this.OnPropertyChanged("fdaRegistrationNumber");
                    }
                }
                else {
                    this.fdaRegistrationNumberField = value;
                    this.OnPropertyChanged("fdaRegistrationNumber");
                }
            }
        }
        
        /// <remarks/>
        public string facilityDescription {
            get {
                return this.facilityDescriptionField;
            }
            set {
                if ((this.facilityDescriptionField != null)) {
                    if ((this.facilityDescriptionField.Equals(value) != true)) {
                        this.facilityDescriptionField = value;
                        this.OnPropertyChanged("facilityDescription");
                    }
                }
                else {
                    this.facilityDescriptionField = value;
                    this.OnPropertyChanged("facilityDescription");
                }
            }
        }
        
        /// <remarks/>
        public string employeeTypeDescription {
            get {
                return this.employeeTypeDescriptionField;
            }
            set {
                if ((this.employeeTypeDescriptionField != null)) {
                    if ((this.employeeTypeDescriptionField.Equals(value) != true)) {
                        this.employeeTypeDescriptionField = value;
                        this.OnPropertyChanged("employeeTypeDescription");
                    }
                }
                else {
                    this.employeeTypeDescriptionField = value;
                    this.OnPropertyChanged("employeeTypeDescription");
                }
            }
        }
        
        /// <remarks/>
        public string productDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                if ((this.productDescriptionField != null)) {
                    if ((this.productDescriptionField.Equals(value) != true)) {
                        this.productDescriptionField = value;
                        this.OnPropertyChanged("productDescription");
                    }
                }
                else {
                    this.productDescriptionField = value;
                    this.OnPropertyChanged("productDescription");
                }
            }
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<ProductProcessXML> productList {
            get {
                return this.productListField;
            }
            set {
                if ((this.productListField != null)) {
                    if ((this.productListField.Equals(value) != true)) {
                        this.productListField = value;
                        this.OnPropertyChanged("productList");
                    }
                }
                else {
                    this.productListField = value;
                    this.OnPropertyChanged("productList");
                }
            }
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<DefenseTeamXML> defenseTeam {
            get {
                return this.defenseTeamField;
            }
            set {
                if ((this.defenseTeamField != null)) {
                    if ((this.defenseTeamField.Equals(value) != true)) {
                        this.defenseTeamField = value;
                        this.OnPropertyChanged("defenseTeam");
                    }
                }
                else {
                    this.defenseTeamField = value;
                    this.OnPropertyChanged("defenseTeam");
                }
            }
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<EmergencyContactXML> emergencyContacts {
            get {
                return this.emergencyContactsField;
            }
            set {
                if ((this.emergencyContactsField != null)) {
                    if ((this.emergencyContactsField.Equals(value) != true)) {
                        this.emergencyContactsField = value;
                        this.OnPropertyChanged("emergencyContacts");
                    }
                }
                else {
                    this.emergencyContactsField = value;
                    this.OnPropertyChanged("emergencyContacts");
                }
            }
        }
        
        /// <remarks/>
        public string phone1Description {
            get {
                return this.phone1DescriptionField;
            }
            set {
                if ((this.phone1DescriptionField != null)) {
                    if ((this.phone1DescriptionField.Equals(value) != true)) {
                        this.phone1DescriptionField = value;
                        this.OnPropertyChanged("phone1Description");
                    }
                }
                else {
                    this.phone1DescriptionField = value;
                    this.OnPropertyChanged("phone1Description");
                }
            }
        }
        
        /// <remarks/>
        public string phone1Number {
            get {
                return this.phone1NumberField;
            }
            set {
                if ((this.phone1NumberField != null)) {
                    if ((this.phone1NumberField.Equals(value) != true)) {
                        this.phone1NumberField = value;
                        this.OnPropertyChanged("phone1Number");
                    }
                }
                else {
                    this.phone1NumberField = value;
                    this.OnPropertyChanged("phone1Number");
                }
            }
        }
        
        /// <remarks/>
        public string phone2Description {
            get {
                return this.phone2DescriptionField;
            }
            set {
                if ((this.phone2DescriptionField != null)) {
                    if ((this.phone2DescriptionField.Equals(value) != true)) {
                        this.phone2DescriptionField = value;
                        this.OnPropertyChanged("phone2Description");
                    }
                }
                else {
                    this.phone2DescriptionField = value;
                    this.OnPropertyChanged("phone2Description");
                }
            }
        }
        
        /// <remarks/>
        public string phone2Number {
            get {
                return this.phone2NumberField;
            }
            set {
                if ((this.phone2NumberField != null)) {
                    if ((this.phone2NumberField.Equals(value) != true)) {
                        this.phone2NumberField = value;
                        this.OnPropertyChanged("phone2Number");
                    }
                }
                else {
                    this.phone2NumberField = value;
                    this.OnPropertyChanged("phone2Number");
                }
            }
        }
        
        /// <remarks/>
        public string phone3Description {
            get {
                return this.phone3DescriptionField;
            }
            set {
                if ((this.phone3DescriptionField != null)) {
                    if ((this.phone3DescriptionField.Equals(value) != true)) {
                        this.phone3DescriptionField = value;
                        this.OnPropertyChanged("phone3Description");
                    }
                }
                else {
                    this.phone3DescriptionField = value;
                    this.OnPropertyChanged("phone3Description");
                }
            }
        }
        
        /// <remarks/>
        public string phone3Number {
            get {
                return this.phone3NumberField;
            }
            set {
                if ((this.phone3NumberField != null)) {
                    if ((this.phone3NumberField.Equals(value) != true)) {
                        this.phone3NumberField = value;
                        this.OnPropertyChanged("phone3Number");
                    }
                }
                else {
                    this.phone3NumberField = value;
                    this.OnPropertyChanged("phone3Number");
                }
            }
        }
        
        /// <remarks/>
        public string phone4Description {
            get {
                return this.phone4DescriptionField;
            }
            set {
                if ((this.phone4DescriptionField != null)) {
                    if ((this.phone4DescriptionField.Equals(value) != true)) {
                        this.phone4DescriptionField = value;
                        this.OnPropertyChanged("phone4Description");
                    }
                }
                else {
                    this.phone4DescriptionField = value;
                    this.OnPropertyChanged("phone4Description");
                }
            }
        }
        
        /// <remarks/>
        public string phone4Number {
            get {
                return this.phone4NumberField;
            }
            set {
                if ((this.phone4NumberField != null)) {
                    if ((this.phone4NumberField.Equals(value) != true)) {
                        this.phone4NumberField = value;
                        this.OnPropertyChanged("phone4Number");
                    }
                }
                else {
                    this.phone4NumberField = value;
                    this.OnPropertyChanged("phone4Number");
                }
            }
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<FacilityIdentifierNumberXML> facilityIdentifierNumbers {
            get {
                return this.facilityIdentifierNumbersField;
            }
            set {
                if ((this.facilityIdentifierNumbersField != null)) {
                    if ((this.facilityIdentifierNumbersField.Equals(value) != true)) {
                        this.facilityIdentifierNumbersField = value;
                        this.OnPropertyChanged("facilityIdentifierNumbers");
                    }
                }
                else {
                    this.facilityIdentifierNumbersField = value;
                    this.OnPropertyChanged("facilityIdentifierNumbers");
                }
            }
        }
        
        /// <remarks/>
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

        private static System.Xml.Serialization.XmlSerializer serializer;

        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(CompanyXML));
                }
                return serializer;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual void OnPropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual string Serialize() {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                var xmlDocument = streamReader.ReadToEnd();
                return xmlDocument;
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

        public static bool Deserialize(string xml, out CompanyXML obj, out System.Exception exception) {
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

        public static bool Deserialize(string xml, out CompanyXML obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static CompanyXML Deserialize(string xml) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(xml);
                return ((CompanyXML)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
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
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = Serialize();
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
        
        public static bool LoadFromFile(string fileName, out CompanyXML obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out CompanyXML obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static CompanyXML LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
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

        public virtual CompanyXML Clone() {
            return ((CompanyXML)(this.MemberwiseClone()));
        }
    }
}

#pragma warning restore 1591
