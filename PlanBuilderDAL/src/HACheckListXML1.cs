/*
 * Holds one hazard analysis checklist row: hazard type, name and comment, a preventive control
 * name and comment, and the four flags cb2aY, cb2aN, cb2dY and cb2dN. Each property stores its
 * value and raises PropertyChanged only when the value actually changes, so an editor bound to the
 * row refreshes once per real edit. The public parameterless constructor and read-write properties
 * let XmlSerializer write the row as elements named after the properties and read it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace PlanBuilderDAL
{
    /// <summary>
    /// A hazard analysis checklist row of a process step (HeadingXML1.CheckList).
    /// </summary>
    public class HACheckListXML1 : INotifyPropertyChanged
    {
        /// <summary>
        /// All five strings start null and all four flags start false. A row read from XML keeps
        /// these defaults for any element it lacks.
        /// </summary>
        public HACheckListXML1()
        {
        }

        private string HazardTypeField;
        private string HazardNameField;
        private string HazardCommentField;
        private string PreventiveControlNameField;
        private string PreventiveControlCommentField;
        /// <summary>
        /// The four flags are separate fields, so the Y and N of one pair can both be true or both
        /// be false. Nothing in this class keeps them exclusive.
        /// </summary>
        private bool cb2aYField;
        private bool cb2aNField;
        private bool cb2dYField;
        private bool cb2dNField;

        public string HazardType
        {
            get { return this.HazardTypeField; }
            set
            {
                // Equals treats two nulls as the same value, so clearing a hazard type that is
                // already null raises nothing. Setting it to "" does notify.
                if (!Equals(this.HazardTypeField, value))
                {
                    this.HazardTypeField = value;
                    OnPropertyChanged("HazardType");
                }
            }
        }

        public string HazardName
        {
            get { return this.HazardNameField; }
            set
            {
                if (!Equals(this.HazardNameField, value))
                {
                    this.HazardNameField = value;
                    OnPropertyChanged("HazardName");
                }
            }
        }

        public string HazardComment
        {
            get { return this.HazardCommentField; }
            set
            {
                if (!Equals(this.HazardCommentField, value))
                {
                    this.HazardCommentField = value;
                    OnPropertyChanged("HazardComment");
                }
            }
        }

        /// <summary>
        /// The preventive control values are independent of the hazard values. No setter in this
        /// class changes any property other than its own.
        /// </summary>
        public string PreventiveControlName
        {
            get { return this.PreventiveControlNameField; }
            set
            {
                if (!Equals(this.PreventiveControlNameField, value))
                {
                    this.PreventiveControlNameField = value;
                    OnPropertyChanged("PreventiveControlName");
                }
            }
        }

        public string PreventiveControlComment
        {
            get { return this.PreventiveControlCommentField; }
            set
            {
                if (!Equals(this.PreventiveControlCommentField, value))
                {
                    this.PreventiveControlCommentField = value;
                    OnPropertyChanged("PreventiveControlComment");
                }
            }
        }

        public bool cb2aY
        {
            get { return this.cb2aYField; }
            set
            {
                // Only a real flip from false to true, or back, notifies. Checking a box that is
                // already checked fires no event.
                if (this.cb2aYField != value)
                {
                    this.cb2aYField = value;
                    OnPropertyChanged("cb2aY");
                }
            }
        }

        public bool cb2aN
        {
            get { return this.cb2aNField; }
            set
            {
                if (this.cb2aNField != value)
                {
                    this.cb2aNField = value;
                    OnPropertyChanged("cb2aN");
                }
            }
        }

        public bool cb2dY
        {
            get { return this.cb2dYField; }
            set
            {
                if (this.cb2dYField != value)
                {
                    this.cb2dYField = value;
                    OnPropertyChanged("cb2dY");
                }
            }
        }

        public bool cb2dN
        {
            get { return this.cb2dNField; }
            set
            {
                if (this.cb2dNField != value)
                {
                    this.cb2dNField = value;
                    OnPropertyChanged("cb2dN");
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously inside the setter, after the field has already been updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can add work on each change. With no subscribers the call does
        /// nothing.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
