/*
 * Starts the Windows Forms application on the main form unless another process with the same name
 * is already running, in which case it only shows a message and exits.
 */
using System;

using System.Windows.Forms;
using System.Diagnostics;

namespace PostcardMaker
{
    static class Program
    {
        [STAThread]
        static bool TestSiDejaLance()
        {
            Process CurrentProcess = Process.GetCurrentProcess();
            Process[] AllProcesses = Process.GetProcesses();

            foreach (Process ProgInList in AllProcesses)
            {
                // The current process is skipped by its Id, and any other process sharing its
                // process name counts as an already running copy.
                if (CurrentProcess.Id != ProgInList.Id && CurrentProcess.ProcessName == ProgInList.ProcessName)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!TestSiDejaLance())
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            else
                MessageBox.Show("Postcard Maker is already launched!");
        }
    }
}
