/*
 * Pairs a display text with a value, both fixed at construction and exposed read-only.
 */
namespace PlanBuilder.Controls
{
    public class ComboBoxItem
    {
        private string valueField;
        private string textField;
        public string Value
        {
            get { return valueField; }
        }
        public string Text
        {
            get { return textField; }
        }
        /// <summary>
        /// Takes text first, then value; swapped arguments exchange them unnoticed.
        /// </summary>
        public ComboBoxItem(string text, string value)
        {
            this.valueField = value;
            this.textField = text;
        }
    }
}
