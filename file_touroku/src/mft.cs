/*
 * Lists every audio file on the volume holding the combo box folder by enumerating the NTFS change
 * journal's file records, then passes the paths to main_loop_class.sql_insert. mft_start checks
 * the folder, resets the shared flags, may clear the database and show the busy animation, and
 * times and reports the run. mft_list_get does the raw volume I/O. UI updates go through
 * Form1.Invoke so they run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace file_touroku
{
    /// <summary>
    /// MFT（USNジャーナル）からボリューム内の全ファイルを取得して登録する
    /// </summary>
    public class mft
    {
        Form1 _Form1;

        const uint GENERIC_READ = 0x80000000;
        const uint FILE_SHARE_READ = 0x00000001;
        const uint FILE_SHARE_WRITE = 0x00000002;
        const uint OPEN_EXISTING = 3;
        const uint FSCTL_QUERY_USN_JOURNAL = 0x000900f4;
        const uint FSCTL_ENUM_USN_DATA = 0x000900b3;
        const int ERROR_HANDLE_EOF = 38;
        const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, int nInBufferSize,
            IntPtr lpOutBuffer, int nOutBufferSize, out int lpBytesReturned, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);

        public mft(Form1 form1)
        {
            this._Form1 = form1;
        }

        public void mft_start()
        {
            string folder = _Form1.combo_text_read();
            // An empty or missing folder returns before any flag changes, so end_flag keeps its
            // previous value.
            if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            // Resetting stop_flag keeps an earlier Stop press from ending this run at once.
            _Form1.stop_flag = true;
            _Form1.end_flag = false;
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
            List<string> folder_lists = new List<string>();
            try
            {
                // Only the root of the full path is used, so the whole volume is listed;
                // C:\Music\Rock gives C:\.
                folder_lists = mft_list_get(Path.GetPathRoot(Path.GetFullPath(folder)));
            }
            catch (Exception err)
            {
                // On failure the error is shown and the empty list is still passed to sql_insert.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), err.Message + err.StackTrace, 2);
            }
            main_loop_class main_loop_class = new main_loop_class(_Form1);
            main_loop_class.sql_insert(folder_lists);

            sw.Stop();
            TimeSpan ts = sw.Elapsed;
            string elapsed_mes = "";
            if (ts.Hours != 0)
                elapsed_mes += ts.Hours + "時間";
            if (ts.Minutes != 0)
                elapsed_mes += ts.Minutes + "分";
            // Zero hours and minutes are left out, and milliseconds appear only when the seconds
            // part is zero: 1 h 2 min 3.4 s gives 1時間2分3秒, and 2 min 0.3 s gives 2分300ミリ秒.
            elapsed_mes += (ts.Seconds != 0) ? ts.Seconds + "秒" : ts.Milliseconds + "ミリ秒";
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), elapsed_mes, 2);
            if (_Form1.checkBox5.Checked)
            {
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_stop));
            }
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
            _Form1.end_flag = true;
        }

        /// <summary>
        /// ボリュームの全エントリをFSCTL_ENUM_USN_DATAで読み、親の参照番号からフルパスを組み立てて音楽ファイルを返す
        /// </summary>
        private List<string> mft_list_get(string root)
        {
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), root + "のMFTを取得します", 2);
            var names = new Dictionary<ulong, string>();
            var parents = new Dictionary<ulong, ulong>();
            var files = new List<ulong>();
            // The volume is opened as a device path such as \\.\C:, built from the root without
            // its trailing backslash.
            IntPtr volume = CreateFile(@"\\.\" + root.TrimEnd('\\'), GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE,
                IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            if (volume == new IntPtr(-1))
            {
                throw new IOException(root + "を開けません。エラー：" + Marshal.GetLastWin32Error());
            }
            // Three unmanaged buffers hold the journal data, the enumeration input and each 64 KB
            // batch of records; the finally block frees all of them.
            IntPtr journal = Marshal.AllocHGlobal(56);
            IntPtr enum_data = Marshal.AllocHGlobal(24);
            IntPtr buffer = Marshal.AllocHGlobal(65536);
            try
            {
                int size;
                if (!DeviceIoControl(volume, FSCTL_QUERY_USN_JOURNAL, IntPtr.Zero, 0, journal, 56, out size, IntPtr.Zero))
                {
                    throw new IOException("USNジャーナルを取得できません。エラー：" + Marshal.GetLastWin32Error());
                }
                // The enumeration input has three 64-bit values: a start reference number and a
                // lower bound, both 0, and an upper bound copied from offset 16 of the journal
                // data.
                Marshal.WriteInt64(enum_data, 0, 0);
                Marshal.WriteInt64(enum_data, 8, 0);
                Marshal.WriteInt64(enum_data, 16, Marshal.ReadInt64(journal, 16));
                // The loop ends when Stop clears stop_flag or when a call fails, and reaching the
                // end of the volume counts as a failure.
                while (_Form1.stop_flag && DeviceIoControl(volume, FSCTL_ENUM_USN_DATA, enum_data, 24, buffer, 65536, out size, IntPtr.Zero))
                {
                    // The first 8 bytes of a batch are the start number for the next call, so the
                    // records begin at offset 8.
                    int offset = 8;
                    while (offset < size)
                    {
                        ulong frn = (ulong)Marshal.ReadInt64(buffer, offset + 8);
                        // The name length is stored in bytes and is halved to get UTF-16
                        // characters; 14 bytes give 7 characters.
                        names[frn] = Marshal.PtrToStringUni(buffer + offset + Marshal.ReadInt16(buffer, offset + 58), Marshal.ReadInt16(buffer, offset + 56) / 2);
                        parents[frn] = (ulong)Marshal.ReadInt64(buffer, offset + 16);
                        // Only entries without the directory attribute become candidate files;
                        // directories are kept just as names and parents for building paths.
                        if (((uint)Marshal.ReadInt32(buffer, offset + 52) & FILE_ATTRIBUTE_DIRECTORY) == 0)
                        {
                            files.Add(frn);
                        }
                        // The first 4 bytes of a record give its total length, which moves offset
                        // to the next record.
                        offset += Marshal.ReadInt32(buffer, offset);
                    }
                    //次の開始番号
                    Marshal.WriteInt64(enum_data, 0, Marshal.ReadInt64(buffer, 0));
                }
                // ERROR_HANDLE_EOF is the normal end. A stopped run throws nothing and goes on
                // with the entries read so far.
                if (_Form1.stop_flag && Marshal.GetLastWin32Error() != ERROR_HANDLE_EOF)
                {
                    throw new IOException("MFTを読めません。エラー：" + Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                Marshal.FreeHGlobal(enum_data);
                Marshal.FreeHGlobal(journal);
                CloseHandle(volume);
            }
            List<string> folder_lists = new List<string>();
            foreach (ulong frn in files)
            {
                if (!Regex.IsMatch(names[frn], @".(mp3|flac|ape|ogg|wav|wma|m4a)$", RegexOptions.IgnoreCase))
                {
                    continue;
                }
                var path = new StringBuilder(names[frn]);
                // Walks up through the parents, putting each directory name in front, until a
                // parent is unknown or is its own parent. Example: a.mp3 in Music, whose parent is
                // self-parented, gives Music\a.mp3, and the root C:\ then makes C:\Music\a.mp3.
                for (ulong p = parents[frn]; names.ContainsKey(p) && p != parents[p]; p = parents[p])
                {
                    path.Insert(0, names[p] + Path.DirectorySeparatorChar);
                }
                folder_lists.Add(root + path);
            }
            return folder_lists;
        }

        private delegate void del_mes(string mes_del, int select);

        private delegate void del_gif_anime();
    }
}
