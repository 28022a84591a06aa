/*
 * Declares Entity Framework entities of the self-assessment model and, through assembly-level
 * attributes, the relationships between them. Headers own subheaders and subheaders own questions.
 * Each AssessmentDetail ties to one Assessment and one question, and optionally to a response and
 * an impact. Each Assessment belongs to one version. Navigation properties read and write related
 * entities through the relationship manager, so the relationship and role strings they pass must
 * match the assembly attributes exactly. IsReference contracts let data contract serialization
 * keep shared and cyclic references.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PlanBuilderDAL;

[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentAssessmentDetail", "Assessment", RelationshipMultiplicity.One, typeof(Assessment), "AssessmentDetail", RelationshipMultiplicity.Many, typeof(AssessmentDetail))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentImpactAssessmentDetail", "AssessmentImpact", RelationshipMultiplicity.ZeroOrOne, typeof(AssessmentImpact), "AssessmentDetail", RelationshipMultiplicity.Many, typeof(AssessmentDetail))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentQuestionAssessmentDetail", "AssessmentQuestion", RelationshipMultiplicity.One, typeof(AssessmentQuestion), "AssessmentDetail", RelationshipMultiplicity.Many, typeof(AssessmentDetail))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentResponseAssessmentDetail", "AssessmentResponse", RelationshipMultiplicity.ZeroOrOne, typeof(AssessmentResponse), "AssessmentDetail", RelationshipMultiplicity.Many, typeof(AssessmentDetail))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentVersionAssessment", "AssessmentVersion", RelationshipMultiplicity.One, typeof(AssessmentVersion), "Assessment", RelationshipMultiplicity.Many, typeof(Assessment))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentSubHeaderAssessmentQuestion", "AssessmentSubHeader", RelationshipMultiplicity.One, typeof(AssessmentSubHeader), "AssessmentQuestion", RelationshipMultiplicity.Many, typeof(AssessmentQuestion))]
[assembly: EdmRelationshipAttribute("FdpbModel", "FK_AssessmentHeaderAssessmentSubHeader", "AssessmentHeader", RelationshipMultiplicity.One, typeof(AssessmentHeader), "AssessmentSubHeader", RelationshipMultiplicity.Many, typeof(AssessmentSubHeader))]

namespace PlanBuilderDAL
{
    /// <summary>
    /// The version of the self-assessment that an Assessment was made from.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentVersion")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentVersion : EntityObject
    {
        /// <summary>
        /// The key of a version; each Assessment refers to exactly one version.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentVersionId { get; set; }
    }

    /// <summary>
    /// A response category that an AssessmentDetail can point to.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentResponse")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentResponse : EntityObject
    {
        /// <summary>
        /// The key of a response. An AssessmentDetail may have none, since the response end of that
        /// relationship is ZeroOrOne.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentResponseId { get; set; }
    }

    /// <summary>
    /// The impact rating of an AssessmentDetail.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentImpact")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentImpact : EntityObject
    {
        /// <summary>
        /// The key of an impact; like a response, a detail's impact is optional.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentImpactId { get; set; }

        /// <summary>
        /// A nullable text column, so Description can come back null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Description { get; set; }
    }

    /// <summary>
    /// A self-assessment question, under its subheader.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentQuestion")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentQuestion : EntityObject
    {
        /// <summary>
        /// The key of a question; every AssessmentDetail refers to exactly one question.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentQuestionId { get; set; }

        /// <summary>
        /// Paragraph and Description are both nullable strings, so readers need to handle null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Paragraph { get; set; }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Description { get; set; }

        /// <summary>
        /// XmlSerializer and SOAP serialization skip this property, so only the data contract
        /// carries the subheader. The attribute binds the property to the relationship and to the
        /// AssessmentSubHeader role.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentSubHeaderAssessmentQuestion", "AssessmentSubHeader")]
        public AssessmentSubHeader AssessmentSubHeader
        {
            get
            {
                // Looks up the reference by the qualified name
                // FdpbModel.FK_AssessmentSubHeaderAssessmentQuestion and the target role. Value is
                // null until the subheader is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentSubHeader>("FdpbModel.FK_AssessmentSubHeaderAssessmentQuestion", "AssessmentSubHeader").Value;
            }
            // Assigning Value moves the question under another subheader in the object context;
            // the change reaches the store when the context saves.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentSubHeader>("FdpbModel.FK_AssessmentSubHeaderAssessmentQuestion", "AssessmentSubHeader").Value = value;
            }
        }
    }

    /// <summary>
    /// A subheader of the self-assessment, under its header.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentSubHeader")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentSubHeader : EntityObject
    {
        /// <summary>
        /// The key of a subheader; each question belongs to exactly one subheader.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentSubHeaderId { get; set; }

        /// <summary>
        /// Non-nullable, so a new subheader holds 0 until Index is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int Index { get; set; }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Paragraph { get; set; }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Description { get; set; }

        /// <summary>
        /// The same pattern as the question's subheader link, one level up. The relationship name
        /// and role must match the FK_AssessmentHeaderAssessmentSubHeader attribute.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FdpbModel", "FK_AssessmentHeaderAssessmentSubHeader", "AssessmentHeader")]
        public AssessmentHeader AssessmentHeader
        {
            get
            {
                // Null when no header is loaded for this subheader.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentHeader>("FdpbModel.FK_AssessmentHeaderAssessmentSubHeader", "AssessmentHeader").Value;
            }
            // Setting Value replaces the subheader's header; setting null detaches it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AssessmentHeader>("FdpbModel.FK_AssessmentHeaderAssessmentSubHeader", "AssessmentHeader").Value = value;
            }
        }
    }

    /// <summary>
    /// A header of the self-assessment.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FdpbModel", Name = "AssessmentHeader")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class AssessmentHeader : EntityObject
    {
        /// <summary>
        /// The key of a header, the root of the header, subheader and question hierarchy.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid AssessmentHeaderId { get; set; }

        /// <summary>
        /// A non-nullable int that defaults to 0 on a new header.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int Index { get; set; }

        /// <summary>
        /// Nullable, like the other Description columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Description { get; set; }
    }
}
