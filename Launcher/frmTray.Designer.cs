namespace PrayerTimes.Launcher
{
    partial class frmTray
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTray));
            this.PrayerIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.MainMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrayerTimeParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miAlwaysonTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tooltipTimer = new System.Windows.Forms.Timer(this.components);
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // PrayerIcon
            // 
            this.PrayerIcon.ContextMenuStrip = this.MainMenu;
            this.PrayerIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("PrayerIcon.Icon")));
            this.PrayerIcon.Text = "Prayer Times";
            this.PrayerIcon.Visible = true;
            this.PrayerIcon.DoubleClick += new System.EventHandler(this.PrayerIcon_DoubleClick);
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShow,
            this.toolStripMenuItem6,
            this.toolStripMenuItem3,
            this.toolStripMenuItem5,
            this.toolStripMenuItem4,
            this.toolStripMenuItem1,
            this.toolStripSeparator3,
            this.miSetting,
            this.miPrayerTimeParameters,
            this.toolStripSeparator2,
            this.miAlwaysonTop,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.toolStripMenuItem7,
            this.miExit});
            this.MainMenu.Name = "contextMenuStrip1";
            this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MainMenu.Size = new System.Drawing.Size(195, 286);
            this.MainMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MainMenu_Opening);
            // 
            // miShow
            // 
            this.miShow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.miShow.Image = global::PrayerTimes.Launcher.Properties.Resources.Show;
            this.miShow.Name = "miShow";
            this.miShow.Size = new System.Drawing.Size(194, 22);
            this.miShow.Text = "Show Prayer Times";
            this.miShow.Click += new System.EventHandler(this.miShow_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = global::PrayerTimes.Launcher.Properties.Resources.Book;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem6.Text = "Al-Quran-ul-Kareem";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::PrayerTimes.Launcher.Properties.Resources.Direction;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem3.Text = "Qibla Direction";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = global::PrayerTimes.Launcher.Properties.Resources.Calendar;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem5.Text = "Hijri Calendar";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem4.Text = "Share Prayer Times";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::PrayerTimes.Launcher.Properties.Resources.Excel;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem1.Text = "Export Prayer Timings";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // miSetting
            // 
            this.miSetting.Image = global::PrayerTimes.Launcher.Properties.Resources.appsettings;
            this.miSetting.Name = "miSetting";
            this.miSetting.Size = new System.Drawing.Size(194, 22);
            this.miSetting.Text = "Application Settings";
            this.miSetting.Click += new System.EventHandler(this.miSetting_Click);
            // 
            // miPrayerTimeParameters
            // 
            this.miPrayerTimeParameters.Image = global::PrayerTimes.Launcher.Properties.Resources.Parameter;
            this.miPrayerTimeParameters.Name = "miPrayerTimeParameters";
            this.miPrayerTimeParameters.Size = new System.Drawing.Size(194, 22);
            this.miPrayerTimeParameters.Text = "Prayer Times Parameters";
            this.miPrayerTimeParameters.Click += new System.EventHandler(this.miPrayerTimeParameters_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(191, 6);
            // 
            // miAlwaysonTop
            // 
            this.miAlwaysonTop.Name = "miAlwaysonTop";
            this.miAlwaysonTop.Size = new System.Drawing.Size(194, 22);
            this.miAlwaysonTop.Text = "Always On Top";
            this.miAlwaysonTop.CheckedChanged += new System.EventHandler(this.miAlwaysonTop_CheckedChanged);
            this.miAlwaysonTop.Click += new System.EventHandler(this.miAlwaysonTop_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::PrayerTimes.Launcher.Properties.Resources.Stop;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem2.Text = "Stop Audio";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(191, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Image = global::PrayerTimes.Launcher.Properties.Resources.Info;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItem7.Text = "About!";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // miExit
            // 
            this.miExit.Image = global::PrayerTimes.Launcher.Properties.Resources.cross;
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(194, 22);
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // tooltipTimer
            // 
            this.tooltipTimer.Interval = 60000;
            this.tooltipTimer.Tick += new System.EventHandler(this.tooltipTimer_Tick);
            // 
            // frmTray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(91, 51);
            this.ContextMenuStrip = this.MainMenu;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTray";
            this.Text = "Prayer Times";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTray_FormClosing);
            this.Load += new System.EventHandler(this.frmTray_Load);
            this.MainMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.NotifyIcon PrayerIcon;
        private System.Windows.Forms.ContextMenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem miShow;
        private System.Windows.Forms.ToolStripMenuItem miSetting;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miPrayerTimeParameters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miAlwaysonTop;
        private System.Windows.Forms.Timer tooltipTimer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
    }
}
