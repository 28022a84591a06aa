/*
 * Holds the whole guidance template as one object: a list of GuidanceHeadingXML sections in items,
 * nine further lists of GuidanceHeadingXML1 sections in items1 to items9, and the text values
 * version and HazardAnalysisC. SaveToFile and LoadFromFile convert the full tree to XML and back
 * through one XmlSerializer shared by every instance. That serializer writes the root as a
 * GuidanceXML element and each public property as a child element. LoadFromFile returns a new
 * object rather than filling the caller's instance. Property setters raise PropertyChanged only on
 * real changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// Root of the guidance file: the template every new plan is made from.
    /// </summary>
    public class GuidanceXML : INotifyPropertyChanged
    {
        /// <summary>
        /// All ten lists start empty. A section missing from the file therefore loads as an empty
        /// list, never as null.
        /// </summary>
        public GuidanceXML()
        {
            this.itemsField = new List<GuidanceHeadingXML>();
            this.items1Field = new List<GuidanceHeadingXML1>();
            this.items2Field = new List<GuidanceHeadingXML1>();
            this.items3Field = new List<GuidanceHeadingXML1>();
            this.items4Field = new List<GuidanceHeadingXML1>();
            this.items5Field = new List<GuidanceHeadingXML1>();
            this.items6Field = new List<GuidanceHeadingXML1>();
            this.items7Field = new List<GuidanceHeadingXML1>();
            this.items8Field = new List<GuidanceHeadingXML1>();
            this.items9Field = new List<GuidanceHeadingXML1>();
        }

        /// <summary>
        /// items holds a different element type from items1 to items9, so a heading cannot be moved
        /// from items into a numbered section without converting it.
        /// </summary>
        private List<GuidanceHeadingXML> itemsField;
        private List<GuidanceHeadingXML1> items1Field;
        private List<GuidanceHeadingXML1> items2Field;
        private List<GuidanceHeadingXML1> items3Field;
        private List<GuidanceHeadingXML1> items4Field;
        private List<GuidanceHeadingXML1> items5Field;
        private List<GuidanceHeadingXML1> items6Field;
        private List<GuidanceHeadingXML1> items7Field;
        private List<GuidanceHeadingXML1> items8Field;
        private List<GuidanceHeadingXML1> items9Field;
        private string versionField;
        /// <summary>
        /// XmlSerializer writes this element as HazardAnalysisC, capital letter included. Any
        /// change to the property name changes the file format.
        /// </summary>
        private string HazardAnalysisCField;

        public List<GuidanceHeadingXML> items
        {
            get { return this.itemsField; }
            set
            {
                // Equals on a List compares references, so only assigning a different list
                // instance notifies. Changes to the contents do not.
                if (!Equals(this.itemsField, value))
                {
                    this.itemsField = value;
                    OnPropertyChanged("items");
                }
            }
        }

        /// <summary>
        /// items1 to items9 follow one pattern, and each raises PropertyChanged under its own name.
        /// A further section would need its own field, constructor line and property like these.
        /// </summary>
        public List<GuidanceHeadingXML1> items1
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

        public List<GuidanceHeadingXML1> items2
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

        public List<GuidanceHeadingXML1> items3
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

        public List<GuidanceHeadingXML1> items4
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

        public List<GuidanceHeadingXML1> items5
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

        public List<GuidanceHeadingXML1> items6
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

        public List<GuidanceHeadingXML1> items7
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

        public List<GuidanceHeadingXML1> items8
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

        public List<GuidanceHeadingXML1> items9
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

        public string version
        {
            get { return this.versionField; }
            set
            {
                // Stored and written as given. Nothing here compares it with the version values of
                // the child sections.
                if (!Equals(this.versionField, value))
                {
                    this.versionField = value;
                    OnPropertyChanged("version");
                }
            }
        }

        public string HazardAnalysisC
        {
            get { return this.HazardAnalysisCField; }
            set
            {
                // The comparison is by exact characters; null and "" are treated as different
                // values.
                if (!Equals(this.HazardAnalysisCField, value))
                {
                    this.HazardAnalysisCField = value;
                    OnPropertyChanged("HazardAnalysisC");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Static, so every GuidanceXML shares one serializer. Building an XmlSerializer is costly,
        /// so it is created once and reused for every later save and load.
        /// </summary>
        private static XmlSerializer serializer;

        private static XmlSerializer Serializer
        {
            get
            {
                // Created on the first SaveToFile or LoadFromFile call rather than when the type
                // loads.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(GuidanceXML));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change how it saves. new StreamWriter(fileName) creates the
        /// file, or overwrites an existing one, and writes UTF-8.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            // The using block disposes the writer even if Serialize throws. A failure partway
            // through can still leave a partly written file on disk.
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                Serializer.Serialize(streamWriter, this);
            }
        }

        /// <summary>
        /// Static because it builds and returns a new GuidanceXML. A missing file throws
        /// FileNotFoundException, and XML that does not fit the type makes the serializer throw
        /// InvalidOperationException.
        /// </summary>
        public static GuidanceXML LoadFromFile(string fileName)
        {
            using (StreamReader streamReader = new StreamReader(fileName))
            {
                // By default, elements that match no property are skipped. A root element other
                // than GuidanceXML makes Deserialize throw.
                return (GuidanceXML)Serializer.Deserialize(streamReader);
            }
        }
    }
}
