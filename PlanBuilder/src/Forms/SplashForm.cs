using System.Drawing;
using System.Windows.Forms;

namespace PlanBuilder.Forms
{
    /// <summary>
    /// The window shown while the main window is built. It is shown on the UI thread and
    /// painted at once, since the main window is built on the same thread.
    /// </summary>
    public class SplashForm : Form
    {
        private static SplashForm c_SplashForm = null;
        private Label labelTitle;

        public SplashForm()
        {
            InitializeComponent();
        }

        public static void ShowSplashScreen()
        {
            if (c_SplashForm != null)
                return;
            c_SplashForm = new SplashForm();
            c_SplashForm.Show();
            c_SplashForm.Refresh();
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (c_SplashForm == null)
                return;
            c_SplashForm.Close();
            c_SplashForm.Dispose();
            c_SplashForm = null;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.SuspendLayout();
            //
            // labelTitle
            //
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
            this.labelTitle.Text = "Plan Builder\n\nLoading...";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            //
            // SplashForm
            //
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 220);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
