using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A product's process of the company.
    /// </summary>
    public class ProductProcessXML : INotifyPropertyChanged
    {
        public ProductProcessXML()
        {
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers PropertyChanged is null, so raising the event then does nothing
            // instead of throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
