using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// Plan file (ResponseXML) node; XmlSerializer writes each public property as an element of the same name. Used by sections items1 to items9.
    /// </summary>
    public class SubHeadingXML1 : INotifyPropertyChanged
    {
        public SubHeadingXML1()
        {
            this.itemsField = new List<QuestionXML1>();
        }

        private string idField;
        private string parentIDField;
        private string indexField;
        private string labelField;
        private string versionField;
        private List<QuestionXML1> itemsField;

        public string id
        {
            get { return this.idField; }
            set
            {
                if (!Equals(this.idField, value))
                {
                    this.idField = value;
                    OnPropertyChanged("id");
                }
            }
        }

        public string parentID
        {
            get { return this.parentIDField; }
            set
            {
                if (!Equals(this.parentIDField, value))
                {
                    this.parentIDField = value;
                    OnPropertyChanged("parentID");
                }
            }
        }

        public string index
        {
            get { return this.indexField; }
            set
            {
                if (!Equals(this.indexField, value))
                {
                    this.indexField = value;
                    OnPropertyChanged("index");
                }
            }
        }

        public string label
        {
            get { return this.labelField; }
            set
            {
                if (!Equals(this.labelField, value))
                {
                    this.labelField = value;
                    OnPropertyChanged("label");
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

        public List<QuestionXML1> items
        {
            get { return this.itemsField; }
            set
            {
                if (!Equals(this.itemsField, value))
                {
                    this.itemsField = value;
                    OnPropertyChanged("items");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
