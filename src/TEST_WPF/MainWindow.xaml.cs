/*
 * Drives the notification window. At construction it reads the argument map built at startup and
 * picks a notification type: available when -Available is true, required when -Deadline is
 * present, otherwise default. It then overwrites the subheading and tile texts to match. The type
 * later decides what the tile buttons open. Clicks, drags, dismissal and minimising are logged,
 * and a -Topmost true argument puts the window back on top when it loses activation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace TEST_WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Copied from App.arguments when the window is built, so Get_Arguments must already have
        /// run. If the map is null, each lookup below throws and is caught, which gives type
        /// default and leaves the texts untouched.
        /// </summary>
        Dictionary<string, string> dictionary = App.arguments;
        /// <summary>
        /// Set once in the constructor to available, required or default. The tile handlers branch
        /// on it, and any other value makes Tile2 and Tile3 do nothing.
        /// </summary>
        public string type;

        public MainWindow()
        {
            InitializeComponent();
            // Type must be set before processArguments runs, because that method reads it to
            // choose the texts.
            type = GetNotificationType();
            processArguments();
            // Gives the element named Border keyboard focus when the window opens.
            Border.Focus();
        }
        private string GetNotificationType()
        {
            try
            {
                string available;
                // Keys match case-insensitively through the map's comparer, and -Available true
                // wins over -Deadline. For example, -available TRUE -Deadline X yields available,
                // while -Available false -Deadline X yields required.
                if (dictionary.TryGetValue("-Available", out available) && string.Equals(available, "true", System.StringComparison.OrdinalIgnoreCase))
                {
                    return "available";
                }
                else if (dictionary.ContainsKey("-Deadline"))
                {
                    return "required";
                }
                else
                {
                    return "default";
                }
            }
            catch { return "default"; }
        }
        private void processArguments()
        {
            // try to write notification
            try
            {

                // Type default makes no changes, so the texts defined in the XAML stay. Any
                // exception, such as a failing cast of the application's main window, is swallowed
                // and skips the remaining assignments.
                if (type == "available")
                {
                    string writtenHeading = "Windows 11 is now available to upgrade on your computer";
                    ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = writtenHeading;
                    ((MainWindow)Application.Current.MainWindow).subHeading1Text.Text = "";
                    LogFile.lf.Append("SUBHEADING: ");
                    LogFile.lf.Append(writtenHeading + Environment.NewLine);
                    ((MainWindow)Application.Current.MainWindow).tile2Heading.Text = "Windows 11 Preparation Guide";
                    ((MainWindow)Application.Current.MainWindow).tile2Caption.Text = "Your preparation checklist before the upgrade";
                    ((MainWindow)Application.Current.MainWindow).tile3Heading.Text = "Upgrade Now";
                    ((MainWindow)Application.Current.MainWindow).tile3Caption.Text = "View option to upgrade at your convenience before the forced-upgrade deadline";
                }
                else if (type == "required")
                {
                    string deadline;
                    // A required type implies that -Deadline exists, so this lookup succeeds. Its
                    // raw string is shown unparsed beside the label.
                    if (dictionary.TryGetValue("-Deadline", out deadline))
                    {
                        string writtenHeading = "Your computer will automatically upgrade on: ";
                        ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = writtenHeading;
                        ((MainWindow)Application.Current.MainWindow).subHeading1Text.Text = deadline;
                        LogFile.lf.Append("SUBHEADING: ");
                        LogFile.lf.Append("Your computer will automatically upgrade on: " + deadline + Environment.NewLine);
                    }

                    ((MainWindow)Application.Current.MainWindow).tile2Heading.Text = "Windows 11 Preparation Guide";
                    ((MainWindow)Application.Current.MainWindow).tile2Caption.Text = "Your preparation checklist before the upgrade";
                    ((MainWindow)Application.Current.MainWindow).tile3Heading.Text = "Upgrade Now";
                    ((MainWindow)Application.Current.MainWindow).tile3Caption.Text = "View option to upgrade at your convenience before the forced-upgrade deadline";

                }
            }
            catch {}
        }
        /// <summary>
        /// When -Deadline is present, writes the deadline label and value and returns the combined
        /// text. Without the key it leaves the UI alone but still returns the fallback sentence. On
        /// an exception it shows and returns the fallback.
        /// </summary>
        private string WriteDeadline()
        {
            string fallbackSubheading = "Your computer will automatically upgrade in the coming days";
            string writtenSubheading = fallbackSubheading;
            try
            {
                string deadline;
                if (dictionary.TryGetValue("-Deadline", out deadline))
                {
                    string writtenHeading = "Your computer will automatically upgrade on: ";
                    ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = writtenHeading;
                    ((MainWindow)Application.Current.MainWindow).subHeading1Text.Text = deadline;
                    writtenSubheading = writtenHeading + deadline;
                    LogFile.lf.Append("SUBHEADING: ");
                    LogFile.lf.Append("Your computer will automatically upgrade on: " + deadline + Environment.NewLine);
                }
            }
            catch
            {
                ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = fallbackSubheading;
                writtenSubheading = fallbackSubheading;
                LogFile.lf.Append("SUBHEADING: ");
                LogFile.lf.Append(fallbackSubheading + Environment.NewLine);
            }
            return writtenSubheading;
        }
        /// <summary>
        /// Shows the available heading with an empty value line and returns that heading. If
        /// setting the controls throws, it puts the fallback text on the label and returns the
        /// fallback instead.
        /// </summary>
        private string WriteAvailableNotification()
        {
            string writtenSubheading = "Windows 11 is now available to upgrade on your computer";
            try
            {
                ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = writtenSubheading;
                ((MainWindow)Application.Current.MainWindow).subHeading1Text.Text = "";
                LogFile.lf.Append("SUBHEADING: ");
                LogFile.lf.Append(writtenSubheading + Environment.NewLine);
            }
            catch 
            {
                string fallbackSubheading = "Your computer will automatically upgrade in the coming days";
                ((MainWindow)Application.Current.MainWindow).subHeading1Label.Text = fallbackSubheading;
                writtenSubheading = fallbackSubheading;
                LogFile.lf.Append("SUBHEADING: ");
                LogFile.lf.Append(fallbackSubheading + Environment.NewLine);
            }
            return writtenSubheading;
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Logged for any button press, though only the left button starts DragMove, which
            // moves the window with the mouse.
            LogFile.lf.Append("WINDOW MOVED");
            // Check if LeftButton (essentially any left mouseclick) is pressed, then call DragMove to simulate dragging title bar.  
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            LogFile.lf.Append("WINDOW DISMISSED");
            this.Close();
        }
        private void Tile1_Click(object sender, RoutedEventArgs e)
        {
            // Windows 11 (SharePoint)
            ProcessStartInfo sharepointInfo = new ProcessStartInfo
            {
                FileName = "https://intranet.example/sites/Windows11Upgrade/SitePages/Home.aspx",
                UseShellExecute = true
            };
            // UseShellExecute makes the address open through the shell's default handler instead
            // of being run as an executable. The log line is written only after Start returns.
            Process.Start(sharepointInfo);
            LogFile.lf.Append("TILE 1 CLICKED: WINDOWS 11 SHAREPOINT");
        }
        private void Tile2_Click(object sender, RoutedEventArgs e)
        {
            // Default type launches the client executable with its page argument and ignores
            // launch failures. The other two types open the preparation guide page instead,
            // matching the tile texts set in processArguments.
            if (type == "default")
            {
                ProcessStartInfo softwarecenterProcessInfo = new ProcessStartInfo();
                softwarecenterProcessInfo.FileName = @"C:\WINDOWS\CCM\ClientUX\SCClient.exe";
                softwarecenterProcessInfo.Arguments = @"softwarecenter:Page=OSD";
                try { Process.Start(softwarecenterProcessInfo); }
                catch { };
                LogFile.lf.Append("TILE 2 CLICKED: UPGRADE NOW");
            }
            else if (type == "available" || type == "required")
            {
                ProcessStartInfo guideInfo = new ProcessStartInfo
                {
                    FileName = "https://intranet.example/sites/Windows11Upgrade/SitePages/Info%20for%20staff.aspx",
                    UseShellExecute = true
                };
                Process.Start(guideInfo);
                LogFile.lf.Append("TILE 2 CLICKED: PREPARATION GUIDE");
            }
        }
        private void Tile3_Click(object sender, RoutedEventArgs e)
        {
            // In default type, tile 3 acts as a request: its texts change, the click is logged,
            // and an empty marker named after the machine is created on the share. Repeated clicks
            // leave an existing marker alone. The other types launch the client executable, as
            // tile 2 does in default type.
            if (type == "default")
            {
                ((MainWindow)Application.Current.MainWindow).tile3Heading.Text = "Upgrade Requested";
                ((MainWindow)Application.Current.MainWindow).tile3Caption.Text = "Windows 11 Upgrade will be available shortly. Check Software Center > Operating Systems after approximately 2 hours";
                LogFile.lf.Append("TILE 3 CLICKED: MISSING DEPLOYMENT");
                LogFile.lf.MissingDeployment();
            }
            else if (type == "available" || type == "required")
            {
                ProcessStartInfo softwarecenterProcessInfo = new ProcessStartInfo();
                softwarecenterProcessInfo.FileName = @"C:\WINDOWS\CCM\ClientUX\SCClient.exe";
                softwarecenterProcessInfo.Arguments = @"softwarecenter:Page=OSD";
                try { Process.Start(softwarecenterProcessInfo); }
                catch { };
                LogFile.lf.Append("TILE 3 CLICKED: UPGRADE NOW");
            }
        }
        private void Window_Deactivated(object sender, EventArgs e)
        {
            try 
            {
                string arg;
                // Only -Topmost true makes losing activation set Topmost. A missing map or key
                // leaves the window's Topmost as it was.
                if (dictionary.TryGetValue("-Topmost", out arg) && string.Equals(arg, "true", System.StringComparison.OrdinalIgnoreCase))
                {
                    Window mainWindow = (Window)sender;
                    mainWindow.Topmost = true;
                }
            }
            catch { }
        }
        private void Window_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Unlike Window_Deactivated, this sets Topmost whenever an element inside the window
            // loses keyboard focus, regardless of -Topmost.
            Window mainWindow = (Window)sender;
            mainWindow.Topmost = true;
        }

        private void btnMinimise_Click(object sender, RoutedEventArgs e)
        {
            LogFile.lf.Append("WINDOW MINIMISED");
            WindowState = WindowState.Minimized;
        }
    }
}
