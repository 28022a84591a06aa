// This class holds the data for the "Identify Potential Hazards" hazard analysis check boxes.
using System;
using System.ComponentModel;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Each property simply stores and returns its backing field without validation, so any value,
    /// including null, is accepted. None of the setters raise PropertyChanged; a caller that needs
    /// bound controls to refresh must call OnPropertyChanged itself.
    /// </summary>
    public class HACheckBox : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// All string fields start null rather than empty, so readers must allow for null until a
        /// value is assigned.
        /// </summary>
        private String _ProcessStepName = null;         // data grid column name
        private String _HazardType = null;              // hazard type for data grid
        private String _HazardName = null;              // hazard name for data grid
        /// <summary>
        /// cb2aY and cb2aN are separate flags, each false by default; nothing here keeps them
        /// exclusive, so both can be true or both false.
        /// </summary>
        private bool _cb2aY = false;
        private bool _cb2aN = false;
        private String _HazardComment = null;           // hazard comment field
        private String _PreventiveControlName = null;   // hazard preventive control name
        private String _PreventiveControlComment = null;// prev control comment
        /// <summary>
        /// This is a second independent pair of flags, also false by default, with no relation
        /// between the two enforced here.
        /// </summary>
        private bool _cb2dY = false;
        private bool _cb2dN = false;

        #endregion

        #region Properties

        public String ProcessStepName
        {
            get { return this._ProcessStepName; }
            set { this._ProcessStepName = value; }
        }

        public String HazardType
        {
            get { return this._HazardType; }
            set { this._HazardType = value; }
        }

        public String HazardName
        {
            get { return this._HazardName; }
            set { this._HazardName = value; }
        }

        public bool cb2aY
        {
            get { return this._cb2aY; }
            set { this._cb2aY = value; }
        }

        public bool cb2aN
        {
            get { return this._cb2aN; }
            set { this._cb2aN = value; }
        }

        public String HazardComment
        {
            get { return this._HazardComment; }
            set { this._HazardComment = value; }
        }

        public String PreventiveControlName
        {
            get { return this._PreventiveControlName; }
            set { this._PreventiveControlName = value; }
        }

        public String PreventiveControlComment
        {
            get { return this._PreventiveControlComment; }
            set { this._PreventiveControlComment = value; }
        }

        public bool cb2dY
        {
            get { return this._cb2dY; }
            set { this._cb2dY = value; }
        }

        public bool cb2dN
        {
            get { return this._cb2dN; }
            set { this._cb2dN = value; }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when called explicitly; the null check avoids invoking an event
        /// that has no subscribers.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
