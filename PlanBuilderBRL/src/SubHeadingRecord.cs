/*
 * Plain data holder that pairs an id string with a label string through read-write properties,
 * with no validation or defaults.
 */
namespace PlanBuilderBRL
{
    public class SubHeadingRecord
    {
        private string id1;

        public string id
        {
            get { return id1; }
            set { id1 = value; }
        }

        public string label
        {
            get { return label1; }
            set { label1 = value; }
        }

        private string label1;
    }
}
