/*
 * Maps the Assessment entity of the FdpbModel Entity Framework model and derives readiness
 * statistics from its related AssessmentDetail rows. Each scalar setter wraps its assignment in
 * ReportPropertyChanging and ReportPropertyChanged so the change tracker records edits. The two
 * relationships are reached through the entity's RelationshipManager. The computed properties
 * re-enumerate AssessmentDetails on every read and count rows by their NotApplicable,
 * FullReadiness, PartialReadiness and LittleReadiness flags. Results are labelled from
 * _responseCategories indexed by the _response enum. Score turns TotalPoints and
 * TotalPossibleQuestions into a percentage.
 */
namespace PlanBuilderDAL
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// EdmEntityType binds the class to the model's Assessment entity type. DataContract with
    /// IsReference=true makes data-contract serialization write objects by reference, so an entity
    /// reached twice, or through a cycle, is emitted once.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FdpbModel", Name="Assessment")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Assessment : EntityObject
    {
        private System.Guid _AssessmentId;

        /// <summary>
        /// The enum values 0 to 3 are used as array indexes into _responseCategories, so both must
        /// list categories in the same order. That order is NA "N/A", FULL "Full Readiness",
        /// PARTIAL "Partial Readiness" and NONE "Little/No Readiness". Reordering either one
        /// mislabels every total.
        /// </summary>
        private enum _response {NA, FULL, PARTIAL, NONE};

        private string[] _responseCategories = { "N/A", "Full Readiness", "Partial Readiness", "Little/No Readiness" };

        /// <summary>
        /// Leaves every field at its default: strings null, dates at DateTime.MinValue, no related
        /// entities. CreateAssessment builds on this constructor.
        /// </summary>
        public Assessment()
        {
        }

        /// <summary>
        /// Prepares a new assessment for the given version. It gets a fresh key and empty rather
        /// than null strings. Date is cut to midnight today, while FirstComplete and LastModified
        /// keep the time of day. Sequence starts at 1. Assigning AssessmentVersion goes through the
        /// relationship manager, which relates the two entities.
        /// </summary>
        public Assessment(ref AssessmentVersion version)
        {
            AssessmentId = System.Guid.NewGuid();
            this.AssessmentVersion = version;
            Company = "";
            this.SiteLocation = "";
            this.SecurityManager = "";
            this.Auditor = "";

            this.Date = System.DateTime.Now.Date;
            this.FirstComplete = System.DateTime.Now;
            this.LastModified = System.DateTime.Now;
            Sequence = 1;
        }

        public System.Collections.Generic.List<QuestionDataByResponseCategory> QuestionDataByResponseCategoryList
        {
            get
            {
                // Builds four rows in enum order, each holding its index, its label, the number of
                // details with that flag set, and its points. A full-readiness detail is worth 1,
                // a partial one is worth 0.5, and N/A and little readiness are worth 0. Example: 3
                // full and 2 partial details give Points 3.00 and 1.00.
                System.Collections.Generic.List<QuestionDataByResponseCategory> questionDataByResponseCategory = new System.Collections.Generic.List<QuestionDataByResponseCategory>();

                QuestionDataByResponseCategory naQuestionData = new QuestionDataByResponseCategory();
                naQuestionData.Index = (int)_response.NA;
                naQuestionData.ResponseCategory = _responseCategories[(int)_response.NA];
                // Each category is counted on its own flag. A detail with more than one flag set
                // is therefore counted in each matching row.
                naQuestionData.Count = AssessmentDetails.Where(i => i.NotApplicable).Count();
                naQuestionData.Points = 0.00M;

                QuestionDataByResponseCategory fullQuestionData = new QuestionDataByResponseCategory();
                fullQuestionData.Index = (int)_response.FULL;
                fullQuestionData.ResponseCategory = _responseCategories[(int)_response.FULL];
                fullQuestionData.Count = AssessmentDetails.Where(i => i.FullReadiness).Count();
                fullQuestionData.Points = fullQuestionData.Count * 1.00M;

                QuestionDataByResponseCategory partialQuestionData = new QuestionDataByResponseCategory();
                partialQuestionData.Index = (int)_response.PARTIAL;
                partialQuestionData.ResponseCategory = _responseCategories[(int)_response.PARTIAL];
                partialQuestionData.Count = AssessmentDetails.Where(i => i.PartialReadiness).Count();
                partialQuestionData.Points = partialQuestionData.Count * 0.50M;

                QuestionDataByResponseCategory littleQuestionData = new QuestionDataByResponseCategory();
                littleQuestionData.Index = (int)_response.NONE;
                littleQuestionData.ResponseCategory = _responseCategories[(int)_response.NONE];
                littleQuestionData.Count = AssessmentDetails.Where(i => i.LittleReadiness).Count();
                littleQuestionData.Points = 0.00M;

                questionDataByResponseCategory.Add(naQuestionData);
                questionDataByResponseCategory.Add(fullQuestionData);
                questionDataByResponseCategory.Add(partialQuestionData);
                questionDataByResponseCategory.Add(littleQuestionData);

                return questionDataByResponseCategory;
            }
        }
        
        public int TotalQuestions
        {
            get
            {
                // Counts details with at least one of the four flags set. A detail counts once
                // however many flags it has, a detail with no flag is left out, and the result is
                // 0 when the collection is null.
                int total = 0;
                if (AssessmentDetails != null)
                {

                    total = AssessmentDetails.Where(i => i.NotApplicable || i.LittleReadiness || i.PartialReadiness || i.FullReadiness).Count();
                }

                return total;
            }
        }

        public System.Collections.Generic.Dictionary<string, int> TotalQuestionsByResponse
        {
            get
            {
                // Keys are the category labels, added in the order N/A, Full, Partial, Little/No.
                // When AssessmentDetails is null the result is an empty dictionary, not null. The
                // four labels are distinct, so Add never meets a duplicate key.
                System.Collections.Generic.Dictionary<string, int> totals = new System.Collections.Generic.Dictionary<string, int>();
                if (AssessmentDetails != null)
                {
                    int count = AssessmentDetails.Where(i => i.NotApplicable).Count();
                    totals.Add(_responseCategories[(int)_response.NA], count);

                    count = AssessmentDetails.Where(i => i.FullReadiness).Count();
                    totals.Add(_responseCategories[(int)_response.FULL], count);

                    count = AssessmentDetails.Where(i => i.PartialReadiness).Count();
                    totals.Add(_responseCategories[(int)_response.PARTIAL], count);

                    count = AssessmentDetails.Where(i => i.LittleReadiness).Count();
                    totals.Add(_responseCategories[(int)_response.NONE], count);
                }

                return totals;
            }
        }

        public int TotalPossibleQuestions
        {
            get
            {
                // Same as TotalQuestions but without N/A, which makes this the denominator for
                // Score. A detail marked only N/A does not count against the assessment.
                int total = 0;
                if (AssessmentDetails != null)
                {

                    total = AssessmentDetails.Where(i => i.LittleReadiness || i.PartialReadiness || i.FullReadiness).Count();
                }

                return total;
            }
        }

        public decimal TotalPoints
        {
            get
            {
                // Full-readiness details contribute their own Score values, while each partial
                // detail adds a fixed 0.5 whatever its Score. Example: full details scored 1 and 1
                // plus three partial details give 2 + 1.5 = 3.5. Sum over no rows yields 0.
                decimal total = 0.0M;
                if (AssessmentDetails != null)
                {
                    total += AssessmentDetails.Where(i => i.FullReadiness).Sum(i => i.Score);
                    total += AssessmentDetails.Where(i => i.PartialReadiness).Count() * 0.5M;
                }

                return total;
            }
        }

        public System.Collections.Generic.Dictionary<string, decimal> TotalPointsByResponse
        {
            get
            {
                // Both the full and the partial figures are sums of each detail's Score. The
                // partial figure therefore equals TotalPoints' partial share only when every
                // partial detail scores 0.5. The N/A and Little/No entries are fixed at 0.
                System.Collections.Generic.Dictionary<string, decimal> totals = new System.Collections.Generic.Dictionary<string,decimal>();
                if (AssessmentDetails != null)
                {
                    totals.Add(_responseCategories[(int)_response.NA], 0.0M);

                    decimal pointTotal = AssessmentDetails.Where(i => i.FullReadiness).Sum(i => i.Score);
                    totals.Add(_responseCategories[(int)_response.FULL], pointTotal);

                    pointTotal = AssessmentDetails.Where(i => i.PartialReadiness).Sum(i => i.Score);
                    totals.Add(_responseCategories[(int)_response.PARTIAL], pointTotal);

                    totals.Add(_responseCategories[(int)_response.NONE], 0.0M);
                }

                return totals;
            }
        }

        public decimal Score
        {
            get
            {
                // Gives the percentage of achievable points. With TotalPoints 2.5 and 4 possible
                // questions, (2.5 / 4) × 100 = 62.5. The guard returns 0 instead of dividing by
                // zero when no detail carries a readiness flag. TotalPoints is decimal, so the
                // fraction is kept rather than truncated.
                decimal score = 0.0M;
                if (TotalPossibleQuestions > 0)
                {
                    score = (TotalPoints / TotalPossibleQuestions) * 100.0M;
                }

                return score;
            }
        }

        /// <summary>
        /// Create a new Assessment object.
        /// </summary>
        /// <param name="assessmentId">Initial value of the AssessmentId property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="sequence">Initial value of the Sequence property.</param>
        /// <param name="assessmentVersionId">Initial value of the AssessmentVersionId property.</param>
        public static Assessment CreateAssessment(global::System.Guid assessmentId, global::System.DateTime date, int sequence, global::System.Guid assessmentVersionId)
        {
            // Sets only the non-nullable scalar properties. Strings stay null, and no
            // AssessmentVersion entity is attached; only its AssessmentVersionId value is set.
            Assessment assessment = new Assessment();
            assessment.AssessmentId = assessmentId;
            assessment.Date = date;
            assessment.Sequence = sequence;
            assessment.AssessmentVersionId = assessmentVersionId;
            return assessment;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid AssessmentId
        {
            get
            {
                return this._AssessmentId;
            }
            set
            {
                // Only the key setter skips an unchanged value. Every other setter below reports
                // changing and changed even when the new value equals the old one.
                if (this._AssessmentId != value)
                {
                    this.ReportPropertyChanging("AssessmentId");
                    this._AssessmentId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("AssessmentId");
                }
            }
        }
        private global::System.DateTime _Date;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                // The changing and changed reports bracket the assignment so the tracker can see
                // the old value before it is replaced.
                this.ReportPropertyChanging("Date");
                this._Date = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Date");
            }
        }
        private int _Sequence;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Sequence
        {
            get
            {
                return this._Sequence;
            }
            set
            {
                this.ReportPropertyChanging("Sequence");
                this._Sequence = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Sequence");
            }
        }
        private string _Company;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Company
        {
            get
            {
                return this._Company;
            }
            set
            {
                this.ReportPropertyChanging("Company");
                // SetValidValue's second argument true declares the string nullable, so null is
                // accepted. The same holds for the other string properties.
                this._Company = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Company");
            }
        }
        private string _SiteLocation;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SiteLocation
        {
            get
            {
                return this._SiteLocation;
            }
            set
            {
                this.ReportPropertyChanging("SiteLocation");
                this._SiteLocation = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SiteLocation");
            }
        }
        private string _SecurityManager;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SecurityManager
        {
            get
            {
                return this._SecurityManager;
            }
            set
            {
                this.ReportPropertyChanging("SecurityManager");
                this._SecurityManager = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SecurityManager");
            }
        }
        private string _Auditor;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Auditor
        {
            get
            {
                return this._Auditor;
            }
            set
            {
                this.ReportPropertyChanging("Auditor");
                this._Auditor = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Auditor");
            }
        }
        private System.Guid _AssessmentVersionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid AssessmentVersionId
        {
            get
            {
                return this._AssessmentVersionId;
            }
            set
            {
                this.ReportPropertyChanging("AssessmentVersionId");
                this._AssessmentVersionId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AssessmentVersionId");
            }
        }
        /// <summary>
        /// Nullable, so FirstComplete and LastModified may be null here, unlike Date, which always
        /// holds a value.
        /// </summary>
        private Nullable<global::System.DateTime> _FirstComplete;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> FirstComplete
        {
            get
            {
                return this._FirstComplete;
            }
            set
            {
                this.ReportPropertyChanging("FirstComplete");
                this._FirstComplete = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FirstComplete");
            }
        }
        private Nullable<global::System.DateTime> _LastModified;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                this.ReportPropertyChanging("LastModified");
                this._LastModified = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastModified");
            }
        }
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related rows out of XML and SOAP output, while
        /// DataMember keeps them in data-contract serialization. The getter fetches the
        /// FK_AssessmentAssessmentDetail collection that every computed total above reads. The
        /// setter attaches a supplied collection and ignores null.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentAssessmentDetail", "AssessmentDetail")]
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<AssessmentDetail> AssessmentDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AssessmentDetail>("FdpbModel.FK_AssessmentAssessmentDetail", "AssessmentDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AssessmentDetail>("FdpbModel.FK_AssessmentAssessmentDetail", "AssessmentDetail", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentVersionAssessment", "AssessmentVersion")]        
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public AssessmentVersion AssessmentVersion
        {
            get
            {
                // Returns the entity at the other end of the reference, or null when none is set
                // or loaded. Assigning Value relates the entities, or removes the relation when
                // the value is null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentVersion>("FdpbModel.FK_AssessmentVersionAssessment", "AssessmentVersion").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentVersion>("FdpbModel.FK_AssessmentVersionAssessment", "AssessmentVersion").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can Load it or read its EntityKey.
        /// Browsable(false) hides it from property grids, and the setter ignores null.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AssessmentVersion> AssessmentVersionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentVersion>("FdpbModel.FK_AssessmentVersionAssessment", "AssessmentVersion");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AssessmentVersion>("FdpbModel.FK_AssessmentVersionAssessment", "AssessmentVersion", value);
                }
            }
        }
    }
}
