/*
 * A name and value pair that raises PropertyChanged whenever either one actually changes, so bound
 * controls update when a setting is edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A named setting in Config.xml.
    /// </summary>
    public class ConfigItemXML : INotifyPropertyChanged
    {
        public ConfigItemXML()
        {
        }

        private string itemNameField;
        private string itemValueField;

        public string itemName
        {
            get { return this.itemNameField; }
            set
            {
                // object.Equals treats two nulls as equal and treats null and empty text as
                // different, so setting "" over null raises the event.
                if (!Equals(this.itemNameField, value))
                {
                    this.itemNameField = value;
                    OnPropertyChanged("itemName");
                }
            }
        }

        public string itemValue
        {
            get { return this.itemValueField; }
            set
            {
                if (!Equals(this.itemValueField, value))
                {
                    this.itemValueField = value;
                    OnPropertyChanged("itemValue");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached. The names passed in must match the property
        /// names for bindings to react.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
