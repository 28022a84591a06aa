using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A product's process step, imported into the hazard analysis.
    /// </summary>
    public class PSProdSteps : INotifyPropertyChanged
    {
        /// <summary>
        /// Nothing is set here, so all four strings are null until assigned. The setters treat null
        /// replaced by null as no change.
        /// </summary>
        public PSProdSteps()
        {
        }

        private string iidField;
        private string ProductNameField;
        private string StepNameField;
        private string StepNumberField;

        public string iid
        {
            get { return this.iidField; }
            set
            {
                if (!Equals(this.iidField, value))
                {
                    this.iidField = value;
                    OnPropertyChanged("iid");
                }
            }
        }

        public string ProductName
        {
            get { return this.ProductNameField; }
            set
            {
                if (!Equals(this.ProductNameField, value))
                {
                    this.ProductNameField = value;
                    OnPropertyChanged("ProductName");
                }
            }
        }

        public string StepName
        {
            get { return this.StepNameField; }
            set
            {
                if (!Equals(this.StepNameField, value))
                {
                    this.StepNameField = value;
                    OnPropertyChanged("StepName");
                }
            }
        }

        /// <summary>
        /// StepNumber is kept as text. As strings, "10" orders before "2", so parse it before any
        /// numeric ordering.
        /// </summary>
        public string StepNumber
        {
            get { return this.StepNumberField; }
            set
            {
                if (!Equals(this.StepNumberField, value))
                {
                    this.StepNumberField = value;
                    OnPropertyChanged("StepNumber");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Called only when a setter sees a different value. With no subscribers, no handler
            // runs.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
