/*
 * Allows only one running copy by taking a system-wide named mutex. While holding it, the code
 * creates HgAssist and runs a Windows Forms message loop with no main form, then releases the
 * mutex once the loop ends.
 */
namespace hgAssist
{
    using System;
    using System.Windows.Forms;
    using System.Threading;
    using HgCli;

    static class Program
    {

        [STAThread]
        static void Main()
        {
            using (Mutex liveTest = new Mutex(false, "HgAssist"))
            {
                bool isLocked = false;

                try
                {
                    try
                    {
                        // Waits up to one second for the mutex. The result is false when another
                        // process already holds it.
                        isLocked = liveTest.WaitOne(1000, false);

                        if (!isLocked)
                        {
                            MessageBox.Show(
                                "HgAssist is already running", "HgAssist", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                            return;
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        // ignored, if program crashed that mutex is abandoned
                    }
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    new HgAssist();

                    // With no form passed in, the loop keeps running until Application.Exit is
                    // called.
                    Application.Run();
                }
                finally
                {
                    // Releases only when this process acquired the mutex, because ReleaseMutex
                    // throws for a mutex the thread does not own.
                    if (isLocked)
                        liveTest.ReleaseMutex();
                }
            }
        }
    }
}
