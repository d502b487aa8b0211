/*
 * A fixed-size About dialog that fills its labels from the running assembly's name and version and
 * tints its background for the White or LightGreen theme.
 */
namespace PrayerTimes
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using Settings;

    /// <summary>
    /// The program's name and version, read from the assembly.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Button cmdClose;

        public frmAbout()
        {
            this.InitializeComponent();
            if (Config.appConfig.AppTheme == ThemeType.White)
                this.BackColor = Color.White;
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                this.BackColor = Color.LightGreen;
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            this.lblName.Text = assembly.Name;
            this.lblVersion.Text = "Version " + assembly.Version;
        }

        /// <summary>
        /// One button is both accept and cancel button, so Enter and Esc both close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            this.lblName.Location = new Point(12, 15);
            this.lblName.Size = new Size(296, 30);
            this.lblVersion.Location = new Point(12, 50);
            this.lblVersion.Size = new Size(296, 20);
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Location = new Point(233, 85);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.AcceptButton = this.cmdClose;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(320, 120);
            this.Controls.AddRange(new Control[] { this.lblName, this.lblVersion, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
