/*
 * Carries no data of its own: an instance only offers PropertyChanged and OnPropertyChanged, which
 * raises the event for whatever name a caller passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A document kept with the plan.
    /// </summary>
    public class DocumentXML : INotifyPropertyChanged
    {
        public DocumentXML()
        {
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
