/*
 * Keeps the player to one process: the first launch builds Form1 and, once it has loaded, plays
 * the first existing file among its arguments. Each later launch hands its command line to the
 * running instance, which plays that file in the same window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.ApplicationServices;

namespace panda_music_player
{
    /// <summary>
    /// 二重起動を防ぎ、後から起動されたときのファイルは最初のウィンドウで再生する
    /// </summary>
    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        public SingleInstanceController()
        {
            IsSingleInstance = true;
            StartupNextInstance += new StartupNextInstanceEventHandler(this_StartupNextInstance);
        }

        protected override void OnCreateMainForm()
        {
            Form1 form1 = new Form1();
            MainForm = form1;
            // Playing waits for Load, so the form has finished loading before mplay runs.
            form1.Load += delegate { play_arg(form1, CommandLineArgs); };
        }

        void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            play_arg((Form1)MainForm, e.CommandLine);
        }

        //先頭は実行ファイルのパス
        static void play_arg(Form1 form1, IEnumerable<string> args)
        {
            // The first argument that names an existing file is played, and any arguments after it
            // are ignored; if none exists, nothing plays.
            string path = args.Skip(1).FirstOrDefault(File.Exists);
            if (path != null)
            {
                form1.mplay(path);
            }
        }
    }
}
