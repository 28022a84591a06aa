/*
 * Pairs a description with a number, both kept as strings, and raises PropertyChanged with the
 * property name whenever either value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A facility identifier number of the company.
    /// </summary>
    public class FacilityIdentifierNumberXML : INotifyPropertyChanged
    {
        public FacilityIdentifierNumberXML()
        {
        }

        private string descriptionField;
        /// <summary>
        /// Held as text, so leading zeros or letters stay exactly as given; no numeric parsing
        /// happens.
        /// </summary>
        private string numberField;

        public string description
        {
            get { return this.descriptionField; }
            set
            {
                // Static Equals compares string content and accepts null, so setting the same
                // description again raises no event.
                if (!Equals(this.descriptionField, value))
                {
                    this.descriptionField = value;
                    OnPropertyChanged("description");
                }
            }
        }

        public string number
        {
            get { return this.numberField; }
            set
            {
                if (!Equals(this.numberField, value))
                {
                    this.numberField = value;
                    OnPropertyChanged("number");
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
