using System;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Plain holder for scoring and mitigation values. Setters do no checking, so null strings and
    /// any integer scores are accepted as given.
    /// </summary>
    public class BusinessRules
    {
        private int m_ToolScore;
        private int m_CarvScore;
        private string m_ToolMitigation;
        private string m_CarvProcessElement;

        private String m_ThirdPartyMitigationContent;
        private Guid m_ThirdPartyMitigationCategoryID;
        private Guid m_ThirdPartyMitigationContentID;
        private Guid m_ThirdPartyMitigationNodeID;
        private Guid m_QuestionID;

        /// <summary>
        /// Construct this class and initialize()
        /// </summary>
        public BusinessRules()
        {
            // Defaults are zero scores, empty strings and Guid.Empty identifiers, so a new
            // instance never returns null until a caller assigns null.
            m_ToolScore = 0;
            m_CarvScore = 0;
            m_ToolMitigation = "";
            m_CarvProcessElement = "";
            m_ThirdPartyMitigationContent = "";
            // Guid.Empty is the "not yet assigned" value for every identifier here. Callers that
            // test for an unset ID should compare against Guid.Empty rather than null.
            m_ThirdPartyMitigationCategoryID = Guid.Empty;
            m_ThirdPartyMitigationNodeID = Guid.Empty;
            m_ThirdPartyMitigationContentID = Guid.Empty;
            m_QuestionID = Guid.Empty;
        }

        /// <summary>
        /// Get or Set the Carv Process Element
        /// </summary>
        public String carvProcessElement
        {
            get
            {
                return m_CarvProcessElement;
            }
            set
            {
                m_CarvProcessElement = value;
            }
        }

        /// <summary>
        /// Get or Set the Carv Score Element.
        /// </summary>
        public Int32 carvScore
        {
            get
            {
                return m_CarvScore;
            }
            set
            {
                m_CarvScore = value;
            }
        }

        /// <summary>
        /// Get or set the QuestionID element.
        /// </summary>
        public Guid questionID
        {
            get
            {
                return m_QuestionID;
            }
            set
            {
                m_QuestionID = value;
            }
        }

        /// <summary>
        /// Get or set the category ID for the mitigation element.
        /// </summary>
        public Guid thirdPartyMitigationCategoryID
        {
            get
            {
                return m_ThirdPartyMitigationCategoryID;
            }
            set
            {
                m_ThirdPartyMitigationCategoryID = value;
            }
        }

        /// <summary>
        /// Get or set the Mitigation Element Content.
        /// </summary>
        public String thirdPartyMitigationContent
        {
            get
            {
                return m_ThirdPartyMitigationContent;
            }
            set
            {
                m_ThirdPartyMitigationContent = value;
            }
        }

        /// <summary>
        /// Get or set the third party content ID
        /// </summary>
        public Guid thirdPartyMitigationContentID
        {
            get
            {
                return m_ThirdPartyMitigationContentID;
            }
            set
            {
                m_ThirdPartyMitigationContentID = value;
            }
        }

        /// <summary>
        /// Get or Set the Third Party Mitigation Node ID
        /// </summary>
        public Guid thirdPartyMitigationNodeID
        {
            get
            {
                return m_ThirdPartyMitigationNodeID;
            }
            set
            {
                m_ThirdPartyMitigationNodeID = value;
            }
        }

        /// <summary>
        /// Get or set the tool mitigation.
        /// </summary>
        public String toolMitigation
        {
            get
            {
                return m_ToolMitigation;
            }
            set
            {
                m_ToolMitigation = value;
            }
        }

        /// <summary>
        /// Get or Set the Tool Score.
        /// </summary>
        public Int32 toolScore
        {
            get
            {
                return m_ToolScore;
            }
            set
            {
                m_ToolScore = value;
            }
        }
    }
}
