/*
 * Builds the subheading dialog: below the bold title, a heading label, then a one-line name box
 * and three-line description and explanation boxes, and last the delete warning without a
 * confirming box. The warning stays hidden until LabelWarningVisible is set. A caller sets the
 * title and heading, fills or locks the boxes, and reads the three texts back.
 */
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// Edits or deletes a subheading (an ingredient): its label, its question's description and
    /// explanation.
    /// </summary>
    public class EditGuidanceSubHeadingForm : EditGuidanceForm
    {
        private readonly Label labelHeading;
        private readonly TextBox textBoxSubHeader;
        private readonly TextBox textBoxDescription;
        private readonly TextBox textBoxExplanation;

        public EditGuidanceSubHeadingForm()
        {
            // Added right after the title, so the heading shows second and the boxes follow it.
            this.labelHeading = AddLabel();
            this.textBoxSubHeader = AddTextBox("Name:", 1);
            this.textBoxDescription = AddTextBox("Description:", 3);
            this.textBoxExplanation = AddTextBox("Explanation:", 3);
            // False adds only the warning label. No property here reads the confirming box, and
            // because it is never placed on this form, LabelWarningVisible's change to it shows
            // nothing.
            AddWarning(false);
        }

        public string LabelHeading
        {
            set { this.labelHeading.Text = value; }
        }

        /// <summary>
        /// Writes the base form's bold title label.
        /// </summary>
        public string LabelSubHeader
        {
            set { this.labelTitle.Text = value; }
        }

        public string TextBoxSubHeaderText
        {
            get { return this.textBoxSubHeader.Text; }
            set { this.textBoxSubHeader.Text = value; }
        }

        public string TextBoxDescriptionText
        {
            get { return this.textBoxDescription.Text; }
            set { this.textBoxDescription.Text = value; }
        }

        public string TextBoxExplanationText
        {
            get { return this.textBoxExplanation.Text; }
            set { this.textBoxExplanation.Text = value; }
        }

        public bool TextBoxSubHeaderReadOnly
        {
            set { this.textBoxSubHeader.ReadOnly = value; }
        }

        public bool TextBoxDescriptionReadOnly
        {
            set { this.textBoxDescription.ReadOnly = value; }
        }

        public bool TextBoxExplanationReadOnly
        {
            set { this.textBoxExplanation.ReadOnly = value; }
        }
    }
}
