using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;


[assembly: EdmSchemaAttribute()]

namespace PlanBuilderDAL
{
    #region Entities

    #region AssessmentDetail
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class AssessmentDetail : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new AssessmentDetail object.
        /// </summary>
        /// <param name="assessmentDetailId">Initial value of AssessmentDetailId.</param>
        /// <param name="assessmentId">Initial value of AssessmentId.</param>
        /// <param name="index">Initial value of Index.</param>
        /// <param name="assessmentQuestionId">Initial value of AssessmentQuestionId.</param>
        public static AssessmentDetail CreateAssessmentDetail(global::System.Guid assessmentDetailId, global::System.Guid assessmentId, global::System.Int32 index, global::System.Guid assessmentQuestionId)
        {
            AssessmentDetail assessmentDetail = new AssessmentDetail();
            assessmentDetail.AssessmentDetailId = assessmentDetailId;
            assessmentDetail.AssessmentId = assessmentId;
            assessmentDetail.Index = index;
            assessmentDetail.AssessmentQuestionId = assessmentQuestionId;
            return assessmentDetail;
        }
        #endregion
        #region Simple Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid AssessmentDetailId
        {
            get
            {
                return _AssessmentDetailId;
            }
            set
            {
                if (_AssessmentDetailId != value)
                {
                    OnAssessmentDetailIdChanging(value);
                    ReportPropertyChanging("AssessmentDetailId");
                    _AssessmentDetailId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("AssessmentDetailId");
                    OnAssessmentDetailIdChanged();
                }
            }
        }
        private global::System.Guid _AssessmentDetailId;
        partial void OnAssessmentDetailIdChanging(global::System.Guid value);
        partial void OnAssessmentDetailIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid AssessmentId
        {
            get
            {
                return _AssessmentId;
            }
            set
            {
                OnAssessmentIdChanging(value);
                ReportPropertyChanging("AssessmentId");
                _AssessmentId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssessmentId");
                OnAssessmentIdChanged();
            }
        }
        private global::System.Guid _AssessmentId;
        partial void OnAssessmentIdChanging(global::System.Guid value);
        partial void OnAssessmentIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                OnIndexChanging(value);
                ReportPropertyChanging("Index");
                _Index = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Index");
                OnIndexChanged();
            }
        }
        private global::System.Int32 _Index;
        partial void OnIndexChanging(global::System.Int32 value);
        partial void OnIndexChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid AssessmentQuestionId
        {
            get
            {
                return _AssessmentQuestionId;
            }
            set
            {
                OnAssessmentQuestionIdChanging(value);
                ReportPropertyChanging("AssessmentQuestionId");
                _AssessmentQuestionId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssessmentQuestionId");
                OnAssessmentQuestionIdChanged();
            }
        }
        private global::System.Guid _AssessmentQuestionId;
        partial void OnAssessmentQuestionIdChanging(global::System.Guid value);
        partial void OnAssessmentQuestionIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> AssessmentResponseId
        {
            get
            {
                return _AssessmentResponseId;
            }
            set
            {
                OnAssessmentResponseIdChanging(value);
                ReportPropertyChanging("AssessmentResponseId");
                _AssessmentResponseId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssessmentResponseId");
                OnAssessmentResponseIdChanged();
            }
        }
        private Nullable<global::System.Guid> _AssessmentResponseId;
        partial void OnAssessmentResponseIdChanging(Nullable<global::System.Guid> value);
        partial void OnAssessmentResponseIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String AuditorComments
        {
            get
            {
                return _AuditorComments;
            }
            set
            {
                OnAuditorCommentsChanging(value);
                ReportPropertyChanging("AuditorComments");
                _AuditorComments = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AuditorComments");
                OnAuditorCommentsChanged();
            }
        }
        private global::System.String _AuditorComments;
        partial void OnAuditorCommentsChanging(global::System.String value);
        partial void OnAuditorCommentsChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Suggestions
        {
            get
            {
                return _Suggestions;
            }
            set
            {
                OnSuggestionsChanging(value);
                ReportPropertyChanging("Suggestions");
                _Suggestions = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Suggestions");
                OnSuggestionsChanged();
            }
        }
        private global::System.String _Suggestions;
        partial void OnSuggestionsChanging(global::System.String value);
        partial void OnSuggestionsChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> AssessmentImpactId
        {
            get
            {
                return _AssessmentImpactId;
            }
            set
            {
                OnAssessmentImpactIdChanging(value);
                ReportPropertyChanging("AssessmentImpactId");
                _AssessmentImpactId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssessmentImpactId");
                OnAssessmentImpactIdChanged();
            }
        }
        private Nullable<global::System.Guid> _AssessmentImpactId;
        partial void OnAssessmentImpactIdChanging(Nullable<global::System.Guid> value);
        partial void OnAssessmentImpactIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Action
        {
            get
            {
                return _Action;
            }
            set
            {
                OnActionChanging(value);
                ReportPropertyChanging("Action");
                _Action = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Action");
                OnActionChanged();
            }
        }
        private global::System.String _Action;
        partial void OnActionChanging(global::System.String value);
        partial void OnActionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Responsible
        {
            get
            {
                return _Responsible;
            }
            set
            {
                OnResponsibleChanging(value);
                ReportPropertyChanging("Responsible");
                _Responsible = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Responsible");
                OnResponsibleChanged();
            }
        }
        private global::System.String _Responsible;
        partial void OnResponsibleChanging(global::System.String value);
        partial void OnResponsibleChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CapitalItem
        {
            get
            {
                return _CapitalItem;
            }
            set
            {
                OnCapitalItemChanging(value);
                ReportPropertyChanging("CapitalItem");
                _CapitalItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CapitalItem");
                OnCapitalItemChanged();
            }
        }
        private Nullable<global::System.Boolean> _CapitalItem;
        partial void OnCapitalItemChanging(Nullable<global::System.Boolean> value);
        partial void OnCapitalItemChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CommitDate
        {
            get
            {
                return _CommitDate;
            }
            set
            {
                OnCommitDateChanging(value);
                ReportPropertyChanging("CommitDate");
                _CommitDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CommitDate");
                OnCommitDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CommitDate;
        partial void OnCommitDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCommitDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RevisedDate
        {
            get
            {
                return _RevisedDate;
            }
            set
            {
                OnRevisedDateChanging(value);
                ReportPropertyChanging("RevisedDate");
                _RevisedDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RevisedDate");
                OnRevisedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _RevisedDate;
        partial void OnRevisedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnRevisedDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CompleteDate
        {
            get
            {
                return _CompleteDate;
            }
            set
            {
                OnCompleteDateChanging(value);
                ReportPropertyChanging("CompleteDate");
                _CompleteDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CompleteDate");
                OnCompleteDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CompleteDate;
        partial void OnCompleteDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCompleteDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Comments
        {
            get
            {
                return _Comments;
            }
            set
            {
                OnCommentsChanging(value);
                ReportPropertyChanging("Comments");
                _Comments = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Comments");
                OnCommentsChanged();
            }
        }
        private global::System.String _Comments;
        partial void OnCommentsChanging(global::System.String value);
        partial void OnCommentsChanged();

        #endregion
        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentAssessmentDetail", "Assessment")]
        public Assessment Assessment
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Assessment>("FdpbModel.FK_AssessmentAssessmentDetail", "Assessment").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Assessment>("FdpbModel.FK_AssessmentAssessmentDetail", "Assessment").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Assessment> AssessmentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Assessment>("FdpbModel.FK_AssessmentAssessmentDetail", "Assessment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Assessment>("FdpbModel.FK_AssessmentAssessmentDetail", "Assessment", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentImpactAssessmentDetail", "AssessmentImpact")]
        public AssessmentImpact AssessmentImpact
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentImpact>("FdpbModel.FK_AssessmentImpactAssessmentDetail", "AssessmentImpact").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentImpact>("FdpbModel.FK_AssessmentImpactAssessmentDetail", "AssessmentImpact").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AssessmentImpact> AssessmentImpactReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentImpact>("FdpbModel.FK_AssessmentImpactAssessmentDetail", "AssessmentImpact");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AssessmentImpact>("FdpbModel.FK_AssessmentImpactAssessmentDetail", "AssessmentImpact", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion")]
        public AssessmentQuestion AssessmentQuestion
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentQuestion>("FdpbModel.FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentQuestion>("FdpbModel.FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AssessmentQuestion> AssessmentQuestionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentQuestion>("FdpbModel.FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AssessmentQuestion>("FdpbModel.FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentResponseAssessmentDetail", "AssessmentResponse")]
        public AssessmentResponse AssessmentResponse
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentResponse>("FdpbModel.FK_AssessmentResponseAssessmentDetail", "AssessmentResponse").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentResponse>("FdpbModel.FK_AssessmentResponseAssessmentDetail", "AssessmentResponse").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AssessmentResponse> AssessmentResponseReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentResponse>("FdpbModel.FK_AssessmentResponseAssessmentDetail", "AssessmentResponse");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AssessmentResponse>("FdpbModel.FK_AssessmentResponseAssessmentDetail", "AssessmentResponse", value);
                }
            }
        }

        #endregion
    }
    #endregion
    #endregion



    #region Types
    public class AssessmentHeaderContent
    {
        public string Paragraph { get; set; }
        public string Description { get; set; }
        public SortedDictionary<int, AssessmentSubHeaderContent> SubHeader { get; set; }

        public static bool operator ==(AssessmentHeaderContent x, AssessmentHeaderContent y)
        {
            bool result = true;
            if ((object)x == null || (object)y == null)
                return (object)x == (object)y;

            if (String.Compare(x.Description, y.Description) == 0 && String.Compare(x.Paragraph, y.Paragraph) == 0)
            {
                if (x.SubHeader.Count() != y.SubHeader.Count())
                {
                    result = false;
                    return result;
                }
                //compare the individual sub header results
                foreach (KeyValuePair<int, AssessmentSubHeaderContent> item in x.SubHeader)
                {
                    AssessmentSubHeaderContent xPair = item.Value;
                    int index = item.Key;
                    if (!y.SubHeader.ContainsKey(index))
                        return false;
                    AssessmentSubHeaderContent yPair = y.SubHeader[index];

                    if (xPair != yPair)
                    {
                        result = false;
                        return result;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        public static bool operator !=(AssessmentHeaderContent x, AssessmentHeaderContent y)
        {
            return !(x == y);
        }

        public override bool Equals(object y)
        {
            throw new Exception("Not Implemented");
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class AssessmentQuestionContent
    {
        public string Paragraph { get; set; }
        public string Description { get; set; }

        public static bool operator ==(AssessmentQuestionContent x, AssessmentQuestionContent y)
        {
            bool result = false;
            if ((object)x == null || (object)y == null)
                return (object)x == (object)y;

            if (String.Compare(x.Description, y.Description) == 0 && String.Compare(x.Paragraph, y.Paragraph) == 0)
            {
                result = true;
            }
            return result;
        }

        public static bool operator !=(AssessmentQuestionContent x, AssessmentQuestionContent y)
        {
            return !(x == y);
        }
        public override bool Equals(object y)
        {
            throw new Exception("Not Implemented");
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class AssessmentSubHeaderContent
    {
        public string Paragraph { get; set; }
        public string Description { get; set; }
        public SortedDictionary<int, AssessmentQuestionContent> Question { get; set; }

        public static bool operator ==(AssessmentSubHeaderContent x, AssessmentSubHeaderContent y)
        {
            bool result = true;
            if ((object)x == null || (object)y == null)
                return (object)x == (object)y;

            if (String.Compare(x.Description, y.Description) == 0 && String.Compare(x.Paragraph, y.Paragraph) == 0)
            {
                if (x.Question.Count() != y.Question.Count())
                {
                    result = false;
                    return result;
                }
                //compare the individual question results
                foreach (KeyValuePair<int, AssessmentQuestionContent> item in x.Question)
                {
                    AssessmentQuestionContent xPair = item.Value;
                    int index = item.Key;
                    if (!y.Question.ContainsKey(index))
                        return false;
                    AssessmentQuestionContent yPair = y.Question[index];

                    if (xPair != yPair)
                    {
                        result = false;
                        return result;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        public static bool operator !=(AssessmentSubHeaderContent x, AssessmentSubHeaderContent y)
        {
            return !(x == y);
        }
        public override bool Equals(object y)
        {
            throw new Exception("Not Implemented");
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    #endregion

    public partial class AssessmentDetail
    {
        public AssessmentDetail() { }
        public AssessmentDetail(ref Assessment assessment)
        {
            this.AssessmentDetailId = Guid.NewGuid();
            this.Assessment = assessment;
            FormattedHeader = "?";
        }
        public string FormattedHeader { get; set; }
        public int HeaderIndex
        {
            get
            {
                int result = 0;
                if (this.AssessmentQuestion != null && this.AssessmentQuestion.AssessmentSubHeader != null &&
                    this.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader != null)
                {
                    result = this.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader.Index;
                }

                return result;
            }
        }
        public string HeaderLabel
        {
            get
            {
                string result = "";
                if (this.AssessmentQuestion != null && this.AssessmentQuestion.AssessmentSubHeader != null &&
                    this.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader != null)
                {

                    if (this.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader.Description != null)
                    {
                        result = this.AssessmentQuestion.AssessmentSubHeader.AssessmentHeader.Description;
                    }
                }
                return result;
            }
        }
        public int SubHeaderIndex
        {
            get
            {
                int result = 0;
                if (this.AssessmentQuestion != null && this.AssessmentQuestion.AssessmentSubHeader !=null)
                {
                    result = this.AssessmentQuestion.AssessmentSubHeader.Index;
                }
                return result;
            }
        }
        public string SubHeaderLabel
        {
            get
            {
                string result = "";
                if (this.AssessmentQuestion != null && this.AssessmentQuestion.AssessmentSubHeader != null)
                {

                    if (this.AssessmentQuestion.AssessmentSubHeader.Paragraph != null)
                    {
                        result = this.AssessmentQuestion.AssessmentSubHeader.Paragraph + ". ";

                        if (this.AssessmentQuestion.AssessmentSubHeader.Description != null)
                        {
                            result += this.AssessmentQuestion.AssessmentSubHeader.Description;
                        }
                    }
                }
                return result;
            }
        }
        public string FdaParagraph
        {
            get
            {
                string result = "?";
                if (this.AssessmentQuestion != null)
                {
                    result = this.AssessmentQuestion.Paragraph + " - " + this.AssessmentQuestion.Description;
                }
                return result;
            }
        }
        public string Impact
        {
            set
            { 
            }
            get
            {
                string result = "?";
                if (this.AssessmentImpact != null)
                {
                    result = this.AssessmentImpact.Description;
                }
                return result;
            }
        }
        public bool FullReadiness
        {
            get;
            set;
        }
        public bool PartialReadiness
        {
            get;
            set;
        }
        public bool LittleReadiness
        {
            get;
            set;
        }
        public bool NotApplicable
        {
            get;
            set;
        }
        public string CommentsFormatted
        {
            get
            {
                string result = "";
                if (!String.IsNullOrWhiteSpace(this.Comments))
                {
                    result = "\n" + "( Comments: " +this.Comments + " )";
                }
                return result;
            }
        }
        public string AllDatesFormatted
        {
            get
            {
                string  result = "";
                string cDate = "Commit: ";
                if (this.CommitDate.HasValue)
                {
                    cDate += this.CommitDate.Value.ToShortDateString();
                }
                    cDate += "\n";
                string rDate = "Revised: ";
                if (this.RevisedDate.HasValue)
                {
                    rDate += this.RevisedDate.Value.ToShortDateString();
                }
                    rDate += "\n";
                string coDate = "Complete: ";
                if (this.CompleteDate.HasValue)
                {
                    coDate += this.CompleteDate.Value.ToShortDateString();
                }
                
                result =(cDate)
                    + (rDate)
                    + (coDate);

                return result;
            }
        }
        public decimal Score
        {
            set
            { }
            get
            {
                decimal result = 0.0m;
                if (PartialReadiness == true)
                {
                    result = 0.5m;
                }
                else if (FullReadiness == true)
                {
                    result = 1.0m;
                }
                else
                {//little/no readiness or not applicable
                }
                return result;
            }
        }
    }
}
