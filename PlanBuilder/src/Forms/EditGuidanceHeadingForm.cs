/*
 * Builds the supplier heading dialog: a one-line name box, then a four-line comment box that stays
 * hidden with its caption until LabelCommentVisible is set, then the delete warning with its
 * confirming box. Both warning controls stay hidden until LabelWarningVisible is set, and
 * ChkboxWarningChecked reports whether the box was ticked.
 */
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// Edits or deletes a supplier heading: its name and comment. A delete goes ahead only when
    /// the warning box is ticked.
    /// </summary>
    public class EditGuidanceHeadingForm : EditGuidanceForm
    {
        private readonly TextBox textBoxHeader;
        private readonly Label labelComment;
        private readonly TextBox textBoxComment;

        public EditGuidanceHeadingForm()
        {
            this.textBoxHeader = AddTextBox("Name:", 1);
            this.textBoxComment = AddTextBox("Comments:", 4);
            // AddTextBox keeps the caption label in the box's Tag, and this cast takes it back so
            // LabelCommentVisible can hide or show both together.
            this.labelComment = (Label)this.textBoxComment.Tag;
            this.labelComment.Visible = false;
            this.textBoxComment.Visible = false;
            // True adds the confirming box as well as the warning. Both are added last, so they
            // sit below the text boxes.
            AddWarning(true);
        }

        public string LabelHeader
        {
            set { this.labelTitle.Text = value; }
        }

        public string TextBoxHeaderText
        {
            get { return this.textBoxHeader.Text; }
            set { this.textBoxHeader.Text = value; }
        }

        public string TextBoxCommentText
        {
            get { return this.textBoxComment.Text; }
            set { this.textBoxComment.Text = value; }
        }

        public bool TextBoxHeaderReadOnly
        {
            set { this.textBoxHeader.ReadOnly = value; }
        }

        public bool TextBoxCommentReadOnly
        {
            set { this.textBoxComment.ReadOnly = value; }
        }

        public bool LabelCommentVisible
        {
            set
            {
                this.labelComment.Visible = value;
                this.textBoxComment.Visible = value;
            }
        }

        public bool ChkboxWarningChecked
        {
            get { return this.checkBoxWarning.Checked; }
        }
    }
}
