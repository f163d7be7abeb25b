/*
 * Starts the Windows Forms program with visual styles and default text rendering, then passes all
 * command-line arguments, executable path first, to a SingleInstanceController.
 */
using System;
using System.Windows.Forms;

namespace panda_music_player
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string[] args = Environment.GetCommandLineArgs();
            SingleInstanceController controller = new SingleInstanceController();
            controller.Run(args);
        }
    }
}
