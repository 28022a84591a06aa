/*
 * Parses, validates and copies one CAVR score row: four item scores (criticality, accessibility,
 * vulnerability, recuperability), a total, a process element text and a contaminant text. The
 * string constructor reads a comma-separated line, checks each score against fixed ranges and
 * throws on the first bad field. Trailing fields are joined back into one process element string
 * and shortened to a fixed maximum length. The copy constructor rounds each score up to an even
 * number and recomputes the total from the rounded values.
 */
using System;
using System.Linq;


namespace PlanBuilderDAL
{
    public class CAVRScoreItem
    {
        /// <summary>
        /// Minimum field count for a parsed line: four item scores, the total, and at least one
        /// process element field.
        /// </summary>
        const int ITEMS_PER_ROW = 6;

        const int MIN_ITEM_SCORE = 0;
        /// <summary>
        /// Bounds are inclusive, so 0 and 10 are both accepted.
        /// </summary>
        const int MAX_ITEM_SCORE = 10;

        const int MIN_TOTAL_SCORE = 0;
        /// <summary>
        /// 40 is the largest possible sum of four items at the maximum of 10.
        /// </summary>
        const int MAX_TOTAL_SCORE = 40;

        /// <summary>
        /// The cap includes the three-character "..." that is added when the text is cut.
        /// </summary>
        const int MAX_PROCESS_STRING_LENGTH = 128;
        
        private int m_Criticality;
        private int m_Accessibility;
        private int m_Vulnerability;
        private int m_Recuperability;
        private int m_Total;
        private string m_ProcessElement;
        private string m_Contaminant;        

        #region Properties
        public int criticality
        {
            get { return m_Criticality; }
            set { m_Criticality = value; }
        }
        public int accessibility
        {
            get { return m_Accessibility; }
            set { m_Accessibility = value; }
        }
        public int vulnerability
        {
            get { return m_Vulnerability; }
            set { m_Vulnerability = value; }
        }
        public int recuperability
        {
            get { return m_Recuperability; }
            set { m_Recuperability = value; }
        }
        public int total
        {
            get { return m_Total; }
            set { m_Total = value; }
        }
        public string processElement
        {
            get { return m_ProcessElement; }
            set { m_ProcessElement = value; }
        }
        public string contaminant
        {
            get { return m_Contaminant; }
            set { m_Contaminant = value; }
        }
        #endregion

        /// <summary>
        /// Gets and initializes a new instance of the CAVRScoreItem class.
        /// </summary>
        public CAVRScoreItem() 
        {
            m_Accessibility = 0;
            m_Criticality = 0;
            m_ProcessElement = "";
            m_Recuperability = 0;
            m_Total = 0;
            m_Vulnerability = 0;
            m_Contaminant = "";
        }

        /// <summary>
        /// Gets and initializes a new instance of the CAVRScoreItem class, from another CAVRScoreItem.
        /// </summary>
        /// <param name="cavrScoreItem">CAVRScoreItem item to be copied</param>
        /// <param name="round">Unused; scores are always rounded up to the nearest even integer</param>
        public CAVRScoreItem(CAVRScoreItem cavrScoreItem, bool round = false)
        {
            // Round up to nearest even integer.
            // (Even Numbers) + (Even Number % 2) = (Same Number)
            // (Odd Numbers) + (Odd Numbers % 2) = (Next Even Number)
            m_Criticality = cavrScoreItem.criticality + cavrScoreItem.criticality % 2;
            m_Accessibility = cavrScoreItem.accessibility + cavrScoreItem.accessibility % 2;
            m_Vulnerability = cavrScoreItem.vulnerability + cavrScoreItem.vulnerability % 2;
            m_Recuperability = cavrScoreItem.recuperability + cavrScoreItem.recuperability % 2;
            // The total comes from the rounded scores, and the source total is ignored. For
            // example, 7, 4, 5 and 10 become 8, 4, 6 and 10, giving 28.
            m_Total = m_Criticality + m_Accessibility + m_Vulnerability + m_Recuperability;
            m_ProcessElement = cavrScoreItem.processElement;
            m_Contaminant = cavrScoreItem.contaminant;
        }

        /// <summary>
        /// Gets and initializes a new instance of the CAVRScoreItem class.
        /// </summary>
        /// <exception cref="System.Exception">
        /// Thrown when line parameter is empty or the wrong format
        /// </exception>
        /// <param name="line">Input line for parsing</param>
        public CAVRScoreItem(string line) 
        {
            // Every failure in this constructor throws the same plain Exception with the message
            // "Error", so callers cannot tell which check failed.
            if ((line == null) || (line.Length == 0))
                throw new System.Exception("Error");

            // Splitting on every comma means commas inside the process element create extra
            // fields, which are rejoined below.
            string[] items = line.Split(',');

            if(items.Count() < ITEMS_PER_ROW)
                throw new System.Exception("Error");

            // TryParse writes straight into the field, and a bad or out-of-range value throws. For
            // example, "10" is accepted, while "11", "-1" or "x" are rejected.
            if((int.TryParse(items[0], out m_Criticality) == false) || 
                (m_Criticality < MIN_ITEM_SCORE) || (MAX_ITEM_SCORE < m_Criticality))
                throw new System.Exception("Error");
            
            if ((int.TryParse(items[1], out m_Accessibility) == false) ||
                (m_Accessibility < MIN_ITEM_SCORE) || (MAX_ITEM_SCORE < m_Accessibility))
                throw new System.Exception("Error");

            if ((int.TryParse(items[2], out m_Vulnerability) == false) ||
                (m_Vulnerability < MIN_ITEM_SCORE) || (MAX_ITEM_SCORE < m_Vulnerability))
                throw new System.Exception("Error");

            if ((int.TryParse(items[3], out m_Recuperability) == false) ||
                (m_Recuperability < MIN_ITEM_SCORE) || (MAX_ITEM_SCORE < m_Recuperability))
                throw new System.Exception("Error");

            // The total is only range-checked. It is not compared with the sum of the four scores.
            if ((int.TryParse(items[4], out m_Total) == false) ||
                (m_Total < MIN_TOTAL_SCORE) || (MAX_TOTAL_SCORE < m_Total))
                throw new System.Exception("Error");

            // This is at least 1, because fewer than six fields were rejected above.
            int processElementCount = (items.Count() - 5);
            
            string processString = "";
            // Blank fields still get their separators. For example, the fields "Mixing", "" and
            // "Tank" produce "Mixing,,Tank".
            for (int i = 0; i < processElementCount; i++)
            {
                if(i > 0)
                    processString += ",";
                // Ignore blanks
                if((items[5 + i] != null) && (items[5 + i].Length > 0))
                    processString += items[5 + i];
            }

            // A 200-character string keeps its first 125 characters plus "...", giving 128. A
            // string of 128 characters or fewer is kept whole.
            if (processString.Length > (MAX_PROCESS_STRING_LENGTH - 3))
                processString = processString.Substring(0, MAX_PROCESS_STRING_LENGTH - 3) + "...";
            
            m_ProcessElement = processString;
            // The line carries no contaminant, so it is always empty after parsing.
            m_Contaminant = "";
        }
    }        
}
