/*
 * Logs a startup banner with the machine name, then turns the command-line arguments into a
 * case-insensitive key/value map, stored in the static arguments field for the main window to
 * read. Pairs that cannot be added are logged raw rather than stopping startup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace TEST_WPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static Dictionary<string, string> arguments;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            LogFile.lf.Append("================================================");
            LogFile.lf.Append("PROGRAM STARTED" + Environment.NewLine);
            LogFile.lf.Append("COMPUTER NAME: ");
            LogFile.lf.Append(Environment.MachineName + Environment.NewLine);
            Get_Arguments();
        }
        private void Get_Arguments()
        {
            LogFile.lf.Append("ARGUMENTS LIST: ");
            var argsList = Environment.GetCommandLineArgs();
            var comparer = StringComparer.OrdinalIgnoreCase;
            Dictionary<string, string> dictionary = new Dictionary<string, string>(comparer);
            // Starts at 1 to skip the executable path, so -Deadline X -Topmost true gives the
            // pairs (1,2) and (3,4). A trailing key with no value throws on the index read, and a
            // repeated key throws on Add. Both land in the catch, and a repeated key keeps its
            // first value.
            for (int i = 1; i < argsList.Length; i+=2) 
            {
                try
                {
                    dictionary.Add(argsList[i], argsList[i + 1]);
                    string arg = argsList[i] + ": " + argsList[i + 1];
                    LogFile.lf.Append(arg);
                }
                catch
                {
                    LogFile.lf.Append("Unable to process arguments:");
                    try
                    {
                        LogFile.lf.Append(argsList[i]);
                    }
                    catch {}
                    try
                    {
                        LogFile.lf.Append(argsList[i + 1]);
                    }
                    catch { }
                }
            }
            arguments = dictionary;
            LogFile.lf.Append("");
        }
    }
}
