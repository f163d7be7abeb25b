/*
 * Scans folders for audio files and registers them in three SQLite files in the working directory:
 * path.db for each file, album.db for each distinct album and artist.db for each distinct artist.
 * Entry points (bt_start, bt_single, batch_start, open_start, d_d_start) share one sequence: set
 * stop_flag true and end_flag false, optionally start the form's animation and clear the database,
 * gather paths with folder_get or d_d_sub, pass them to sql_insert, post the elapsed time, then
 * set end_flag true. Form controls choose every option, and all messages reach the form through
 * Invoke.
 */
using Microsoft.Win32.SafeHandles;
using Shell32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace file_touroku
{
    /// <summary>
    /// Holds the form and a scratch image list; every option is read from the form's controls at
    /// the moment it is needed, so a control changed mid-run affects only later steps.
    /// </summary>
    public class main_loop_class
    {
        /// <summary>
        /// The form whose checkboxes, radio buttons and text boxes choose each option, and whose
        /// stop_flag, end_flag, strFileName and queue fields coordinate a run; a false stop_flag is
        /// the stop request that every loop here checks.
        /// </summary>
        Form1 _Form1;
        /// <summary>
        /// Rebuilt by jpg_add on each call and read by img_get straight afterwards; it holds the
        /// jpg, jpeg and png paths found under one audio file's folder, so its contents only matter
        /// between those two calls.
        /// </summary>
        private ArrayList jpg_lists;

        /// <summary>
        /// Only stores the form; jpg_lists stays null until jpg_add first runs.
        /// </summary>
        public main_loop_class(Form1 form1)
        {
            this._Form1 = form1;
        }

        /// <summary>
        /// Returns full paths of files under folder_path, searching all subfolders; radioButton5,
        /// radioButton6 and radioButton4 are tested in that order and the first checked one picks
        /// the listing method, while none checked gives an empty list.
        /// </summary>
        private List<string> folder_get(string folder_path)
        {
            // The status text reads as "getting <folder>" and is posted before any listing so a
            // slow scan shows which folder it is on.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder_path + "を取得します", 2);
            List<string> folder_lists = new List<string>();

            // Runs before the listing, so the folder is written to folder.txt even if the listing
            // that follows throws.
            if (_Form1.checkBox1.Checked)
            {
                //フォルダ内容をテキストに書き込む
                write_text_sub(folder_path);
            }
            // The command-line branch lists via cmd_get; its output mixes directory and file
            // lines, so the matches are filtered by File.Exists below.
            if (_Form1.radioButton5.Checked)
            {
                //コマンド（全て）でファイルパスを取得
                string sr = cmd_get(folder_path);
                List<string> path_list = new List<string>();
                reg_chu_Array_class reg_chu_Array_class = new reg_chu_Array_class(_Form1);
                // The pattern starts at a drive letter followed by a colon and backslash and,
                // because "." does not cross a newline, runs to the end of that output line.
                path_list = reg_chu_Array_class.reg_chu_kan_Array(sr, @"([a-zA-Z]:\\.*)", path_list);
                //ファイルパスがファイルかどうかを判定
                foreach (var str_value in path_list)
                {
                    //一時停止
                    if (_Form1.stop_flag == false)
                    {
                        // Stopping here returns the files collected so far, and the callers still
                        // pass that partial list to sql_insert.
                        break;
                    }
                    // dir /s /b also prints directories, which fail File.Exists and are dropped.
                    if (File.Exists(str_value))
                        folder_lists.Add(str_value);
                }
                return folder_lists;

            }
            else if (_Form1.radioButton6.Checked)
            {
                //GetFilesでファイルパスを取得
                string hyoji_kigou = "*";
                // With checkBox7 checked, textBox1 becomes the search pattern for this branch and
                // the EnumerateFiles branch, e.g. "*.mp3" lists only files ending in mp3.
                if (_Form1.checkBox7.Checked)
                {
                    hyoji_kigou = _Form1.textBox1.Text;
                }
                // GetFiles builds the whole array before the loop starts, so stop_flag is not
                // consulted here, and an unreadable subfolder or missing folder throws out of
                // folder_get to its caller.
                var dir = Directory.GetFiles(folder_path, hyoji_kigou, SearchOption.AllDirectories);
                foreach (var x in dir)
                {
                    // Every entry from GetFiles is already a file; the check drops entries removed
                    // between the listing and this loop.
                    if (File.Exists(x))
                        folder_lists.Add(x);
                }
                return folder_lists;
            }
            else if (_Form1.radioButton4.Checked)
            {
                //EnumerateFilesでファイルパスを取得
                string hyoji_kigou = "*";
                if (_Form1.checkBox7.Checked)
                {
                    hyoji_kigou = _Form1.textBox1.Text;
                }
                // EnumerateFiles yields paths lazily, so an access error can surface partway
                // through the foreach rather than before it.
                IEnumerable<string> list = Directory.EnumerateFiles(folder_path, hyoji_kigou, SearchOption.AllDirectories);
                foreach (var x in list)
                {
                    if (File.Exists(x))
                        folder_lists.Add(x);
                }
                return folder_lists;
            }

            // Reached only when none of the three radio buttons is checked.
            return folder_lists;
        }
        /// <summary>
        /// Appends path as one line to folder.txt in the working directory unless a line already
        /// equals it exactly; this is the same file batch_start reads back, so it builds the batch
        /// list. Read and write errors are posted and do not stop the caller.
        /// </summary>
        private void write_text_sub(string path)
        {
            string filepath = "folder.txt";
            string[] lines = null;
            if (File.Exists(filepath))
            {
                try
                {
                    // Reading and writing both use Shift_JIS, so a path written earlier reads back
                    // as the same string and the duplicate check can match it.
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
                    lines = File.ReadAllLines(filepath, enc);
                }
                catch (Exception err)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                }
            }
            // string.Equals is ordinal and case-sensitive, so "C:\Music" and "c:\music" count as
            // different lines and both get written.
            bool sonzai = false;
            if (lines != null)
            {
                try
                {
                    if (lines.Length > 0)
                        foreach (var si in lines)
                        {
                            // The loop keeps running after a match; the result is the same because
                            // sonzai is only ever set to true.
                            if (path.Equals(si))
                            {
                                sonzai = true;
                            }
                        }
                }
                catch (Exception err)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                }
            }
            if (sonzai == false)
            {
                // The append flag creates folder.txt when it does not exist and otherwise adds to
                // its end.
                StreamWriter writer = null;
                try
                {
                    // 文字コードを指定する
                    writer = new StreamWriter(filepath, true,
                    System.Text.Encoding.GetEncoding("shift_jis"));

                    // テキストファイルに書き込む
                    writer.WriteLine(path);
                }
                catch (Exception err)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                }
                finally
                {
                    // The writer is closed in finally so the line is flushed even when WriteLine
                    // threw.
                    if (writer != null)
                    {
                        try
                        {
                            writer.Close();
                        }
                        catch (Exception err)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes every line of folder.txt as a folder, in file order; each folder gets its own
        /// folder_get and sql_insert call, so each is committed in separate transactions and a stop
        /// between folders keeps the ones already done.
        /// </summary>
        public void batch_start()
        {
            // stop_flag must be true before any loop runs, since every loop treats false as a stop
            // request; end_flag stays false until the last step so observers see the run as busy.
            _Form1.stop_flag = true;
            _Form1.end_flag = false;
            // delegateで呼び出しているのが肝の部分
            if (_Form1.checkBox5.Checked)
            {
                // Both animation calls are made only when checkBox5 is checked, and both go
                // through Invoke so they run on the form's thread.
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }


            // The stopwatch covers the optional clearing, the listing and all inserts.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // sql_list_del runs before anything is inserted, so checkBox6 makes the run start from
            // its result instead of adding to earlier rows.
            if (_Form1.checkBox6.Checked)
            {
                //DBを削除して新規作成
                sql_class sql_class = new sql_class(_Form1);
                sql_class.sql_list_del();
            }

            // Relative path, so it resolves against the process working directory, the same place
            // write_text_sub appends to.
            string filepath = "folder.txt";
            string[] lines = null;
            if (File.Exists(filepath))
            {
                try
                {
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("shift_jis");
                    lines = File.ReadAllLines(filepath, enc);
                }
                catch (Exception err)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                }
            }
            // A missing or unreadable folder.txt leaves lines null; nothing is scanned, but the
            // time and finish messages are still posted.
            if (lines != null)
            {
                // One try wraps the whole loop, so an exception from any folder (for instance
                // GetFiles on a blank line) ends the loop and the remaining lines are skipped.
                try
                {
                    if (lines.Length > 0)
                        foreach (var si in lines)
                        {
                            //一時停止
                            if (_Form1.stop_flag == false)
                            {
                                break;
                            }
                            // Lines are used exactly as read, without trimming.
                            List<string> folder_lists = folder_get(si);
                            sql_insert(folder_lists);
                        }
                }
                catch (Exception err)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                }

            }
            try
            {
                // ストップウォッチを止める
                sw.Stop();

                TimeSpan ts = sw.Elapsed;

                string elapsed_mes = "";
                // TimeSpan.Hours, Minutes and Seconds are components, so whole days are not shown.
                // Example: 2 min 0.25 s skips hours, adds "2分", finds Seconds 0 and adds
                // Milliseconds 250, giving "2分250ミリ秒"; 1 h 2 min 3.5 s gives "1時間2分3秒" with no
                // milliseconds.
                if (ts.Hours != 0)
                    elapsed_mes += ts.Hours + "時間";
                if (ts.Minutes != 0)
                    elapsed_mes += ts.Minutes + "分";
                if (ts.Seconds != 0)
                    elapsed_mes += ts.Seconds + "秒";
                else
                    elapsed_mes += ts.Milliseconds + "ミリ秒";
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), elapsed_mes, 2);


                if (_Form1.checkBox5.Checked)
                {
                    _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_stop));
                }
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            // Posted after the timing so it is the last message, and end_flag is set after it so
            // completion is signalled only once all messages are queued.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
            _Form1.end_flag = true;
        }

        //選択したフォルダ
        public void open_start(string folder)
        {
            // Handles one chosen folder; a null, empty or missing folder returns before the flags,
            // animation or database are touched, so no finish message appears.
            if (String.IsNullOrEmpty(folder))
            {
                return;
            }
            if (!Directory.Exists(folder))
            {
                return;
            }
            // Re-arms stop_flag, since a stop from an earlier run would otherwise end the new one
            // at once.
            _Form1.stop_flag = true;
            _Form1.end_flag = false;
            // delegateで呼び出しているのが肝の部分
            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }


            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (_Form1.checkBox6.Checked)
            {
                //DBを削除して新規作成
                sql_class sql_class = new sql_class(_Form1);
                sql_class.sql_list_del();
            }

            // These two calls are outside any try here, so an exception from the listing or the
            // database propagates to the caller before end_flag is set to true.
            List<string> folder_lists = folder_get(folder);
            sql_insert(folder_lists);
            try
            {
                // ストップウォッチを止める
                sw.Stop();

                TimeSpan ts = sw.Elapsed;
                string elapsed_mes = "";
                if (ts.Hours != 0)
                    elapsed_mes += ts.Hours + "時間";
                if (ts.Minutes != 0)
                    elapsed_mes += ts.Minutes + "分";
                if (ts.Seconds != 0)
                    elapsed_mes += ts.Seconds + "秒";
                else
                    elapsed_mes += ts.Milliseconds + "ミリ秒";
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), elapsed_mes, 2);
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }


            // Stops the animation only when checkBox5 is still checked at this moment.
            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_stop));
            }
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
            _Form1.end_flag = true;
        }

        /// <summary>
        /// Picks the run mode from the radio buttons: radioButton7 starts mft, otherwise
        /// radioButton9 runs bt_single; the batch test is a separate if that is skipped whenever
        /// radioButton7 is checked, so mft never combines with a batch run.
        /// </summary>
        public void bt_start()
        {
            if (_Form1.radioButton7.Checked)
            {
                //mft
                mft mft = new mft(_Form1);
                mft.mft_start();
            }
            else if (_Form1.radioButton9.Checked)
            {
                //シングル
                bt_single();
            }
            if (!_Form1.radioButton7.Checked && _Form1.radioButton8.Checked)
            {
                //バッチ
                batch_start();
            }
        }

        private bool IsAdministrator()
        {
            // True when the current Windows identity is in the built-in Administrators role.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Same sequence as open_start, but the folder comes from the form's combo_text_read; an
        /// empty or missing folder returns without touching any flag.
        /// </summary>
        public void bt_single()
        {
            List<string> folder_lists = new List<string>();

            string folder = _Form1.combo_text_read();

            if (String.IsNullOrEmpty(folder))
            {
                return;
            }
            if (!Directory.Exists(folder))
            {
                return;
            }
            _Form1.stop_flag = true;
            _Form1.end_flag = false;
            // delegateで呼び出しているのが肝の部分
            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }


            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (_Form1.checkBox6.Checked)
            {
                //DBを削除して新規作成
                sql_class sql_class = new sql_class(_Form1);
                sql_class.sql_list_del();
            }
            // Checked again because the folder can disappear after the earlier test; if it has,
            // the empty list still goes to sql_insert.
            if (Directory.Exists(folder))
            {
                folder_lists = folder_get(folder);
            }
            // An empty list still opens the existing database files and commits empty
            // transactions.
            sql_insert(folder_lists);

            try
            {
                // ストップウォッチを止める
                sw.Stop();

                TimeSpan ts = sw.Elapsed;

                string elapsed_mes = "";

                if (ts.Hours != 0)
                    elapsed_mes += ts.Hours + "時間";
                if (ts.Minutes != 0)
                    elapsed_mes += ts.Minutes + "分";
                if (ts.Seconds != 0)
                    elapsed_mes += ts.Seconds + "秒";
                else
                    elapsed_mes += ts.Milliseconds + "ミリ秒";
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), elapsed_mes, 2);
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }


            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_stop));
            }
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
            _Form1.end_flag = true;
        }

        /// <summary>
        /// Expands the form's strFileName entries into file paths: files are added directly,
        /// folders through folder_get, and the combined list goes to one sql_insert call.
        /// </summary>
        public void d_d_sub()
        {
            List<string> folder_lists = new List<string>();
            // stop_flag is tested both before and after each entry, so a stop during a long folder
            // scan takes effect before the next entry.
            foreach (string path in _Form1.strFileName)
            {
                //一時停止
                if (_Form1.stop_flag == false)
                {
                    break;
                }
                //1件ごとを取得
                //ファイルかどうか
                if (File.Exists(path) == true)
                {
                    // Directly named files are added without a duplicate check, so the same file
                    // named twice is listed twice.
                    folder_lists.Add(path);
                }
                //ファイルではないか
                if (System.IO.Directory.Exists(path) == true)
                {

                    // Depends on the radio button settings exactly as the other modes do.
                    List<string> folder_lists_tmp = folder_get(path);

                    foreach (var foldertmp in folder_lists_tmp)
                    {
                        // Files from a folder are added only if not already present; List.Contains
                        // is a linear scan, so this step grows with the square of the list size.
                        if (folder_lists.Contains(foldertmp) == false)
                            folder_lists.Add(foldertmp);
                    }
                }
                //一時停止
                if (_Form1.stop_flag == false)
                {
                    break;
                }
            }
            // Called even after a stop; sql_insert then breaks on its first file, commits nothing
            // new, and inserts no album or artist rows.
            sql_insert(folder_lists);
        }

        /// <summary>
        /// Handles dropped paths: first the current strFileName, then each entry waiting in the
        /// form's queue, all under one stopwatch and finish message.
        /// </summary>
        public void d_d_start()
        {
            _Form1.stop_flag = true;
            _Form1.end_flag = false;
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "取得開始します。", 2);
            // delegateで呼び出しているのが肝の部分
            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }


            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (_Form1.checkBox6.Checked)
            {
                //DBを削除して新規作成
                sql_class sql_class = new sql_class(_Form1);
                sql_class.sql_list_del();
            }
            d_d_sub();
            // The count is posted once, before draining, so items queued during the run are
            // processed but not counted in this message.
            if (_Form1.queue.Count > 0)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "キューに入れたファイルの処理を開始します。処理数：" + _Form1.queue.Count, 2);
            }

            while (0 < _Form1.queue.Count)
            {
                // Each dequeued item replaces strFileName because d_d_sub reads only that field.
                _Form1.strFileName = _Form1.queue.Dequeue();
                d_d_sub();
                //途中終了
                if (_Form1.stop_flag == false)
                {
                    // After a stop the items left in the queue stay queued for a later run.
                    break;
                }
            }
            try
            {
                TimeSpan ts = sw.Elapsed;
                // ストップウォッチを止める
                sw.Stop();
                string elapsed_mes = "";
                if (ts.Hours != 0)
                    elapsed_mes += ts.Hours + "時間";
                if (ts.Minutes != 0)
                    elapsed_mes += ts.Minutes + "分";
                if (ts.Seconds != 0)
                    elapsed_mes += ts.Seconds + "秒";
                else
                    elapsed_mes += ts.Milliseconds + "ミリ秒";
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), elapsed_mes, 2);
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }

            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_stop));
            }
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
            _Form1.end_flag = true;
        }

        /// <summary>
        /// Runs the command interpreter with "/c dir /s /b" on the quoted path and returns its
        /// whole standard output; it returns an empty string when the path contains a double quote
        /// or when the process fails.
        /// </summary>
        private string cmd_get(string path)
        {
            string str1 = "";
            try
            {
                //引用符を含むパスはコマンドに渡さない
                if (path != null && path.Contains("\""))
                {
                    return str1;
                }
                Process p = new System.Diagnostics.Process();
                // ComSpec is the environment variable naming the command interpreter.
                p.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
                // Redirecting standard output requires UseShellExecute to be false.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardInput = false;
                p.StartInfo.CreateNoWindow = true;

                //コマンドラインで実行するコマンド（色々指定するオプションもココに入れられます）
                string hyoji_kigou = "";
                if (_Form1.checkBox7.Checked)
                {
                    hyoji_kigou = " \"" + _Form1.textBox1.Text + "\"";
                }
                // /s recurses into subfolders and /b prints bare full paths, one per line, which
                // is the form folder_get's pattern extracts.
                p.StartInfo.Arguments = "/c dir /s /b" + " " + @"""" + path + @"""";

                p.Start();//起動
                //バッチファイル実行後の文字列をすべて取得する
                str1 = p.StandardOutput.ReadToEnd();

                p.WaitForExit();
                p.Close();
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            return str1;
        }


        //GetDetailsOfから取得した時間から秒を切り出す
        public int GetDetailsOf_sec_get(string time_st)
        {
            // Converts an "H:MM:SS" duration string to total seconds, e.g. "01:02:03": hours "01"
            // becomes 1 and then 3600, minutes "02" become 120, seconds "03" become 3, total 3723.
            // Empty or null input returns 0.
            if (String.IsNullOrEmpty(time_st))
            {
                return 0;
            }
            int vod_time = 0;
            int vod_min = 0;
            int vod_sec = 0;
            // If any part fails to parse, the error is posted and the sum of the parts assigned
            // before the failure is returned; sql_insert uses the result as the time column.
            try
            {
                panda_music_player.reg_chu_st_class reg_chu_st = new panda_music_player.reg_chu_st_class();
                string vod_hours = reg_chu_st.reg_chu_kan(time_st, @"([0-9]+):[0-9]+:[0-9]+", "");
                string vod_mins = reg_chu_st.reg_chu_kan(time_st, @"[0-9]+:([0-9]+):[0-9]+", "");
                string vod_secs = reg_chu_st.reg_chu_kan(time_st, @"[0-9]+:[0-9]+:([0-9]+)", "");
                vod_time = int.Parse(vod_hours);
                if (vod_hours.Equals("00"))
                {
                    vod_time = 0;
                }
                if (Regex.IsMatch(vod_hours, @"^0[123456789]$", RegexOptions.IgnoreCase))
                {
                    vod_hours = Regex.Replace(vod_hours, @"^0", "");
                    vod_time = int.Parse(vod_hours);
                }
                // Two multiplications by 60 turn hours into seconds, e.g. 2 gives 7200.
                vod_time = vod_time * 60;
                vod_time = vod_time * 60;

                vod_min = int.Parse(vod_mins);
                if (vod_mins.Equals("00"))
                {
                    vod_min = 0;
                }
                if (Regex.IsMatch(vod_mins, @"^0[123456789]$", RegexOptions.IgnoreCase))
                {
                    vod_mins = Regex.Replace(vod_mins, @"^0", "");
                    vod_min = int.Parse(vod_mins);
                }
                vod_min = vod_min * 60;

                if (vod_secs.Equals("00"))
                {
                    vod_sec = 0;
                }
                vod_sec = int.Parse(vod_secs);
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            return vod_time + vod_min + vod_sec;
        }

        //ファイル一覧をDBに書き込む(SQLite)
        public void sql_insert(List<string> files_Arraylists)
        {
            // Works in three phases: one row in path.db per audio file inside a single
            // transaction, then one album.db row per distinct album and one artist.db row per
            // distinct artist, each taking its details from the first file that produced that
            // name. A database file that does not exist in the working directory is skipped
            // entirely; without path.db the album and artist lists stay empty.
            DataTable album_table = new DataTable("album");
            album_table.Columns.Add("album_name", typeof(string));
            album_table.Columns.Add("artist_name", typeof(string));
            album_table.Columns.Add("year", typeof(string));
            album_table.Columns.Add("genre", typeof(string));
            album_table.Columns.Add("path", typeof(string));
            // Maps each artist name to the image path of its first file; it is filled together
            // with artist_array_list, which keeps the order of first appearance.
            Dictionary<string, string> artist_dic = new Dictionary<string, string>();
            List<string> album_array_list = new List<string>();
            List<string> artist_array_list = new List<string>();
            if (_Form1.checkBox3.Checked)
            {
                // The progress calls pass 0 with mode 1 before the database opens, then the total
                // count with mode 2, then the running count with mode 3 for each file.
                _Form1.Invoke(new progDelegate(_Form1.prog), 0, 1);
            }
            string path_dbFile = "path.db";
            if (File.Exists(path_dbFile))
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path_dbFile))
                {
                    conn.Open();
                    // All path rows share one transaction that is committed after the loop, so
                    // rows inserted before a stop or a single failed insert are kept.
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        if (_Form1.checkBox3.Checked)
                        {
                            _Form1.Invoke(new progDelegate(_Form1.prog), files_Arraylists.Count, 2);
                        }
                        int cont_i = 0;
                        //ファイルをDB登録
                        foreach (var value in files_Arraylists)
                        {
                            // Rechecked for every file; if path.db disappears mid-run, each
                            // remaining file is skipped with a message.
                            if (File.Exists(path_dbFile) == false)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), path_dbFile + "が無いです。", 2);
                                continue;
                            }
                            //中断（登録済みの分は下で確定して接続を切る）
                            if (_Form1.stop_flag == false)
                            {
                                break;
                            }
                            // The trimmed path is what gets stored and used for metadata, folder
                            // fallbacks and images.
                            string file_path_type = value.Trim();
                            // Counts every file visited, audio or not, so the progress reaches the
                            // list total, and the count doubles as the fallback track number: the
                            // fifth file in the list gets 5 even if it is the first audio file.
                            cont_i++;
                            _Form1.Invoke(new progDelegate(_Form1.prog), cont_i, 3);
                            // Tested case-insensitively against the end of the path; files that
                            // fail it are skipped without a message.
                            string file_type = @".(mp3|flac|ape|ogg|wav|wma|m4a)$";
                            if (Regex.IsMatch(file_path_type, file_type, RegexOptions.IgnoreCase))
                            {
                                try
                                {
                                    System.IO.FileInfo ff = new System.IO.FileInfo(value);
                                    // Audio files under 1000 bytes are skipped with a message; if
                                    // FileInfo throws, the error is posted and the file is still
                                    // processed.
                                    if (ff.Length < 1000)
                                    {
                                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), value + "：ファイルサイズが異常に小さいのでスルーします。", 2);
                                        continue;
                                    }
                                }
                                catch (Exception err)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                }
                                //dateを取得
                                DateTime update_x = DateTime.Now;
                                long file_size = 0;
                                DateTime create_x = DateTime.Now;
                                DateTime last_x = DateTime.Now;
                                try
                                {
                                    create_x = File.GetCreationTime(file_path_type);
                                    last_x = File.GetLastWriteTime(file_path_type);
                                    var fileInfos = new System.IO.FileInfo(file_path_type);
                                    file_size = fileInfos.Length;
                                }
                                catch (Exception err)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                }
                                //時間
                                string time_sec = "0";
                                //id
                                string id = file_path_type.Replace(@":\", "_").Replace(@"\", "_");
                                string album_name = "";
                                string artist_name = "";
                                string title_name = "";
                                // Numeric columns start as "0" because they are inserted without
                                // quotes and must stay valid numbers when no metadata is found.
                                string year = "0";
                                string genre_name = "";
                                string track_number = "0";
                                string bitrate = "0";
                                string time_all = "";
                                try
                                {
                                    string filePath = Path.GetDirectoryName(file_path_type);
                                    string fileName = Path.GetFileName(file_path_type);

                                    // The OS major version picks which shell detail column feeds
                                    // each field; every 6.x branch uses the same columns, and
                                    // versions below 6 use a different set.
                                    System.OperatingSystem os = System.Environment.OSVersion; //OS情報を取得
                                    // Creates the Shell.Application COM object late-bound;
                                    // NameSpace opens the parent folder and ParseName finds the
                                    // file in it, and a failure in either is caught below, leaving
                                    // every field at its default.
                                    dynamic shell = Microsoft.VisualBasic.Interaction.CreateObject("Shell.Application");
                                    shell.Windows();
                                    Shell32.Folder folder = shell.NameSpace(filePath);//親ディレクトリを取得
                                    Shell32.FolderItem file = folder.ParseName(fileName);// ファイル名で検索する

                                    if (os.Version.Major >= 6)
                                    {
                                        //Vista(32,64)
                                        if (os.Version.Minor < 1)
                                        {
                                            album_name = folder.GetDetailsOf(file, 14);
                                            artist_name = folder.GetDetailsOf(file, 13);
                                            title_name = folder.GetDetailsOf(file, 21);
                                            year = folder.GetDetailsOf(file, 15);
                                            genre_name = folder.GetDetailsOf(file, 16);
                                            track_number = folder.GetDetailsOf(file, 26);
                                            bitrate = folder.GetDetailsOf(file, 28);
                                        }
                                        //7(32,64)
                                        if (os.Version.Minor >= 1 && os.Version.Minor < 2)
                                        {
                                            album_name = folder.GetDetailsOf(file, 14);
                                            artist_name = folder.GetDetailsOf(file, 13);
                                            title_name = folder.GetDetailsOf(file, 21);
                                            year = folder.GetDetailsOf(file, 15);
                                            genre_name = folder.GetDetailsOf(file, 16);
                                            bitrate = folder.GetDetailsOf(file, 28);
                                            track_number = folder.GetDetailsOf(file, 26);
                                        }
                                        //8,8.1,10(32,64)
                                        if (os.Version.Minor >= 2)
                                        {
                                            album_name = folder.GetDetailsOf(file, 14);
                                            artist_name = folder.GetDetailsOf(file, 13);
                                            title_name = folder.GetDetailsOf(file, 21);
                                            year = folder.GetDetailsOf(file, 15);
                                            genre_name = folder.GetDetailsOf(file, 16);
                                            track_number = folder.GetDetailsOf(file, 26);
                                            bitrate = folder.GetDetailsOf(file, 28);
                                        }
                                    }
                                    if (os.Version.Major < 6)
                                    {
                                        //5.X以前
                                        album_name = folder.GetDetailsOf(file, 17);
                                        artist_name = folder.GetDetailsOf(file, 16);
                                        title_name = folder.GetDetailsOf(file, 10);
                                        year = folder.GetDetailsOf(file, 18);
                                        genre_name = folder.GetDetailsOf(file, 20);
                                        track_number = folder.GetDetailsOf(file, 19);
                                        bitrate = folder.GetDetailsOf(file, 22);
                                    }
                                    // Column 27 is read as the duration on every OS version and
                                    // converted to seconds by GetDetailsOf_sec_get.
                                    time_all = folder.GetDetailsOf(file, 27);
                                    time_sec = GetDetailsOf_sec_get(time_all).ToString();
                                }
                                catch (Exception err)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                }

                                // Track, bitrate and year go into the SQL unquoted, so anything
                                // other than plain digits becomes "0"; for example a bitrate of
                                // "320kbps" is stored as 0 and an empty year as 0.
                                if (Regex.IsMatch(track_number, @"^[0-9]+$", RegexOptions.IgnoreCase) == false)
                                {
                                    track_number = "0";
                                }
                                if (String.IsNullOrEmpty(bitrate))
                                {
                                    bitrate = "0";
                                }
                                if (Regex.IsMatch(bitrate, @"^[0-9]+$", RegexOptions.IgnoreCase) == false)
                                {
                                    bitrate = "0";
                                }
                                if (Regex.IsMatch(year, @"^[0-9]+$", RegexOptions.IgnoreCase) == false)
                                {
                                    year = "0";
                                }
                                // A value equal to the column's label text is treated as no value
                                // and cleared, so the folder-name fallbacks below can fill it.
                                if (album_name.Equals("アルバム"))
                                {
                                    album_name = "";
                                }
                                if (artist_name.Equals("参加アーティスト"))
                                {
                                    artist_name = "";
                                }
                                if (genre_name.Equals("ジャンル"))
                                {
                                    genre_name = "";
                                }
                                if (track_number.Equals("トラック番号"))
                                {
                                    track_number = "0";
                                }
                                // A title equal to its label becomes the file name with the audio
                                // extension removed, e.g. "01 Song.mp3" becomes "01 Song".
                                if (title_name.Equals("タイトル"))
                                {
                                    title_name = Path.GetFileName(file_path_type);
                                    title_name = Regex.Replace(title_name, @".(mp3|flac|ape|ogg|wav|wma|m4a)", "");
                                }
                                string path_tmp = "";
                                // Track numbers still "0" after validation become the file's
                                // position counter.
                                if (track_number.Equals("0"))
                                {
                                    //取得できなかったらカウンタで代用
                                    try
                                    {
                                        track_number = cont_i.ToString();
                                    }
                                    catch (Exception err)
                                    {
                                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    }
                                }

                                //タイトル
                                if (String.IsNullOrEmpty(title_name))
                                {
                                    title_name = Path.GetFileName(file_path_type);
                                    title_name = Regex.Replace(title_name, @".(mp3|flac|ape|ogg|wav|wma|m4a)", "");
                                }
                                //アルバム
                                if (String.IsNullOrEmpty(album_name))
                                {
                                    string path_check = "";
                                    try
                                    {
                                        //一つ前のディレクトリ
                                        path_check = Path.GetDirectoryName(file_path_type);
                                        //ディスク以下を削除
                                        path_check = Regex.Replace(path_check, @".*\\", "");
                                    }
                                    catch (Exception err)
                                    {
                                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    }
                                    album_name = path_check;
                                    if (Regex.IsMatch(path_check, @"(disc|disk|CD|cd)(\s+|)[0-9Ⅰ-Ⅸ]+", RegexOptions.IgnoreCase))
                                    {
                                        try
                                        {
                                            //さらに一つ前のディレクトリ
                                            path_tmp = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(file_path_type)));
                                            album_name = path_tmp;
                                        }
                                        catch (Exception err)
                                        {
                                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                        }
                                    }
                                }
                                //アーティスト
                                if (String.IsNullOrEmpty(artist_name))
                                {
                                    //下位フォルダ
                                    try
                                    {
                                        string path_check = Regex.Replace(Path.GetDirectoryName(file_path_type), @".*\\", "");
                                        path_tmp = Path.GetDirectoryName(file_path_type);
                                        path_tmp = Path.GetDirectoryName(path_tmp) ?? "";
                                        artist_name = Path.GetFileName(path_tmp);
                                        if (Regex.IsMatch(path_check, @"(disc|disk|CD|cd)(\s+|)[0-9Ⅰ-Ⅸ]+", RegexOptions.IgnoreCase))
                                        {
                                            //さらに上位フォルダ
                                            path_tmp = Path.GetDirectoryName(path_tmp) ?? "";
                                            artist_name = Path.GetFileName(path_tmp);
                                        }
                                    }
                                    catch (Exception err)
                                    {
                                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    }
                                }
                                // Clears any album or artist that still looks like a disc label,
                                // whether it came from the tags or from a folder name.
                                if (Regex.IsMatch(album_name, @"(disc|disk|CD|cd)(\s+|)[0-9Ⅰ-Ⅸ]+", RegexOptions.IgnoreCase))
                                {
                                    album_name = "";
                                }
                                if (Regex.IsMatch(artist_name, @"(disc|disk|CD|cd)(\s+|)[0-9Ⅰ-Ⅸ]+", RegexOptions.IgnoreCase))
                                {
                                    artist_name = "";
                                }
                                string img_path = "";
                                // Images are looked up only with checkBox2 checked; otherwise img
                                // stays empty in every row.
                                if (_Form1.checkBox2.Checked)
                                {
                                    img_path = img_get(file_path_type);
                                }
                                // The last album fallback is the whole folder path with ":\" and
                                // "\" replaced by "_", e.g. C:\Music\x becomes "C_Music_x".
                                if (String.IsNullOrEmpty(album_name))
                                {
                                    album_name = Path.GetDirectoryName(file_path_type);
                                    album_name = album_name.Replace(":" + @"\", "_");
                                    album_name = album_name.Replace(@"\", "_");
                                }
                                if (String.IsNullOrEmpty(artist_name))
                                {
                                    artist_name = "アーティスト名不明";
                                }
                                // Single quotes are doubled so each value sits inside a quoted SQL
                                // literal; this runs after all fallbacks, so the doubled forms are
                                // also what goes into the album and artist lists and the
                                // dictionary.
                                file_path_type = file_path_type.Replace("'", "''");
                                album_name = album_name.Replace("'", "''");
                                artist_name = artist_name.Replace("'", "''");
                                title_name = title_name.Replace("'", "''");
                                genre_name = genre_name.Replace("'", "''");
                                //SQLite
                                img_path = img_path.Replace("'", "''");
                                try
                                {
                                    // Columns in order: path, duration in seconds, registration
                                    // date, count fixed at 0, title, album, artist, track, genre,
                                    // year, image path and bitrate; text values are quoted and
                                    // numeric ones are not.
                                    command.CommandText =
                                    "INSERT INTO path(path,time,date,count,title,album,artist,track,genre,year,img,bitrate) VALUES(" +
                                        "'" + file_path_type + "'," +
                                        time_sec + "," +
                                        "'" + update_x.ToString("yyyy/MM/dd HH:mm:ss") + "'," +
                                        "0" + "," +
                                        "'" + title_name + "'," +
                                        "'" + album_name + "'," +
                                        "'" + artist_name + "'," +
                                        track_number + "," +
                                        "'" + genre_name + "'," +
                                        year + "," +
                                        "'" + img_path + "'," +
                                        bitrate + ")";
                                    // Echoes every statement to the console.
                                    Console.WriteLine(command.CommandText);
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception err)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    // A failed insert skips the album and artist bookkeeping, so a
                                    // file that was not stored never creates an album or artist
                                    // row.
                                    continue;
                                }
                                // Only the first stored file of each album fills album_table, so
                                // that file's artist, year, genre and folder become the album's
                                // details.
                                if (album_array_list.Contains(album_name) == false)
                                {
                                    album_array_list.Add(album_name);
                                    try
                                    {
                                        DataRow dr = album_table.NewRow();// テーブルから行を作成
                                        dr["album_name"] = album_name;
                                        dr["artist_name"] = artist_name;
                                        dr["year"] = year;
                                        dr["genre"] = genre_name;
                                        string filename = Path.GetFileName(file_path_type);
                                        // Removing the file name leaves the folder with its
                                        // trailing backslash, e.g. C:\M\A\01.mp3 gives C:\M\A\.
                                        dr["path"] = file_path_type.Replace(filename, "");
                                        album_table.Rows.Add(dr);// テーブルに追加
                                    }
                                    catch (Exception err)
                                    {
                                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    }

                                }
                                // The list check keeps the dictionary Add from meeting a duplicate
                                // key, and it keeps the first image path found for each artist.
                                if (artist_array_list.Contains(artist_name) == false)
                                {
                                    artist_array_list.Add(artist_name);
                                    artist_dic.Add(artist_name, img_path);
                                }
                            }
                        }
                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                        }
                        // The using blocks dispose the connection anyway; the explicit Close only
                        // lets a closing error be posted to the form.
                        if (conn != null)
                        {
                            try
                            {
                                // 接続を切る
                                conn.Close();
                            }
                            catch (Exception err)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                            }
                        }
                    }
                }
            }

            //album
            string album_dbFile = "album.db";
            // Runs even when path.db was missing, but then the album list is empty and only an
            // empty transaction is committed.
            if (File.Exists(album_dbFile))
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + album_dbFile))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        foreach (var value in album_array_list)
                        {
                            string artist_name = "";
                            string year = "0";
                            string genre_name = "";
                            string path_page = "";
                            // The stored album names are already quote-doubled, and the filter
                            // doubles them again because DataTable expressions undo '' inside
                            // literals: "Rock''n" becomes 'Rock''''n' in the filter, which reads
                            // back as Rock''n and matches the stored value.
                            foreach (DataRow rows in album_table.Select("album_name='" + value.Replace("'", "''") + "'"))//抽出
                            {
                                try
                                {
                                    artist_name = rows["artist_name"].ToString();
                                    year = rows["year"].ToString();
                                    genre_name = rows["genre"].ToString();
                                    path_page = rows["path"].ToString();
                                    break;
                                }
                                catch (Exception err)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                                    break;
                                }
                            }
                            // A year cell can be empty, which would leave a gap in the unquoted
                            // numeric column; it becomes 0.
                            if (String.IsNullOrEmpty(year))
                            {
                                year = "0";
                            }
                            try
                            {
                                // The img column here receives the album's folder path from
                                // album_table, and the album name is inserted as already escaped.
                                command.CommandText =
                                "INSERT INTO album(album_name,artist_name,genre,count,year,img) VALUES(" +
                                    "'" + value + "'," +
                                    "'" + artist_name + "'," +
                                    "'" + genre_name + "'," +
                                    "0" + "," +
                                    year + "," +
                                    "'" + path_page + "')";
                                command.ExecuteNonQuery();
                            }
                            catch (Exception err)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                            }
                        }
                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                        }
                        if (conn != null)
                        {
                            try
                            {
                                // 接続を切る
                                conn.Close();
                            }
                            catch (Exception err)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                            }
                        }
                    }
                }
            }

            //artist
            string artist_dbFile = "artist.db";
            if (File.Exists(artist_dbFile))
            {
                // Each distinct artist becomes one row holding its first image path.
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + artist_dbFile))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        foreach (var value in artist_array_list)
                        {
                            // The lookup always finds the key because the list and the dictionary
                            // are filled together.
                            string path_page = artist_dic[value].ToString();
                            try
                            {
                                command.CommandText =
                                "INSERT INTO artist(artist_name,img) VALUES(" +
                                    "'" + value + "'," +
                                    "'" + path_page + "')";
                                command.ExecuteNonQuery();
                            }
                            catch (Exception err)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                            }
                        }
                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception err)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                        }
                        if (conn != null)
                        {
                            try
                            {
                                // 接続を切る
                                conn.Close();
                            }
                            catch (Exception err)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns an image path for an audio file: its first embedded picture saved as
        /// ./img/&lt;folder path with separators as _&gt;.jpg, e.g. C:\Music\A\01.mp3 gives
        /// "./img/C_Music_A.jpg". Every file in a folder writes the same name, so later files
        /// overwrite it. When no usable saved image exists, the first jpg, jpeg or png under the
        /// file's folder is returned instead.
        /// </summary>
        private string img_get(string movie_st)
        {
            string img_st = "";
            TagLib.File tagFile = null;
            Image img = null;
            MemoryStream ms = null;
            if (File.Exists(movie_st) == true)
            {
                try
                {
                    // A file TagLib cannot open leaves tagFile null and goes straight to the
                    // folder search.
                    tagFile = TagLib.File.Create(movie_st);
                }
                catch (Exception err)
                {
                    System.Console.WriteLine(err.Message + err.StackTrace);
                }
                if (tagFile != null && tagFile.Tag.Pictures.Length > 0)
                {
                    //画像を読込
                    try
                    {
                        // Only the first embedded picture is used.
                        ms = new MemoryStream(tagFile.Tag.Pictures[0].Data.Data);
                        if (ms.Length > 0)
                        {
                            img = Image.FromStream(ms);
                        }
                        // img_st is set even when no image was decoded, so the existence checks
                        // below decide whether the folder search runs.
                        img_st = Path.GetDirectoryName(movie_st);
                        img_st = img_st.Replace(":" + @"\", "_");
                        img_st = img_st.Replace(@"\", "_");
                        img_st = img_st.Replace("/", "_");
                        img_st = img_st + ".jpg";
                        img_st = @"./img/" + img_st;
                        if (img != null)
                        {
                            // Save throws if the ./img folder does not exist; the error is written
                            // to the console and the file check below then starts the folder
                            // search.
                            img.Save(img_st, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    }
                    catch (Exception err)
                    {
                        System.Console.WriteLine(err.Message + err.StackTrace);
                    }
                    finally
                    {
                        try
                        {
                            if (img != null)
                            {
                                img.Dispose();
                            }
                            if (ms != null)
                            {
                                ms.Close();
                            }
                        }
                        catch (Exception err)
                        {
                            System.Console.WriteLine(err.Message + err.StackTrace);
                        }
                    }
                }
                //0Kのファイルなら消す
                if (File.Exists(img_st) == true)//ファイルが存在するかどうかチェックする
                {
                    // A zero-length image left by a failed save is deleted so it is not returned.
                    if (new System.IO.FileInfo(img_st).Length == 0)
                    {
                        try
                        {
                            System.IO.File.Delete(img_st);
                        }
                        catch (Exception err)
                        {
                            System.Console.WriteLine(err.Message + err.StackTrace);
                        }
                    }
                }
                // When the saved image is absent, the first folder image wins; if none is found,
                // img_st keeps whatever it held, possibly the ./img path or an empty string.
                if (File.Exists(img_st) == false)
                {
                    //jpg画像ファイル収集
                    jpg_add(movie_st);
                    //image作成
                    if (jpg_lists != null)
                    {
                        if (jpg_lists.Count > 0)
                        {
                            img_st = jpg_lists[0].ToString();
                        }
                    }
                }
            }
            return img_st;
        }
        //jpgファイル一覧作成
        private void jpg_add(string movie_path)
        {
            // A new list on every call, so earlier results never leak into the next file.
            jpg_lists = new ArrayList();
            if (File.Exists(movie_path) == true)
            {
                string folder_path = Path.GetDirectoryName(movie_path);
                // Searches the audio file's folder and all its subfolders; the first match in
                // GetFiles order is the one img_get uses.
                var dir = Directory.GetFiles(folder_path, "*", SearchOption.AllDirectories);
                foreach (var x in dir)
                {
                    if (Regex.IsMatch(x, @".(jpg|jpeg|png)$", RegexOptions.IgnoreCase))
                    {
                        jpg_lists.Add(x);
                    }
                }
            }
        }

        //動画からサムネイル作成
        private void cap_creat(string movie_path, string img_path)
        {
            // Builds a 256-pixel thumbnail of movie_path with WindowsThumbnailProvider and saves
            // it to img_path as PNG, doing nothing if img_path already exists.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), movie_path, 2);
            //サムネイルが既にあれば何もしない
            if (File.Exists(img_path) == true)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), img_path + "：サムネイルが既にあるのでスルーします。。", 2);
                return;
            }

            // The same value is requested for width and height.
            int request_size = 256;
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), img_path + "を作成します。", 2);
            Bitmap bitmap = null;
            try
            {
                bitmap = WindowsThumbnailProvider.GetThumbnail(movie_path, request_size, request_size, ThumbnailOptions.None);
                bitmap.Save(img_path, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            finally
            {
                // The bitmap is disposed in finally so a failed save does not keep it alive.
                if (bitmap != null)
                {
                    try
                    {
                        bitmap.Dispose();
                    }
                    catch (Exception err)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
                    }
                }
            }
        }

        //テキストフィルか判定
        private bool IsBinaryFile(string filePath)
        {
            // Returns true when the file contains four zero bytes in a row: 41 00 00 00 00 returns
            // true at the fourth zero, while 00 00 00 41 resets the count at 41; errors are posted
            // and give false.
            try
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(filePath))
                {

                    // The whole file is read into memory; a length above int.MaxValue is truncated
                    // by the cast, and a negative result makes the allocation throw, which is
                    // posted and returns false.
                    int len = (int)fs.Length;
                    int cntZero = 0;
                    byte[] buf = new byte[len];
                    // Only the bytes Read actually returned are examined.
                    int size = fs.Read(buf, 0, len);

                    for (int i = 0; i < size; i++)
                    {
                        if (buf[i] == 0x00)
                        {
                            cntZero += 1;
                            if (cntZero == 4)
                            {
                                //NULLが4回以上登場したらバイナリ
                                return true;
                            }
                        }
                        else
                        {
                            cntZero = 0;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            return false;
        }

        /// <summary>文字データの文字コードを取得します</summary>
        /// <param name="bytes">文字列のバイト型配列</param>
        /// <returns>文字コードを示すEncoding。判別できなかった場合はnull。</returns>
        public static Encoding GetCode(byte[] bytes)
        {
            // Works in stages: any control byte 0–6, 127 or 255 ends with null (or UTF-16 for a
            // zero followed by a byte up to 127); pure 7-bit input is ASCII; an ESC sequence gives
            // code page 50220; otherwise byte pairs are scored as Shift_JIS, EUC and UTF-8 and the
            // strict winner is returned, with a tie giving null. An empty array returns ASCII, and
            // a null array throws.
            int len = bytes.Length;
            byte b1, b2, b3, b4;

            //JIS
            bool isJIS = false;
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                // Any single byte in this set decides the result: "\0A" returns Unicode at once,
                // while "A\0" has no byte after its zero, so it ends with null.
                if (b1 <= 6 || b1 == 127 || b1 == 255)
                {
                    isJIS = true;
                    if (b1 == 0)
                    {
                        //UCS-2(NULL2Byte - Windows)
                        if (i < (len - 1))
                        {
                            if (bytes[i + 1] <= 127)
                                return System.Text.Encoding.Unicode;
                        }
                    }
                }
            }
            if (isJIS == true)
            {
                return null;
            }

            //ASCII	(Internet Explorer5以降)
            bool isAscii = true;
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                // ESC is excluded here so ESC sequences reach the JIS check below.
                if (b1 == 0x1b || 0x80 <= b1)
                {
                    isAscii = false;
                    break;
                }
            }
            if (isAscii == true)
            {
                return System.Text.Encoding.ASCII;
            }

            //JIS auto select
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];
                if (b1 == 0x1b)
                {
                    //ESC
                    if (b2 == '$' && b3 == '@')
                    {
                        //JIS_0208 1978
                        //JIS
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == '$' && b3 == 'B')
                    {
                        //JIS_0208 1990
                        //JIS
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    else if (b2 == '(')
                    {
                        if (b3 == 'B' || b3 == 'J')
                        {
                            //JIS_ASC
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        else if (b3 == 'I')
                        {
                            //JIS_KANA
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                    // Four- and six-byte sequences are tested only when enough bytes remain, so
                    // the indexing stays in range.
                    if (i < len - 3)
                    {
                        b4 = bytes[i + 3];
                        if (b2 == '$' && b3 == '(' && b4 == 'D')
                        {
                            //JIS_0212
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                        if (i < len - 5 && b2 == '&' && b3 == '@' && b4 == 0x1B && bytes[i + 4] == '$' && bytes[i + 5] == 'B')
                        {
                            //JIS_0208 1990 カンマ拡張
                            //JIS
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            //should be euc|sjis|utf8
            long sjis = 0;
            long euc = 0;
            long utf8 = 0;
            // Each recognised pair adds 2 and skips its second byte. For E3 81 82, Shift_JIS
            // scores 2 from E3 81, EUC scores 0 and UTF-8 scores 3 from the full three-byte form,
            // so UTF-8 wins.
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0x81 <= b1 && b1 <= 0x9f) || (0xe0 <= b1 && b1 <= 0xfc))
                {
                    //SJIS_C
                    if ((0x40 <= b2 && b2 <= 0x7e) || (0x80 <= b2 && b2 <= 0xfc))
                    {
                        sjis += 2;
                        i++;
                    }
                }
            }
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0xa1 <= b1 && b1 <= 0xfe) && (0xa1 <= b2 && b2 <= 0xfe)) || (b1 == 0x8e && (0xa1 <= b2 && b2 <= 0xdf)))
                {
                    //EUC_C
                    //EUC 2バイト文字
                    euc += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8f && (0xa1 <= b2 && b2 <= 0xfe) && (0xa1 <= b3 && b3 <= 0xfe))
                    {
                        //EUC_0212
                        //EUC 3バイト文字
                        euc += 3;
                        i += 2;
                    }
                }
            }
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if ((0xc0 <= b1 && b1 <= 0xdf) && (0x80 <= b2 && b2 <= 0xbf))
                {
                    //UTF8
                    utf8 += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if ((0xe0 <= b1 && b1 <= 0xef) && (0x80 <= b2 && b2 <= 0xbf) && (0x80 <= b3 && b3 <= 0xbf))
                    {
                        //UTF8
                        utf8 += 3;
                        i += 2;
                    }
                }
            }
            // A score must beat both others strictly; for example Shift_JIS 4 and UTF-8 4 return
            // null.
            if (euc > sjis && euc > utf8)
            {
                return System.Text.Encoding.GetEncoding(51932);
            }
            else if (sjis > euc && sjis > utf8)
            {
                return System.Text.Encoding.GetEncoding(932);
            }
            else if (utf8 > euc && utf8 > sjis)
            {
                return System.Text.Encoding.UTF8;
            }
            return null;
        }

        private delegate void del_exit();

        /// <summary>
        /// Wraps the form's mes1_kansu so a message and its selector value can be sent through
        /// Invoke.
        /// </summary>
        private delegate void del_mes(string mes_del, int select);

        /// <summary>
        /// Wraps the form's animation start and stop methods for Invoke.
        /// </summary>
        private delegate void del_gif_anime();

        /// <summary>
        /// Wraps the form's prog method; sql_insert passes mode 1, 2 or 3 with its value.
        /// </summary>
        private delegate void progDelegate(int value, int mode);

    }
}
