/*
 * Builds a fixed-size modal dialog from plain strings: the constructor lays out the controls,
 * chooses an icon image and adds buttons through AddButton, each carrying the DialogResult the
 * dialog closes with. AddButton also assigns the Enter and Escape buttons, so the order of calls
 * decides which one Enter presses.
 */
using System.Drawing;
using System.Windows.Forms;
using PlanBuilder.Properties;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// The program's message box. buttons is "OK", "OKCancel", "YesCancel" or "YesNoCancel";
    /// icon is "Error", "Warning", "Information" or "Question". ShowDialog returns the pressed
    /// button.
    /// </summary>
    public class MessageB : Form
    {
        private PictureBox pictureBoxIcon;
        private Label labelText;
        private FlowLayoutPanel flowLayoutPanelButtons;

        public MessageB(string text, string caption, string buttons, string icon)
        {
            // Must run first: it creates the label, picture box and panel that the following lines
            // write to.
            InitializeComponent();
            this.Icon = Resources.Icon;
            this.Text = caption;
            this.labelText.Text = text;

            Icon image;
            switch (icon)
            {
                case "Error": image = Resources.Error; break;
                case "Warning": image = Resources.Warning; break;
                case "Information": image = Resources.Info1; break;
                case "Question": image = Resources.QuestionIcon; break;
                // Any other icon string, including null, falls back to the default resource image.
                default: image = Resources.Default; break;
            }
            this.pictureBoxIcon.Image = image.ToBitmap();

            // The panel flows right to left, so the last button added stands leftmost.
            switch (buttons)
            {
                case "OKCancel":
                    AddButton("Cancel", DialogResult.Cancel);
                    AddButton("OK", DialogResult.OK);
                    break;
                case "YesCancel":
                    AddButton("Cancel", DialogResult.Cancel);
                    AddButton("Yes", DialogResult.Yes);
                    break;
                case "YesNoCancel":
                    AddButton("Cancel", DialogResult.Cancel);
                    AddButton("No", DialogResult.No);
                    AddButton("Yes", DialogResult.Yes);
                    break;
                // Any other buttons string, including "OK" and null, gives a single OK button.
                default:
                    AddButton("OK", DialogResult.OK);
                    break;
            }
        }

        private void AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.Name = "button" + text;
            button.DialogResult = result;
            this.flowLayoutPanelButtons.Controls.Add(button);
            if (result == DialogResult.Cancel)
                this.CancelButton = button;
            // Each added button becomes AcceptButton in turn, so the last one added, the leftmost
            // OK or Yes, answers Enter; Escape is bound only when a Cancel button exists.
            this.AcceptButton = button;
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new PictureBox();
            this.labelText = new Label();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.SuspendLayout();
            //
            // pictureBoxIcon
            //
            this.pictureBoxIcon.Location = new Point(12, 12);
            this.pictureBoxIcon.Size = new Size(32, 32);
            //
            // labelText
            //
            this.labelText.Location = new Point(56, 12);
            this.labelText.Size = new Size(316, 80);
            //
            // flowLayoutPanelButtons
            //
            this.flowLayoutPanelButtons.Dock = DockStyle.Bottom;
            this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Height = 36;
            //
            // MessageB
            //
            this.ClientSize = new Size(384, 136);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
