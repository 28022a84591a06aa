/*
 * Builds the question dialog on the shared guidance layout: below the base form's bold title it
 * adds a plain heading label, then three three-line boxes for the question, description and sample
 * plan content, in that order. A caller sets the title, heading and box texts, can lock any box,
 * and reads the three texts back.
 */
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// Adds, duplicates, edits or deletes a question: its statement, description and sample plan
    /// content.
    /// </summary>
    public class EditGuidanceContentForm : EditGuidanceForm
    {
        private readonly Label labelHeading;
        private readonly TextBox textBoxQuestion;
        private readonly TextBox textBoxDescription;
        private readonly TextBox textBoxSamplePlanContent;

        public EditGuidanceContentForm()
        {
            // Added just after the title placed by the base constructor, so the heading shows
            // second and the three boxes follow in call order.
            this.labelHeading = AddLabel();
            this.textBoxQuestion = AddTextBox("Question:", 3);
            this.textBoxDescription = AddTextBox("Description:", 3);
            this.textBoxSamplePlanContent = AddTextBox("Sample plan content:", 3);
        }

        public string LabelHeading
        {
            set { this.labelHeading.Text = value; }
        }

        public string LabelQuestion
        {
            // Writes the base form's bold title label, not a label held by this class.
            set { this.labelTitle.Text = value; }
        }

        public string TextBoxQuestionText
        {
            get { return this.textBoxQuestion.Text; }
            set { this.textBoxQuestion.Text = value; }
        }

        public string TextBoxDescriptionText
        {
            get { return this.textBoxDescription.Text; }
            set { this.textBoxDescription.Text = value; }
        }

        public string TextBoxSamplePlanContentText
        {
            get { return this.textBoxSamplePlanContent.Text; }
            set { this.textBoxSamplePlanContent.Text = value; }
        }

        /// <summary>
        /// A read-only box still shows its text and lets it be selected and copied, but not edited.
        /// </summary>
        public bool TextBoxQuestionReadOnly
        {
            set { this.textBoxQuestion.ReadOnly = value; }
        }

        public bool TextBoxDescriptionReadOnly
        {
            set { this.textBoxDescription.ReadOnly = value; }
        }

        public bool TextBoxSamplePlanContentReadOnly
        {
            set { this.textBoxSamplePlanContent.ReadOnly = value; }
        }
    }
}
