using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// An option switched on or off in Config.xml.
    /// </summary>
    public class OptionItemXML : INotifyPropertyChanged
    {
        /// <summary>
        /// An option with no enabled element loads as off, since the bool defaults to false. A
        /// missing optionName stays null.
        /// </summary>
        public OptionItemXML()
        {
        }

        private string optionNameField;
        private bool enabledField;

        public string optionName
        {
            get { return this.optionNameField; }
            set
            {
                if (!Equals(this.optionNameField, value))
                {
                    this.optionNameField = value;
                    OnPropertyChanged("optionName");
                }
            }
        }

        public bool enabled
        {
            get { return this.enabledField; }
            set
            {
                // Notifies only when the switch actually flips.
                if (this.enabledField != value)
                {
                    this.enabledField = value;
                    OnPropertyChanged("enabled");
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
