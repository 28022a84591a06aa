using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// Root of a plan file: every section's headings, the company, contacts, signature and product steps.
    /// </summary>
    public class ResponseXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Every collection, company and responsePlan start non-null. Signature, HazardAnalysisC
        /// and version stay null, and both flags start false. The new responsePlan has empty
        /// contact lists; default emergency contacts are not added here.
        /// </summary>
        public ResponseXML()
        {
            this.itemsField = new List<HeadingXML>();
            this.items1Field = new List<HeadingXML1>();
            this.items2Field = new List<HeadingXML1>();
            this.items3Field = new List<HeadingXML1>();
            this.items4Field = new List<HeadingXML1>();
            this.items5Field = new List<HeadingXML1>();
            this.items6Field = new List<HeadingXML1>();
            this.items7Field = new List<HeadingXML1>();
            this.items8Field = new List<HeadingXML1>();
            this.items9Field = new List<HeadingXML1>();
            this.companyField = new CompanyXML();
            this.productStepsField = new List<PSProdSteps>();
            this.responsePlanField = new ResponsePlanXML();
            this.vulnerabilitiesField = new List<VulnerabilityXML>();
            this.documentsField = new List<DocumentXML>();
        }

        private List<HeadingXML> itemsField;
        private List<HeadingXML1> items1Field;
        private List<HeadingXML1> items2Field;
        private List<HeadingXML1> items3Field;
        private List<HeadingXML1> items4Field;
        private List<HeadingXML1> items5Field;
        private List<HeadingXML1> items6Field;
        private List<HeadingXML1> items7Field;
        private List<HeadingXML1> items8Field;
        private List<HeadingXML1> items9Field;
        private CompanyXML companyField;
        private SignatureXML signatureField;
        private List<PSProdSteps> productStepsField;
        private ResponsePlanXML responsePlanField;
        private List<VulnerabilityXML> vulnerabilitiesField;
        private List<DocumentXML> documentsField;
        private string HazardAnalysisCField;
        private string versionField;
        private bool includesGuidanceField;
        private bool customGuidanceField;

        public List<HeadingXML> items
        {
            get { return this.itemsField; }
            set
            {
                // Static Equals is true when both are null or both are the same reference.
                // Assigning null over null raises no event, unlike the ResponsePlanXML setters.
                // Lists compare by reference.
                if (!Equals(this.itemsField, value))
                {
                    this.itemsField = value;
                    OnPropertyChanged("items");
                }
            }
        }

        public List<HeadingXML1> items1
        {
            get { return this.items1Field; }
            set
            {
                if (!Equals(this.items1Field, value))
                {
                    this.items1Field = value;
                    OnPropertyChanged("items1");
                }
            }
        }

        public List<HeadingXML1> items2
        {
            get { return this.items2Field; }
            set
            {
                if (!Equals(this.items2Field, value))
                {
                    this.items2Field = value;
                    OnPropertyChanged("items2");
                }
            }
        }

        public List<HeadingXML1> items3
        {
            get { return this.items3Field; }
            set
            {
                if (!Equals(this.items3Field, value))
                {
                    this.items3Field = value;
                    OnPropertyChanged("items3");
                }
            }
        }

        public List<HeadingXML1> items4
        {
            get { return this.items4Field; }
            set
            {
                if (!Equals(this.items4Field, value))
                {
                    this.items4Field = value;
                    OnPropertyChanged("items4");
                }
            }
        }

        public List<HeadingXML1> items5
        {
            get { return this.items5Field; }
            set
            {
                if (!Equals(this.items5Field, value))
                {
                    this.items5Field = value;
                    OnPropertyChanged("items5");
                }
            }
        }

        public List<HeadingXML1> items6
        {
            get { return this.items6Field; }
            set
            {
                if (!Equals(this.items6Field, value))
                {
                    this.items6Field = value;
                    OnPropertyChanged("items6");
                }
            }
        }

        public List<HeadingXML1> items7
        {
            get { return this.items7Field; }
            set
            {
                if (!Equals(this.items7Field, value))
                {
                    this.items7Field = value;
                    OnPropertyChanged("items7");
                }
            }
        }

        public List<HeadingXML1> items8
        {
            get { return this.items8Field; }
            set
            {
                if (!Equals(this.items8Field, value))
                {
                    this.items8Field = value;
                    OnPropertyChanged("items8");
                }
            }
        }

        public List<HeadingXML1> items9
        {
            get { return this.items9Field; }
            set
            {
                if (!Equals(this.items9Field, value))
                {
                    this.items9Field = value;
                    OnPropertyChanged("items9");
                }
            }
        }

        public CompanyXML company
        {
            get { return this.companyField; }
            set
            {
                // This calls CompanyXML's own Equals if it overrides one, otherwise it compares
                // references.
                if (!Equals(this.companyField, value))
                {
                    this.companyField = value;
                    OnPropertyChanged("company");
                }
            }
        }

        public SignatureXML signature
        {
            get { return this.signatureField; }
            set
            {
                if (!Equals(this.signatureField, value))
                {
                    this.signatureField = value;
                    OnPropertyChanged("signature");
                }
            }
        }

        public List<PSProdSteps> productSteps
        {
            get { return this.productStepsField; }
            set
            {
                if (!Equals(this.productStepsField, value))
                {
                    this.productStepsField = value;
                    OnPropertyChanged("productSteps");
                }
            }
        }

        public ResponsePlanXML responsePlan
        {
            get { return this.responsePlanField; }
            set
            {
                if (!Equals(this.responsePlanField, value))
                {
                    this.responsePlanField = value;
                    OnPropertyChanged("responsePlan");
                }
            }
        }

        public List<VulnerabilityXML> vulnerabilities
        {
            get { return this.vulnerabilitiesField; }
            set
            {
                if (!Equals(this.vulnerabilitiesField, value))
                {
                    this.vulnerabilitiesField = value;
                    OnPropertyChanged("vulnerabilities");
                }
            }
        }

        public List<DocumentXML> documents
        {
            get { return this.documentsField; }
            set
            {
                if (!Equals(this.documentsField, value))
                {
                    this.documentsField = value;
                    OnPropertyChanged("documents");
                }
            }
        }

        public string HazardAnalysisC
        {
            get { return this.HazardAnalysisCField; }
            set
            {
                // Strings compare by value, so assigning an equal string raises no event.
                if (!Equals(this.HazardAnalysisCField, value))
                {
                    this.HazardAnalysisCField = value;
                    OnPropertyChanged("HazardAnalysisC");
                }
            }
        }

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

        public bool includesGuidance
        {
            get { return this.includesGuidanceField; }
            set
            {
                if (this.includesGuidanceField != value)
                {
                    this.includesGuidanceField = value;
                    OnPropertyChanged("includesGuidance");
                }
            }
        }

        public bool customGuidance
        {
            get { return this.customGuidanceField; }
            set
            {
                if (this.customGuidanceField != value)
                {
                    this.customGuidanceField = value;
                    OnPropertyChanged("customGuidance");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call reads the delegate once, so a subscriber detaching
            // concurrently cannot cause a null invocation.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private static XmlSerializer serializer;

        private static XmlSerializer Serializer
        {
            get
            {
                // The serializer is built once on first use and shared by all instances.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(ResponseXML));
                }
                return serializer;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            // The writer creates or truncates the file before serializing starts, so a failure
            // partway leaves the file partial or empty. The text is written as UTF-8.
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                // The nested responsePlan is written as a child element by this serializer, not
                // through ResponsePlanXML.Serialize.
                Serializer.Serialize(streamWriter, this);
            }
        }

        public static ResponseXML LoadFromFile(string fileName)
        {
            // There is no overload that catches exceptions here. A missing file or bad markup
            // throws to the caller.
            using (StreamReader streamReader = new StreamReader(fileName))
            {
                // Elements absent from the file keep the constructor defaults, so collections come
                // back empty and signature comes back null.
                return (ResponseXML)Serializer.Deserialize(streamReader);
            }
        }
    }
}
