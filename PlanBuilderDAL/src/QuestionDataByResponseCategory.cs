/*
 * Holds one row of question results for a response category, as a position, category text, count
 * and decimal points, each kept in a plain backing field.
 */
using System;

namespace PlanBuilderDAL
{
    public class QuestionDataByResponseCategory
    {
        private int _index;
        private string _responseCategory;
        private int _count;
        private decimal _points;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The setter stores any string, null included, without checks.
        /// </summary>
        public string ResponseCategory
        {
            get { return _responseCategory; }
            set { _responseCategory = value; }
        }
        
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Decimal keeps fractional points exact; negative or zero values pass through unchecked,
        /// as with Count.
        /// </summary>
        public decimal Points
        {
            get { return _points; }
            set { _points = value; }
        }
    }
}
