/*
 * Settings dialog that loads the shared configuration object into its controls, lets the user edit
 * it, and writes it back only when Save passes validation. The constructor first recolours the
 * form for the current theme, then fills each control from Config.appConfig; CheckedChanged
 * handlers cascade from the prayer-alert box to the audio box to the five per-prayer boxes, which
 * enable or disable the dependent controls. Browse buttons put chosen audio paths into read-only
 * text boxes, and play buttons preview them through one shared media player that is stopped when
 * the form closes. Saving copies every control back into Config.appConfig, calls
 * Config.WriteApplicationSettings, and sets DialogResult.OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using PrayerTimes.Data;
using PrayerTimes.Settings;

namespace PrayerTimes
{
    ///<summary>
    /// Description of frmAppsettings.
    ///</summary>
    public partial class frmAppsettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created on the first preview click and shared by all five play buttons, so starting one
        /// preview replaces whatever is playing; the stop button sets it back to null.
        /// </summary>
        private WMPLib.WindowsMediaPlayer player;

        /// <summary>
        /// Applies the theme colours before loading values, and the load order matters because
        /// setting Checked raises the cascading handlers below.
        /// </summary>
        public frmAppsettings()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // Only group boxes placed directly on the form, and only their direct children, are
            // recoloured; controls inside a group box nested in another group box are not visited
            // by these loops.
            if (Config.appConfig.AppTheme == ThemeType.White)
            {
                BackColor = Color.White;
                foreach (var grp in this.Controls.OfType<GroupBox>())
                {
                    foreach (var cmb in grp.Controls.OfType<ComboBox>())
                    {
                        cmb.BackColor = Color.White;
                    }
                    foreach (var dtp in grp.Controls.OfType<DateTimePicker>())
                    {
                        dtp.CalendarMonthBackground = Color.White;
                    }
                    foreach (var txt in grp.Controls.OfType<TextBox>())
                    {
                        txt.BackColor = Color.White;
                    }
                }
            }
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
            {
                BackColor = Color.LightGreen;
                foreach (var grp in this.Controls.OfType<GroupBox>())
                {
                    foreach (var cmb in grp.Controls.OfType<ComboBox>())
                    {
                        cmb.BackColor = Color.LightGreen;
                    }
                    foreach (var dtp in grp.Controls.OfType<DateTimePicker>())
                    {
                        dtp.CalendarMonthBackground = Color.LightGreen;
                    }
                    foreach (var txt in grp.Controls.OfType<TextBox>())
                    {
                        txt.BackColor = Color.LightGreen;
                    }
                }
            }

            // Binding the enum values makes SelectedItem a ThemeType, which lets the Save handler
            // cast it straight back to the enum.
            cmbTheme.DataSource = Enum.GetValues(typeof(ThemeType));
            cmbTheme.SelectedItem = Config.appConfig.AppTheme;
            // Setting this raises chkPrayerTimes_CheckedChanged only if the value changes from the
            // unchecked default; that handler copies the value into chkAudio, so the stored audio
            // setting has to be applied afterwards.
            chkPrayerTimes.Checked = Config.appConfig.EnableAlert;
            chkStartwithWindows.Checked = Config.appConfig.StartWithWindows;
            chkStartupDisplay.Checked = Config.appConfig.StartUpDisplay;
            cmbAdjustHijridate.Text = Config.appConfig.AdjustHijriDays.ToString();
            cmbHijriMonthLanguage.SelectedIndex = Config.appConfig.HijriMonthLanguage;
            chkHijriDateMaghrib.Checked = Config.appConfig.HijriAtMaghrib;
            cmbTimeFormat.SelectedIndex = Config.appConfig.TimeFormat;
            chkPrayerTimes.Checked = Config.appConfig.EnableAlert;
            // Applied after the prayer-alert box so it is not overwritten by that handler, and
            // before the per-prayer boxes because unchecking it clears all five.
            chkAudio.Checked = Config.appConfig.EnableAudioAlert;

            chkDurood.Checked = Config.appConfig.Durood;
            chkDua.Checked = Config.appConfig.Duaa;
            // Each of these raises its prayer's handler when it becomes checked, enabling that
            // prayer's browse and play buttons.
            chkFajr.Checked = Config.appConfig.FajrAudio;
            chkZuhr.Checked = Config.appConfig.ZuhrAudio;
            chkAsr.Checked = Config.appConfig.AsrAudio;
            chkMaghrib.Checked = Config.appConfig.MaghribAudio;
            chkIsha.Checked = Config.appConfig.IshaAudio;

            txtFajr.Text = Config.appConfig.FajrAudioFile;
            txtZuhr.Text = Config.appConfig.ZuhrAudioFile;
            txtAsr.Text = Config.appConfig.AsrAudioFile;
            txtMaghrib.Text = Config.appConfig.MaghribAudioFile;
            txtIsha.Text = Config.appConfig.IshaAudioFile;

            chkCustomAlert.Checked = Config.appConfig.CustomAlert;
            // The picker shows only hours and minutes, so just the time-of-day part of the
            // returned value matters.
            dtZuhrTime.Value = getFixedZuhrTime();
            // A stored value of 0 means no adjustment: the box stays unchecked and the minutes
            // list stays disabled, while any other value, for example -15, checks the box, which
            // enables the list before its text is set to "-15".
            chkClockAdjust.Checked = Config.appConfig.ClockAdjustMinutes != 0;
            cmbClockAdjust.Text = Config.appConfig.ClockAdjustMinutes.ToString();
        }

        /// <summary>
        /// Builds a string from today's date in "dd-MMM-yyyy" form plus the stored "HH:mm" text and
        /// parses it with the current culture; a stored "12:30" yields today at 12:30.
        /// </summary>
        private DateTime getFixedZuhrTime()
        {
            DateTime ft;
            try
            {
                ft = DateTime.Now;
                ft = ft.Date;
                ft = DateTime.Parse(ft.ToString("dd-MMM-yyyy") + " " + Config.appConfig.FixedZuhrTime);
            }
            catch
            {
                ft = DateTime.Now;
                ft = ft.Date;
                ft = DateTime.Parse(ft.ToString("dd-MMM-yyyy") + " " + "13:00");
            }
            return ft;
        }

        /// <summary>
        /// Also runs when Enter is pressed, because this button is the form's accept button.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Only the first prayer that has audio checked but no file chosen is reported;
            // DialogResult is left unchanged so the dialog stays open for correction.
            if (chkFajr.Checked && txtFajr.Text == "")
            {
                MessageBox.Show("Please Select Audio alert files for all selected audio alerts.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (chkZuhr.Checked && txtZuhr.Text == "")
            {
                MessageBox.Show("Please Select Audio alert files for all selected audio alerts.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (chkAsr.Checked && txtAsr.Text == "")
            {
                MessageBox.Show("Please Select Audio alert files for all selected audio alerts.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (chkMaghrib.Checked && txtMaghrib.Text == "")
            {
                MessageBox.Show("Please Select Audio alert files for all selected audio alerts.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (chkIsha.Checked && txtIsha.Text == "")
            {
                MessageBox.Show("Please Select Audio alert files for all selected audio alerts.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The cast relies on the combo box being bound to ThemeType values in the
                // constructor.
                Config.appConfig.AppTheme = (ThemeType)cmbTheme.SelectedItem;
                Config.appConfig.StartWithWindows = chkStartwithWindows.Checked;
                Config.appConfig.StartUpDisplay = chkStartupDisplay.Checked;
                Config.appConfig.AdjustHijriDays = Convert.ToInt32(cmbAdjustHijridate.Text);
                Config.appConfig.HijriMonthLanguage = cmbHijriMonthLanguage.SelectedIndex;
                Config.appConfig.HijriAtMaghrib = chkHijriDateMaghrib.Checked;
                Config.appConfig.TimeFormat = cmbTimeFormat.SelectedIndex;
                Config.appConfig.EnableAlert = chkPrayerTimes.Checked;
                Config.appConfig.EnableAudioAlert = chkAudio.Checked;

                Config.appConfig.Durood = chkDurood.Checked;
                Config.appConfig.Duaa = chkDua.Checked;
                Config.appConfig.FajrAudio = chkFajr.Checked;
                Config.appConfig.ZuhrAudio = chkZuhr.Checked;
                Config.appConfig.AsrAudio = chkAsr.Checked;
                Config.appConfig.MaghribAudio = chkMaghrib.Checked;
                Config.appConfig.IshaAudio = chkIsha.Checked;

                Config.appConfig.FajrAudioFile = txtFajr.Text;
                Config.appConfig.ZuhrAudioFile = txtZuhr.Text;
                Config.appConfig.AsrAudioFile = txtAsr.Text;
                Config.appConfig.MaghribAudioFile = txtMaghrib.Text;
                Config.appConfig.IshaAudioFile = txtIsha.Text;

                Config.appConfig.CustomAlert = chkCustomAlert.Checked;
                // Saved in the same "HH:mm" form that getFixedZuhrTime appends when reading it
                // back.
                Config.appConfig.FixedZuhrTime = dtZuhrTime.Value.ToString("HH:mm");
                // The text is always one of the list's signed multiples of 5, or "0" after the
                // adjustment box is unchecked, so "-15" is stored as -15.
                Config.appConfig.ClockAdjustMinutes = Convert.ToInt32(cmbClockAdjust.Text);
                // Persists the settings only after every field above has been copied into the
                // shared object.
                Config.WriteApplicationSettings();

                // Setting DialogResult on a modal form closes it, which also raises the
                // FormClosing handler that stops any preview.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closing here also passes through FrmAppsettingsFormClosing, so any preview stops as
        /// well.
        /// </summary>
        void CmdCancelClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void txtLat_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        void txtLog_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        static bool IsNumeric(string s)
        {
            decimal d = 0;
            return decimal.TryParse(s, out d);
        }

        /// <summary>
        /// Ties the browse and play buttons to this prayer's checkbox; the four handlers after it
        /// do the same for their own prayers.
        /// </summary>
        void ChkFajrCheckedChanged(object sender, EventArgs e)
        {
            if (chkFajr.Checked)
                cmdFajr.Enabled = true;
            else
                cmdFajr.Enabled = false;
            if (chkFajr.Checked)
                cmdFajrAudio.Enabled = true;
            else
                cmdFajrAudio.Enabled = false;
        }

        void ChkZuhrCheckedChanged(object sender, EventArgs e)
        {
            if (chkZuhr.Checked)
                cmdZuhr.Enabled = true;
            else
                cmdZuhr.Enabled = false;
            if (chkZuhr.Checked)
                cmdZuhrAudio.Enabled = true;
            else
                cmdZuhrAudio.Enabled = false;
        }

        void ChkAsrCheckedChanged(object sender, EventArgs e)
        {
            if (chkAsr.Checked)
                cmdAsr.Enabled = true;
            else
                cmdAsr.Enabled = false;
            if (chkAsr.Checked)
                cmdAsrAudio.Enabled = true;
            else
                cmdAsrAudio.Enabled = false;
        }

        void Maghrib_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMaghrib.Checked)
                cmdMaghrib.Enabled = true;
            else
                cmdMaghrib.Enabled = false;
            if (chkMaghrib.Checked)
                cmdMaghribAudio.Enabled = true;
            else
                cmdMaghribAudio.Enabled = false;
        }

        void ChkIshaCheckedChanged(object sender, EventArgs e)
        {
            if (chkIsha.Checked)
                cmdIsha.Enabled = true;
            else
                cmdIsha.Enabled = false;
            if (chkIsha.Checked)
                cmdIshaAudio.Enabled = true;
            else
                cmdIshaAudio.Enabled = false;
        }

        /// <summary>
        /// The path box is read-only, so this dialog is the only way the user can change it;
        /// cancelling keeps the previous path, and the dialog opens in the Azaan folder beside the
        /// executable.
        /// </summary>
        void CmdFajrClick(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Azaan",
                Filter = "Audio Files|*.mp3;*.wav;*.mp2;*.aac;*.asx;*.wm;*.wma;*.wmx",
                DefaultExt = ".mp3"
            };
            var r = ofd.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                txtFajr.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Same as CmdFajrClick but writes the chosen path to txtZuhr; the three handlers after it
        /// do the same for their own prayers.
        /// </summary>
        void CmdZuhrClick(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Azaan",
                Filter = "Audio Files|*.mp3;*.wav;*.mp2;*.aac;*.asx;*.wm;*.wma;*.wmx",
                DefaultExt = ".mp3"
            };
            var r = ofd.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                txtZuhr.Text = ofd.FileName;
            }
        }

        void CmdAsrClick(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Azaan",
                Filter = "Audio Files|*.mp3;*.wav;*.mp2;*.aac;*.asx;*.wm;*.wma;*.wmx",
                DefaultExt = ".mp3"
            };
            var r = ofd.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                txtAsr.Text = ofd.FileName;
            }
        }

        void CmdMaghribClick(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Azaan",
                Filter = "Audio Files|*.mp3;*.wav;*.mp2;*.aac;*.asx;*.wm;*.wma;*.wmx",
                DefaultExt = ".mp3"
            };
            var r = ofd.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                txtMaghrib.Text = ofd.FileName;
            }
        }

        void CmdIshaClick(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Azaan",
                Filter = "Audio Files|*.mp3;*.wav;*.mp2;*.aac;*.asx;*.wm;*.wma;*.wmx",
                DefaultExt = ".mp3"
            };
            var r = ofd.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                txtIsha.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Nothing happens when the path is empty or the file no longer exists; otherwise the
        /// shared player is created if needed and pointed at the file.
        /// </summary>
        void CmdFajrAudioClick(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(txtFajr.Text))
            {
                if (player == null) player = new WMPLib.WindowsMediaPlayer();
                player.URL = txtFajr.Text;
                player.controls.play();
            }
        }

        /// <summary>
        /// Copying the value into chkAudio raises chkAudio_CheckedChanged, so unchecking here also
        /// unchecks and disables every per-prayer audio control.
        /// </summary>
        void chkPrayerTimes_CheckedChanged(object sender, EventArgs e)
        {
            chkAudio.Checked = chkPrayerTimes.Checked;
            chkAudio.Enabled = chkPrayerTimes.Checked;
            chkCustomAlert.Enabled = chkPrayerTimes.Checked;
            // The Zuhr time picker is enabled only when both this box and the custom-alert box are
            // checked; with alerts on and custom alert off it stays disabled.
            if (chkPrayerTimes.Checked)
                dtZuhrTime.Enabled = chkCustomAlert.Checked;
            else
                dtZuhrTime.Enabled = chkPrayerTimes.Checked;
        }

        /// <summary>
        /// Same as CmdFajrAudioClick but plays the Zuhr path; the next three handlers do the same
        /// for their own prayers.
        /// </summary>
        void CmdZuhrAudioClick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(txtZuhr.Text))
            {
                if (player == null) player = new WMPLib.WindowsMediaPlayer();
                player.URL = txtZuhr.Text;
                player.controls.play();
            }
        }

        void CmdAsrAudioClick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(txtAsr.Text))
            {
                if (player == null) player = new WMPLib.WindowsMediaPlayer();
                player.URL = txtAsr.Text;
                player.controls.play();
            }
        }

        void CmdMaghribAudioClick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(txtMaghrib.Text))
            {
                if (player == null) player = new WMPLib.WindowsMediaPlayer();
                player.URL = txtMaghrib.Text;
                player.controls.play();
            }
        }

        void CmdIshaAudioClick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(txtIsha.Text))
            {
                if (player == null) player = new WMPLib.WindowsMediaPlayer();
                player.URL = txtIsha.Text;
                player.controls.play();
            }
        }

        /// <summary>
        /// Stops playback and drops the player, so the next play click creates a new one.
        /// </summary>
        void CmdPauseClick(object sender, EventArgs e)
        {
            if (player == null) return;
            player.controls.stop();
            player = null;
        }

        /// <summary>
        /// The browse buttons and per-prayer boxes follow this master box, while each play button
        /// follows its own prayer's checkbox.
        /// </summary>
        void chkAudio_CheckedChanged(object sender, EventArgs e)
        {
            chkDurood.Enabled = chkAudio.Checked;
            chkDua.Enabled = chkAudio.Checked;
            chkFajr.Enabled = chkAudio.Checked;
            chkZuhr.Enabled = chkAudio.Checked;
            chkAsr.Enabled = chkAudio.Checked;
            chkMaghrib.Enabled = chkAudio.Checked;
            chkIsha.Enabled = chkAudio.Checked;
            cmdFajr.Enabled = chkAudio.Checked;
            cmdZuhr.Enabled = chkAudio.Checked;
            cmdAsr.Enabled = chkAudio.Checked;
            cmdMaghrib.Enabled = chkAudio.Checked;
            cmdIsha.Enabled = chkAudio.Checked;
            cmdFajrAudio.Enabled = chkFajr.Checked;
            cmdZuhrAudio.Enabled = chkZuhr.Checked;
            cmdAsrAudio.Enabled = chkAsr.Checked;
            cmdMaghribAudio.Enabled = chkMaghrib.Checked;
            cmdIshaAudio.Enabled = chkIsha.Checked;
            // Clearing the five boxes raises their handlers, which then disable their browse and
            // play buttons as well.
            if (!chkAudio.Checked)
            {
                chkFajr.Checked = false;
                chkZuhr.Checked = false;
                chkAsr.Checked = false;
                chkMaghrib.Checked = false;
                chkIsha.Checked = false;
            }
        }

        /// <summary>
        /// Runs on every close path, including Save, Cancel and the title-bar button, so a preview
        /// does not keep playing after the dialog is gone.
        /// </summary>
        void FrmAppsettingsFormClosing(object sender, FormClosingEventArgs e)
        {
            if (player != null) player.controls.stop();
        }

        void chkCustomAlert_CheckedChanged(object sender, EventArgs e)
        {
            // When prayer alerts are off, the picker stays disabled whatever this box says.
            if (chkPrayerTimes.Checked)
                dtZuhrTime.Enabled = chkCustomAlert.Checked;
        }

        void ChkClockAdjustCheckedChanged(object sender, EventArgs e)
        {
            cmbClockAdjust.Enabled = chkClockAdjust.Checked;
            // Resetting to "0" means an unchecked box is saved as zero minutes, which matches the
            // constructor treating 0 as unchecked.
            if (!chkClockAdjust.Checked)
                cmbClockAdjust.Text = "0";
        }
    }
}
