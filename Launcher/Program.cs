/*
 * Starts the tray application only when this copy can take both the named mutex and the loopback
 * port, each tried for about one second. The first copy sets the shared Config to a database file
 * under the user's application data folder and asks ResourceControl to check it. It runs frmTray
 * only when that check returns exactly "OK"; otherwise it shows the returned text and exits. A
 * later copy either silently clears a pending Restart flag or tells the user the program is
 * already running.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PrayerTimes.Resources;
using PrayerTimes.Settings;

namespace PrayerTimes.Launcher
{
    internal static class Program
    {
        /// <summary>
        /// Створення єдиного екземпляру програми
        /// </summary>
        private static readonly Mutex _single = new Mutex(false, "{4PTBFF23-A35E-F0AB-3189-C81203BCAFF1}");

        /// <summary>
        /// Mono keeps a named mutex within one process, so a listening port on this machine's
        /// loopback, which only one process can hold, marks the running copy as well. Like the
        /// mutex wait, it is tried for up to one second.
        /// </summary>
        private static TcpListener _instancePort;

        private static bool HoldInstancePort()
        {
            // Ten tries with 100 ms pauses make the one-second limit; a SocketException means the
            // port is taken, so the loop waits and retries.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    _instancePort = new TcpListener(IPAddress.Loopback, 47213);
                    _instancePort.Start();
                    // The listener stays in the static field, so the port remains held while Main
                    // runs.
                    return true;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Головна точка входу програми
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Because of &&, the port is tried only after the mutex is won.
            if (_single.WaitOne(1000, true) && HoldInstancePort())
            {
                try
                {
                    Config.WorkingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PrileLor\\PrayerTimes\\";
                    // This is built from WorkingFolder, so WorkingFolder must be set first.
                    Config.appConfig.connection = "data source=" + Config.WorkingFolder + "loc.ptd";
                    String message = ResourceControl.CheckAndUpdateDatabase(Config.WorkingFolder);
                    if (message == "OK")
                    {
                        Application.EnableVisualStyles();
                        Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
                        Application.SetCompatibleTextRenderingDefault(false);
                        Application.Run(new frmTray());
                    }
                    else
                    {
                        MessageBox.Show(message + "\nApplication will now close.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.ExitThread();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // This runs after the tray form closes or after an error, so a later start can
                    // win the mutex.
                    _single.ReleaseMutex();
                }
            }
            else
            {
                // When Restart reads "true", the flag is reset and no message is shown; a missing
                // setting defaults to "false".
                if (Convert.ToBoolean(Config.ReadSettings("Application", "Restart", "false")))
                {
                    Config.WriteSettings("Application", "Restart", "false");
                }
                else
                {
                    MessageBox.Show(Application.ProductName + " is already running.", "Already Running", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Application.ExitThread();
            }
        }
    }
}
