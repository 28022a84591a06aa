/*
 * Wraps one ActionStepsXML action step for data binding and exposes its fields as properties that
 * read from and write to the wrapped object. Each setter stores a value only when it differs from
 * the current one, then raises PropertyChanged with the property's name, so bound views refresh
 * only for real edits. String setters test the current value for null before comparing, while
 * DateTime setters compare directly. The item number label is the only value kept in this class
 * itself rather than in the wrapped step.
 */
using System;
using PlanBuilderDAL;
using System.ComponentModel;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Only assignments made through these properties are announced; a change made directly on the
    /// wrapped ActionStepsXML raises no event here, even though the getters will return the new
    /// value.
    /// </summary>
    public class ActionItemRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// The action step that every property except itemNumberLabel reads and writes; it is set
        /// once in the constructor and never replaced here.
        /// </summary>
        private ActionStepsXML m_ActionSteps;
        /// <summary>
        /// Backing field for itemNumberLabel and the only state held outside m_ActionSteps; it
        /// starts null, so the first assignment always raises a change event.
        /// </summary>
        private string itemNumberLabelField;

        /// <summary>
        /// The label is set before m_ActionSteps is assigned, which works because itemNumberLabel
        /// touches only its own field; no listener can have subscribed yet, so notifications raised
        /// during construction reach nobody.
        /// </summary>
        public ActionItemRecord(string itemNumberLabel, ActionStepsXML item)
        {
            this.itemNumberLabel = itemNumberLabel;
            this.m_ActionSteps = item;
            this.actualStartDate = item.actualStartDate;
            this.actualCompletionDate = item.actualCompletionDate;
            this.plannedStartDate = item.plannedStartDate;
            this.targetCompletionDate = item.targetCompletionDate;
        }

        public string actionItemLabel
        {
            get
            {
                return this.m_ActionSteps.actionItemLabel;
            }
            set
            {
                // The null test has to come first because calling Equals on a null current label
                // would throw; with no current label, the new value is stored and announced
                // unconditionally, even if it is also null.
                if (this.m_ActionSteps.actionItemLabel != null)
                {
                    // string Equals is ordinal and case-sensitive, so changing "Step a" to "Step
                    // A" counts as an edit and raises the event; assigning null over a non-null
                    // label also passes this test.
                    if (!this.actionItemLabel.Equals(value))
                    {
                        this.m_ActionSteps.actionItemLabel = value;
                        this.OnPropertyChanged("actionItemLabel");
                    }
                }
                else
                {
                    this.m_ActionSteps.actionItemLabel = value;
                    this.OnPropertyChanged("actionItemLabel");
                }
            }
        }

        public DateTime actualStartDate
        {
            get
            {
                return this.m_ActionSteps.actualStartDate;
            }
            set
            {
                // DateTime is a value type, so no null guard is needed as in the string setters;
                // assigning the same instant again is dropped without an event.
                if (!this.actualStartDate.Equals(value))
                {
                    this.m_ActionSteps.actualStartDate = value;
                    this.OnPropertyChanged("actualStartDate");
                }
            }
        }

        public DateTime actualCompletionDate
        {
            get
            {
                return this.m_ActionSteps.actualCompletionDate;
            }
            set
            {
                if (!this.actualCompletionDate.Equals(value))
                {
                    this.m_ActionSteps.actualCompletionDate = value;
                    this.OnPropertyChanged("actualCompletionDate");
                }
            }
        }

        public string comments
        {
            get
            {
                return this.m_ActionSteps.comments;
            }
            set
            {
                if (this.m_ActionSteps.comments != null)
                {
                    if (!this.comments.Equals(value))
                    {
                        this.m_ActionSteps.comments = value;
                        this.OnPropertyChanged("comments");
                    }
                }
                else
                {
                    this.m_ActionSteps.comments = value;
                    this.OnPropertyChanged("comments");
                }
            }
        }

        /// <summary>
        /// Read-only and rebuilt on every read from the wrapped comments: "Check temp" yields a
        /// newline followed by "( Comments: Check temp )", while null or "" yields "".
        /// </summary>
        public string commentsFormatted
        {
            get
            {
                // If there are comments provided, this string returns them on a new line,
                // prefixed with a "Comments:" label and enclosed in parentheses.
                string comments = "";
                if (!String.IsNullOrEmpty(this.m_ActionSteps.comments))
                {
                    comments = "\n( Comments: " + this.m_ActionSteps.comments + " )";
                }
                return comments;
            }
        }

        public string id
        {
            get
            {
                return this.m_ActionSteps.id;
            }
            set
            {
                // Uses the same guard-then-compare pattern as actionItemLabel: the null check
                // protects the Equals call, and only a differing value is written and announced.
                if (this.m_ActionSteps.id != null)
                {
                    if (!this.id.Equals(value))
                    {
                        this.m_ActionSteps.id = value;
                        this.OnPropertyChanged("id");
                    }
                }
                else
                {
                    this.m_ActionSteps.id = value;
                    this.OnPropertyChanged("id");
                }
            }
        }

        public string itemNumberLabel
        {
            get
            {
                return this.itemNumberLabelField;
            }
            set
            {
                // Uses the same null-then-Equals guard, but on this class's own field, so changing
                // the label never touches the wrapped action step.
                if (this.itemNumberLabelField != null)
                {
                    if (!this.itemNumberLabelField.Equals(value))
                    {
                        this.itemNumberLabelField = value;
                        this.OnPropertyChanged("itemNumberLabel");
                    }
                }
                else
                {
                    this.itemNumberLabelField = value;
                    this.OnPropertyChanged("itemNumberLabel");
                }
            }
        }

        public string parentID
        {
            get
            {
                return this.m_ActionSteps.parentID;
            }
            set
            {
                if (this.m_ActionSteps.parentID != null)
                {
                    if (!this.parentID.Equals(value))
                    {
                        this.m_ActionSteps.parentID = value;
                        this.OnPropertyChanged("parentID");
                    }
                }
                else
                {
                    this.m_ActionSteps.parentID = value;
                    this.OnPropertyChanged("parentID");
                }
            }
        }

        public DateTime plannedStartDate
        {
            get
            {
                return this.m_ActionSteps.plannedStartDate;
            }
            set
            {
                if (!this.plannedStartDate.Equals(value))
                {
                    this.m_ActionSteps.plannedStartDate = value;
                    this.OnPropertyChanged("plannedStartDate");
                }
            }
        }

        public string priority
        {
            get
            {
                return this.m_ActionSteps.priority;
            }
            set
            {
                if (this.m_ActionSteps.priority != null)
                {
                    if (!this.priority.Equals(value))
                    {
                        this.m_ActionSteps.priority = value;
                        this.OnPropertyChanged("priority");
                    }
                }
                else
                {
                    this.m_ActionSteps.priority = value;
                    this.OnPropertyChanged("priority");
                }
            }
        }

        public string status
        {
            get
            {
                return this.m_ActionSteps.status;
            }
            set
            {
                if (this.m_ActionSteps.status != null)
                {
                    if (!this.status.Equals(value))
                    {
                        this.m_ActionSteps.status = value;
                        this.OnPropertyChanged("status");
                    }
                }
                else
                {
                    this.m_ActionSteps.status = value;
                    this.OnPropertyChanged("status");
                }
            }
        }

        public DateTime targetCompletionDate
        {
            get
            {
                return this.m_ActionSteps.targetCompletionDate;
            }
            set
            {
                if (!this.targetCompletionDate.Equals(value))
                {
                    this.m_ActionSteps.targetCompletionDate = value;
                    this.OnPropertyChanged("targetCompletionDate");
                }
            }
        }

        public string whoResponsible
        {
            get
            {
                return this.m_ActionSteps.whoResponsible;
            }
            set
            {
                if (this.m_ActionSteps.whoResponsible != null)
                {
                    if (!this.whoResponsible.Equals(value))
                    {
                        this.m_ActionSteps.whoResponsible = value;
                        this.OnPropertyChanged("whoResponsible");
                    }
                }
                else
                {
                    this.m_ActionSteps.whoResponsible = value;
                    this.OnPropertyChanged("whoResponsible");
                }
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised by the setters after a real change, carrying the property name exactly as written
        /// in each setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Because this method is virtual, a subclass can override it to observe or alter every
        /// notification; the null check skips raising the event when nothing has subscribed, since
        /// invoking a null delegate throws.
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
