/*
 * Holds a contact's name and phone number and reports each actual change through PropertyChanged,
 * so bound grids and text boxes refresh when the values are edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A contact of the plan (emergency, supplier, customer, contractor or other).
    /// </summary>
    public class ContactXML : INotifyPropertyChanged
    {
        public ContactXML()
        {
        }

        private string contactNameField;
        private string contactPhoneField;

        public string contactName
        {
            get { return this.contactNameField; }
            set
            {
                // Skips the event when the value is unchanged. The check uses object.Equals, so
                // null and empty text count as different.
                if (!Equals(this.contactNameField, value))
                {
                    this.contactNameField = value;
                    OnPropertyChanged("contactName");
                }
            }
        }

        public string contactPhone
        {
            get { return this.contactPhoneField; }
            set
            {
                if (!Equals(this.contactPhoneField, value))
                {
                    this.contactPhoneField = value;
                    OnPropertyChanged("contactPhone");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the call does nothing. The event is raised after the field is
        /// stored, so handlers read the new value.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
