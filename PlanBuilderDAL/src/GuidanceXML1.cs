/*
 * Reads and writes the guidance file root under the element name GuidanceXML, through its own
 * static, lazily built XmlSerializer, in the same way GuidanceXML does. It declares no data
 * properties. Serializing therefore writes an empty root, and deserializing skips the file's child
 * elements and returns an object that carries only its PropertyChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// The guidance file read under another name.
    /// </summary>
    [XmlRoot("GuidanceXML")]
    public class GuidanceXML1 : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the instance while
        /// loading.
        /// </summary>
        public GuidanceXML1()
        {
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This serializer is separate from the one in GuidanceXML because each XmlSerializer is
        /// built for a single type.
        /// </summary>
        private static XmlSerializer serializer;

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(GuidanceXML1));
                }
                return serializer;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                Serializer.Serialize(streamWriter, this);
            }
        }

        /// <summary>
        /// A missing file or a root element other than GuidanceXML throws, just as with
        /// GuidanceXML.LoadFromFile.
        /// </summary>
        public static GuidanceXML1 LoadFromFile(string fileName)
        {
            using (StreamReader streamReader = new StreamReader(fileName))
            {
                return (GuidanceXML1)Serializer.Deserialize(streamReader);
            }
        }
    }
}
