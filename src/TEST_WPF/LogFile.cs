/*
 * Appends timestamped lines to a per-machine log on the local disk and to a copy on a network
 * share. It can also create an empty per-machine marker file on the share. One static instance,
 * lf, is shared by the app and the main window.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Windows;

namespace TEST_WPF
{
    public class LogFile
    {
        public string logLocal = @"C:\W11UpgradeNotification\W11UpgradeNotificationGUI_" + Environment.MachineName + ".log";
        public string logRemote = @"\\logserver.example\DML\Logs\W11UpgradeNotificationV2\" + Environment.MachineName + ".log";
        public string logDeploymentMissing = @"\\logserver.example\DML\Logs\W11UpgradeNotificationV2\MissingDeployment\" + Environment.MachineName;
        public static LogFile lf = new LogFile();

        public void Append(string msg)
        {
            string datetime = DateTime.Now.ToString("yyyy.MM.dd HH:mm");
            msg = datetime + "  |  " + msg;
            // Each write is tried on its own, so a missing folder or an unreachable share loses
            // only that copy and never throws to the caller.
            try
            {
                File.AppendAllText(logLocal, msg + Environment.NewLine);
            }
            catch { }
            try
            {
                File.AppendAllText(logRemote, msg + Environment.NewLine);
            }
            catch { }
        }
        public void MissingDeployment()
        {
            try
            {
                if (!File.Exists(logDeploymentMissing)) 
                {
                    FileStream fs = File.Create(logDeploymentMissing);
                    fs.Close();
                }
            }
            catch { }
        }
    }
}
