using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// The signature of a signed plan.
    /// </summary>
    public class SignatureXML : INotifyPropertyChanged
    {
        /// <summary>
        /// All three fields start null. XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SignatureXML()
        {
        }

        private string signField;
        private string dateField;
        private string nameField;

        public string sign
        {
            get { return this.signField; }
            set
            {
                if (!Equals(this.signField, value))
                {
                    this.signField = value;
                    OnPropertyChanged("sign");
                }
            }
        }

        /// <summary>
        /// The date is kept as plain text with no parsing or format check.
        /// </summary>
        public string date
        {
            get { return this.dateField; }
            set
            {
                if (!Equals(this.dateField, value))
                {
                    this.dateField = value;
                    OnPropertyChanged("date");
                }
            }
        }

        public string name
        {
            get { return this.nameField; }
            set
            {
                if (!Equals(this.nameField, value))
                {
                    this.nameField = value;
                    OnPropertyChanged("name");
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
