/*
 * Opens a details window for the track whose path Form1 holds in current_movie_path. On load it
 * reads tag text through the Windows Shell, choosing detail column numbers by OS version, and
 * collects every jpg or png file under the track's folder into jpg_lists. It then shows embedded
 * cover art read with TagLib, or else the first collected image, and writes a multi-line summary
 * into label1. After that, trackBar1 steps through jpg_lists by index. Pressing V closes the
 * window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TagLib;

namespace panda_music_player
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Owner form that supplies current_movie_path, the duration text in Label2 and
        /// ID_AUDIO_FORMAT. It is read only in Form4_Load.
        /// </summary>
        private Form1 _Form1;
        /// <summary>
        /// Image paths in Directory.GetFiles order, indexed directly by trackBar1.Value. It stays
        /// null if Form4_Load finds no track path.
        /// </summary>
        private ArrayList jpg_lists;

        /// <summary>
        /// Formats a byte count into the caller's StringBuilder. CharSet.Auto together with LPTStr
        /// makes the buffer take the platform's string encoding.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern long StrFormatByteSize(long fileSize,
       [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] System.Text.StringBuilder buffer, int bufferSize);



        public Form4(Form1 Form1)
        {
            this.InitializeComponent();
            _Form1 = Form1;
            // The designer sets KeyPreview, so these form-level handlers see key presses even when
            // a child control has focus.
            this.KeyDown += new KeyEventHandler(Form4_KeyDown);
            this.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
        }
        private void Form4_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier flags, so only a bare V matches, while Shift+V or Ctrl+V
            // do not.
            if (e.KeyData == Keys.V)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs the same bare-V test on the same KeyDown event as Form4_KeyDown.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.V)
            {
                this.Close();
            }
        }

        private void Form4_Load(object sender, EventArgs e)
        {
            // Zoom scales the image to fit the 200x200 box and keeps its aspect ratio.
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

            // With no track path, the form keeps its designer defaults for the caption, label and
            // picture.
            if (!string.IsNullOrEmpty(_Form1.current_movie_path))
            {
                // Shell folders address items by directory plus item name, so C:\Music\a.mp3
                // splits into C:\Music and a.mp3.
                var path = Path.GetDirectoryName(_Form1.current_movie_path);
                var name = Path.GetFileName(_Form1.current_movie_path);

                var EnvironmentOS = Environment.OSVersion;

                // Late-bound Shell.Application. NameSpace returns a folder whose
                // GetDetailsOf(item, column) returns one detail column as text.
                dynamic Shell = Microsoft.VisualBasic.Interaction.CreateObject("Shell.Application");
                Shell.Windows();
                Shell32.Folder objFolder = Shell.NameSpace(path);
                Shell32.FolderItem folderItem = objFolder.ParseName(name);
                // Fields start empty, so a column that yields nothing leaves a blank entry in the
                // label.
                string Album = "";

                string Artist = "";
                string year = "";
                string genre = "";
                string title = "";
                string trackNo = "";
                string bitrate = "";

                // Any major version of 6 or above lands here, and the minor version picks the
                // branch. Each of these three branches reads the same column numbers.
                if (EnvironmentOS.Version.Major >= 6)//VISTA
                {
                    if (EnvironmentOS.Version.Minor < 1) //VISTA
                    {
                        Album = objFolder.GetDetailsOf(folderItem, 14);
                        Artist = objFolder.GetDetailsOf(folderItem, 13);
                        title = objFolder.GetDetailsOf(folderItem, 21);
                        year = objFolder.GetDetailsOf(folderItem, 15);
                        genre = objFolder.GetDetailsOf(folderItem, 16);
                        trackNo = objFolder.GetDetailsOf(folderItem, 26);
                        bitrate = objFolder.GetDetailsOf(folderItem, 28);
                    }
                    if (EnvironmentOS.Version.Minor >= 1 && EnvironmentOS.Version.Minor < 2)//WIN7
                    {
                        Album = objFolder.GetDetailsOf(folderItem, 14);
                        Artist = objFolder.GetDetailsOf(folderItem, 13);
                        title = objFolder.GetDetailsOf(folderItem, 21);
                        year = objFolder.GetDetailsOf(folderItem, 15);
                        genre = objFolder.GetDetailsOf(folderItem, 16);
                        trackNo = objFolder.GetDetailsOf(folderItem, 26);
                        bitrate = objFolder.GetDetailsOf(folderItem, 28);
                    }
                    if (EnvironmentOS.Version.Minor >= 2)//WIN8
                    {
                        Album = objFolder.GetDetailsOf(folderItem, 14);
                        Artist = objFolder.GetDetailsOf(folderItem, 13);
                        title = objFolder.GetDetailsOf(folderItem, 21);
                        year = objFolder.GetDetailsOf(folderItem, 15);
                        genre = objFolder.GetDetailsOf(folderItem, 16);
                        trackNo = objFolder.GetDetailsOf(folderItem, 26);
                        bitrate = objFolder.GetDetailsOf(folderItem, 28);
                    }
                }
                // Major versions below 6 read a different set of column numbers for the same
                // fields.
                if (EnvironmentOS.Version.Major < 6) //XP
                {
                    Album = objFolder.GetDetailsOf(folderItem, 17);
                    Artist = objFolder.GetDetailsOf(folderItem, 16);
                    title = objFolder.GetDetailsOf(folderItem, 10);
                    year = objFolder.GetDetailsOf(folderItem, 18);
                    genre = objFolder.GetDetailsOf(folderItem, 20);
                    trackNo = objFolder.GetDetailsOf(folderItem, 19);
                    bitrate = objFolder.GetDetailsOf(folderItem, 22);
                }
                // Rebuilt on every load, so the trackbar indexes only images under the current
                // track's folder.
                jpg_lists = new ArrayList();
                if (System.IO.File.Exists(_Form1.current_movie_path))
                {
                    string dirPath=Path.GetDirectoryName(_Form1.current_movie_path);
                    // AllDirectories includes images in every subfolder below the track's
                    // directory.
                    foreach (string file in Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories))
                    {
                        // The match is case-insensitive and anchored at the end, so Cover.JPG
                        // matches but cover.jpg.bak does not.
                        if (Regex.IsMatch(file, ".(jpg|png)$", RegexOptions.IgnoreCase))
                        {
                            jpg_lists.Add(file);
                        }
                    }

                    // TagLib reads the embedded tag, and only its first picture is used.
                    var tagfile = TagLib.File.Create(_Form1.current_movie_path);
                    Image objImage = null;
                    // Embedded art takes priority. The folder-image branch runs only when the tag
                    // holds no pictures.
                    if (tagfile.Tag.Pictures.Length >= 1)
                    {
                        var bin = tagfile.Tag.Pictures[0].Data.Data;

                        if (bin.Length > 0)
                        {
                            // ConvertBytesToImage copies the picture off its stream, so it stays
                            // usable. Data that cannot be decoded leaves objImage null.
                            try
                            {
                                objImage = ConvertImageData.ConvertBytesToImage(bin);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                        }
                        // Assigned even when objImage is still null, in which case the box stays
                        // empty.
                        this.pictureBox1.Image = objImage;
                    }
                    else if (jpg_lists != null && jpg_lists.Count > 0 && System.IO.File.Exists(jpg_lists[0].ToString()))
                    {
                        // The first entry matches trackbar value 0, so the starting picture and
                        // the slider position agree.
                        var jpg_path = jpg_lists[0].ToString();
                        if (Regex.IsMatch(jpg_path, ".(jpg|png)", RegexOptions.IgnoreCase))
                        {
                            try
                            {
                                // ImageLocation loads the picture from the file path instead of an
                                // Image object.
                                this.pictureBox1.ImageLocation = jpg_path;
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                        }
                    }
                    // The range spans the valid indexes. For example, 5 images give 0 to 4, one
                    // tick per image.
                    trackBar1.Maximum = jpg_lists.Count - 1;
                    trackBar1.Minimum = 0;
                    var filename = Path.GetFileName(_Form1.current_movie_path);
                    FileInfo fi = new FileInfo(_Form1.current_movie_path);
                    // fi.Length is the raw byte count, which the shlwapi call turns into readable
                    // text.
                    var file_size = GetFormatSizeString(fi.Length);
                    // The shell title column becomes the caption, and the file name is used when
                    // that column is blank.
                    if (!string.IsNullOrEmpty(title))
                    {
                        this.Text = title;
                    }
                    if (string.IsNullOrEmpty(title))
                    {
                        this.Text = filename;
                    }
                    // Combines values from Form1 (duration text, codec) with the shell columns and
                    // file-system dates. label1 is AutoSize, so it grows to fit every line.
                    label1.Text =
                        "ファイル名" + filename + Environment.NewLine +
                        "フルパス：" + _Form1.current_movie_path + Environment.NewLine +
                        "再生時間：" + _Form1.Label2.Text + Environment.NewLine +
                        "オーディオコーデック：" + _Form1.ID_AUDIO_FORMAT + Environment.NewLine +
                        "オーディオビットレート：" + bitrate + Environment.NewLine +
                        "タイトル：" + title + Environment.NewLine +
                        "アルバム名：" + Album + Environment.NewLine +
                        "アーチスト名：" + Artist + Environment.NewLine +
                        "トラック番号：" + trackNo + Environment.NewLine +
                        "年：" + year + Environment.NewLine +
                        "ジャンル：" + genre + Environment.NewLine +
                        "ファイルサイズ：" + file_size + Environment.NewLine +
                        "ファイル作成日：" + System.IO.File.GetCreationTime(_Form1.current_movie_path).ToString() + Environment.NewLine +
                        "ファイル更新日：" + System.IO.File.GetLastWriteTime(_Form1.current_movie_path).ToString() + Environment.NewLine
                        ;
                }
            }

        }
        /// <summary>
        /// ファイルサイズを「600 KB」等の文字列にして返す
        /// </summary>
        /// <param name="size">ファイルサイズ（byte）</param>
        /// <returns>ファイルサイズの文字列</returns>
        public static string GetFormatSizeString(long size)
        {
            // The capacity and the size argument are both 32, so the API knows how many characters
            // it may write into the buffer.
            StringBuilder formatedSize = new StringBuilder(32);
            StrFormatByteSize(size, formatedSize, 32);
            return formatedSize.ToString();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            if (jpg_lists != null && jpg_lists.Count > 0)
            {
                // Uses the slider position as the jpg_lists index, with the range set in
                // Form4_Load.
                var jpg_no = trackBar1.Value;
                string jpg_path = "";
                try
                {
                    // An out-of-range index is caught and leaves jpg_path empty. The File.Exists
                    // check below then fails and the picture stays unchanged.
                    jpg_path = jpg_lists[jpg_no].ToString();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                }

                // Loads only when the listed file still exists on disk and its path still contains
                // jpg or png.
                if (System.IO.File.Exists(jpg_path) && Regex.IsMatch(jpg_path, ".(jpg|png)", RegexOptions.IgnoreCase))
                {
                    try
                    {
                        this.pictureBox1.ImageLocation = jpg_path;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
    }
}
