/*
 * Main player window. mplay starts an external mplayer process for one audio file and gathers the
 * other audio files in its folder and the file's tracks from the database. mplayer's identify
 * output sets the audio format, records the play and shows the length. stp ends the current
 * process and runs before each new play and on close. The X, V and U keys open the list, info and
 * cover windows, each given this form.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace panda_music_player
{
    public partial class Form1 : Form
    {
        public string current_movie_path = "";
        public string ID_AUDIO_FORMAT = "";
        /// <summary>
        /// 0:フォルダ 1:DB 2:検索 3:履歴 4:ランキング 5:トラック
        /// </summary>
        public int lists_type = 1;
        public ArrayList folder_movie_lists;
        public ArrayList ranking_movie_lists;
        public ArrayList kensaku_movie_lists;
        public ArrayList history_movie_lists;
        public ArrayList track_lists;
        public int kensaku_movie_count_g;
        /// <summary>
        /// Both counts are read as strings when the form is created; a missing key gives null.
        /// </summary>
        public string ranking_su = ConfigurationManager.AppSettings["ランキングの件数"];
        public string rireki_su = ConfigurationManager.AppSettings["履歴の件数"];
        Process mplayer;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// mplayerで再生する
        /// </summary>
        public void mplay(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            // The previous process is stopped first so only one plays at a time. The per-track
            // fields are cleared before the new output arrives.
            stp();
            current_movie_path = path;
            ID_AUDIO_FORMAT = "";
            Label2.Text = "";
            label1.Text = Path.GetFileName(path);
            mplayer = new Process();
            mplayer.StartInfo.FileName = "mplayer";
            // -slave takes commands on standard input, which stp uses to send quit. -identify
            // prints the ID_ lines that the output handler parses. The path is quoted so that
            // spaces survive.
            mplayer.StartInfo.Arguments = "-slave -quiet -identify \"" + path + "\"";
            mplayer.StartInfo.UseShellExecute = false;
            mplayer.StartInfo.RedirectStandardInput = true;
            mplayer.StartInfo.RedirectStandardOutput = true;
            mplayer.StartInfo.CreateNoWindow = true;
            mplayer.OutputDataReceived += new DataReceivedEventHandler(mplayer_OutputDataReceived);
            try
            {
                mplayer.Start();
                mplayer.BeginOutputReadLine();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            //同じフォルダの音楽ファイル
            folder_movie_lists = new ArrayList();
            // Only the top level of the file's folder is listed, filtered by the audio extension
            // pattern, ignoring case.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(path)))
            {
                if (Regex.IsMatch(file, @".(mp3|flac|ape|ogg|wav|wma|m4a)$", RegexOptions.IgnoreCase))
                {
                    folder_movie_lists.Add(file);
                }
            }
            sql_class sql = new sql_class();
            track_lists = sql.track_lists_get(path);
        }

        private void mplayer_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            if (e.Data.StartsWith("ID_AUDIO_FORMAT="))
            {
                // 16 and 10 are the lengths of the prefixes, so only the value is kept.
                ID_AUDIO_FORMAT = e.Data.Substring(16);
            }
            if (e.Data.StartsWith("ID_LENGTH="))
            {
                // The invariant culture makes the dot the decimal separator whatever the system
                // locale; ID_LENGTH=245.5 gives 245.5 seconds, shown as 00:04:05.
                double length = double.Parse(e.Data.Substring(10), CultureInfo.InvariantCulture);
                //再生回数と日時
                sql_class sql = new sql_class();
                sql.time_update_countup(current_movie_path, length);
                // This handler runs on a thread other than the UI thread, so the label is set
                // through BeginInvoke.
                BeginInvoke(new Action(() => Label2.Text = TimeSpan.FromSeconds(length).ToString(@"hh\:mm\:ss")));
            }
        }

        /// <summary>
        /// 再生を止める
        /// </summary>
        public void stp()
        {
            if (mplayer == null)
            {
                return;
            }
            try
            {
                // Reading is cancelled first so that no more lines from this process reach the
                // handler.
                mplayer.CancelOutputRead();
                if (!mplayer.HasExited)
                {
                    mplayer.StandardInput.WriteLine("quit");
                    // mplayer gets one second after quit before it is killed.
                    if (!mplayer.WaitForExit(1000))
                    {
                        mplayer.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            mplayer = null;
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.X)
            {
                // Each key press opens a new window, and KeyPreview lets the form see the key
                // before its controls do.
                new Form5(this).Show();
            }
            if (e.KeyData == Keys.V)
            {
                new Form4(this).Show();
            }
            if (e.KeyData == Keys.U)
            {
                new Form8(this).Show();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            stp();
        }
    }
}
