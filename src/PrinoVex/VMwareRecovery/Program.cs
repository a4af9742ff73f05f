/*
 * Starts the application as a single instance. If another process with the same name exists, it
 * shows an alert and Main returns. Otherwise the splash form runs in its own message loop, and
 * once that loop ends the main window runs in a second one.
 */
using System;
using System.Windows.Forms;
using PrinoVex.VMwareRecovery.View;

namespace PrinoVex.VMwareRecovery
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            if (CheckIfAppRunning())
            {
                GalneVan.Tools.SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Another instance of the application is already running.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Splash objSpalsh = new Splash();

            Application.Run(objSpalsh);
            Application.Run(new OutlookStyleUI());
        }

        private static bool CheckIfAppRunning()
        {
            bool returnValue = false;
            try
            {
                string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(processName);
                // The list includes the current process, so a count above one means another
                // instance exists; with one other instance running the count is 2. If the lookup
                // throws, the result stays false and startup continues.
                if (myProcesses.Length > 1)
                    returnValue = true;
            }
            catch (Exception) { }
            return returnValue;
        }
    }
}
