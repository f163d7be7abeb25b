/*
 * Shows picture files tied to the track currently selected in the parent Form1 in a window sized
 * to each picture. On load it gathers images from the track's folder tree, caches the track's
 * first embedded picture under ./img, and appends that cached file to the same list. Left/Right
 * keys, the mouse wheel and clicks step through the list with wraparound, Y toggles borderless
 * fullscreen, and Escape or U closes. prev_img and next_img index jpg_lists, which only exists
 * after Form8_Load has run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Data.SQLite;
using TagLib;
using Shell32;
using Microsoft.VisualBasic.FileIO;
using File = System.IO.File;

namespace panda_music_player
{
    public partial class Form8 : Form
    {
        /// <summary>
        /// Parent form; its current_movie_path is the track whose pictures are shown.
        /// </summary>
        private Form1 _Form1;

        /// <summary>
        /// Image paths as strings: folder images in search order first, then the cached picture if
        /// one exists.
        /// </summary>
        ArrayList jpg_lists;
        /// <summary>
        /// Index of the picture on screen; prev_img and next_img wrap it to stay inside jpg_lists.
        /// </summary>
        int jpg_count = 0;

        public Form8(Form1 Form1)
        {
            InitializeComponent();
            //親のフォーム情報をコピー
            _Form1 = Form1;

            jpg_count = 0;

            //イベントもう一回登録
            this.MouseWheel += new MouseEventHandler(this.pictureBox1_MouseWheel);
            // Handlers go on the form itself, so its key and wheel events drive navigation.
            this.KeyDown += new KeyEventHandler(this.pictureBox1_KeyDown);

        }

        //前の画像
        private void prev_img()
        {
            // Wraps from the first entry to the last, e.g. 0 becomes Count - 1. With an empty list
            // this gives -1, the indexer throws, the catch leaves jpg empty and File.Exists skips
            // the load.
            jpg_count--;
            if (jpg_count < 0)
            {
                jpg_count = jpg_lists.Count - 1;
            }
            string jpg = "";
            try
            {
                jpg = jpg_lists[jpg_count].ToString();
            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
            }
            if (File.Exists(jpg))
            {
                if (Regex.IsMatch(jpg, ".(jpg|jpeg|png)", RegexOptions.IgnoreCase))
                {
                    try
                    {
                        // The image is opened only to read its size and is disposed at once, which
                        // releases the file; the PictureBox then loads it again by path through
                        // ImageLocation.
                        System.Drawing.Image im = System.Drawing.Image.FromFile(jpg);
                        int w = im.Width;
                        int h = im.Height;
                        im.Dispose();
                        pictureBox1.Height = h;
                        pictureBox1.Width = w;
                        // The form's outer size is set to the image's pixel size, so it follows
                        // each picture.
                        this.Height = h;
                        this.Width = w;
                        pictureBox1.ImageLocation = jpg;
                    }
                    catch (Exception er)
                    {
                        Console.WriteLine(er.Message);
                    }

                }
            }

        }

        //次の写真に送る関数
        private void next_img()
        {
            jpg_count++;
            // Wraps past the last entry back to 0; with an empty list the index stays 0 and the
            // indexer exception is caught.
            if (jpg_lists.Count <= jpg_count)
            {
                jpg_count = 0;
            }
            string jpg = "";

            try
            {
                jpg = jpg_lists[jpg_count].ToString();
            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
            }
            if (File.Exists(jpg))
            {
                if (Regex.IsMatch(jpg, ".(jpg|jpeg|png)", RegexOptions.IgnoreCase))
                {
                    try
                    {
                        System.Drawing.Image im = System.Drawing.Image.FromFile(jpg);
                        int w = im.Width;
                        int h = im.Height;
                        im.Dispose();
                        pictureBox1.Height = h;
                        pictureBox1.Width = w;
                        this.Height = h;
                        this.Width = w;
                        pictureBox1.ImageLocation = jpg;
                    }
                    catch (Exception er)
                    {
                        Console.WriteLine(er.Message);
                    }

                }
            }
        }

        //キー入力で画像送り
        private void pictureBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so e.g. Shift+Left matches none of these checks.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
            if (e.KeyData == Keys.U)
            {
                Close();
            }
            if (e.KeyData == Keys.Left)
            {
                prev_img();
            }
            if (e.KeyData == Keys.Y)
            {
                full();
            }
            if (e.KeyData == Keys.Right)
            {
                next_img();
            }

        }

        //フルスクリーン処理
        void full()
        {
            // Normal goes to borderless and maximized, maximized goes back to sizable and normal;
            // other states are left alone.
            if (WindowState == FormWindowState.Normal)
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                StartPosition = FormStartPosition.Manual;
            }
        }

        private void Form8_Load(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
            string jpg = "";
            // AutoSize makes the PictureBox follow the loaded image's size.
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            jpg_lists = new ArrayList();

            // If the track file does not exist, jpg_lists stays empty and nothing is shown.
            if (File.Exists(_Form1.current_movie_path))
            {
                string one_moviepath = Path.GetDirectoryName(_Form1.current_movie_path);
                string fname = Path.GetFileName(_Form1.current_movie_path);
                OperatingSystem os = Environment.OSVersion;
                // Shell.Application is created late-bound through COM to read file details shown
                // by Explorer.
                dynamic shell = Microsoft.VisualBasic.Interaction.CreateObject("Shell.Application");
                shell.Windows();

                // Folder is the track's directory and folderItem the track within it, as
                // GetDetailsOf needs both.
                Folder folder = shell.NameSpace(one_moviepath);
                FolderItem folderItem = folder.ParseName(fname);

                // プロパティ
                string album = "";
                string artist = "";

                // Windows Vista	6.0
                // Windows 7	6.1
                // Windows 8	6.2

                if (os.Version.Major >= 6)
                {
                    // All three minor-version branches read the same column pair; only major
                    // versions below 6 use a different pair.
                    if (os.Version.Minor < 1)
                    {
                        album = folder.GetDetailsOf(folderItem, 14);
                        artist = folder.GetDetailsOf(folderItem, 13);
                    }
                    if (os.Version.Minor >= 1 && os.Version.Minor < 2)
                    {
                        album = folder.GetDetailsOf(folderItem, 14);
                        artist = folder.GetDetailsOf(folderItem, 13);
                    }

                    if (os.Version.Minor >= 2)
                    {
                        album = folder.GetDetailsOf(folderItem, 14);
                        artist = folder.GetDetailsOf(folderItem, 13);
                    }

                }
                if (os.Version.Major < 6)
                {
                    album = folder.GetDetailsOf(folderItem, 17);
                    artist = folder.GetDetailsOf(folderItem, 16);
                }



                // Both values come from the shell columns above, giving a title of the form album
                // - artist.
                this.Text = album + " - " + artist;

                string movie_folder = Path.GetDirectoryName(_Form1.current_movie_path);

                // 再帰検索
                foreach (string path in Directory.GetFiles(movie_folder, "*", System.IO.SearchOption.AllDirectories))
                {
                    // Keeps paths ending in jpg, jpeg or png in any case, from the folder and all
                    // its subfolders.
                    if (System.Text.RegularExpressions.Regex.IsMatch(path, ".(jpg|jpeg|png)$",
                                                                    System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        jpg_lists.Add(path);
                    }
                }

                // TagLib reads the track's tags; only the first embedded picture is used.
                TagLib.File file = TagLib.File.Create(_Form1.current_movie_path);
                string savejpg_path = "";
                System.Drawing.Image image = null;

                if (file.Tag.Pictures.Length != 0)
                {
                    if (file.Tag.Pictures[0].Data.Data.Length > 0)
                    {
                        // ConvertBytesToImage copies the picture off its stream, so it stays
                        // usable. Data that cannot be decoded leaves image null.
                        try
                        {
                            image = ConvertImageData.ConvertBytesToImage(file.Tag.Pictures[0].Data.Data);
                        }
                        catch (Exception er)
                        {
                            Console.WriteLine(er.Message);
                        }
                    }
                    if (image != null)
                    {
                        // The cache name comes from the track's directory: C:\Music\Album gives
                        // C_Music\Album after the first replace, C_Music_Album after the second,
                        // then ./img/C_Music_Album.jpg, relative to the working directory.
                        savejpg_path = Path.GetDirectoryName(_Form1.current_movie_path);
                        savejpg_path = savejpg_path.Replace(":\\", "_");
                        savejpg_path = savejpg_path.Replace("\\", "_");
                        savejpg_path = savejpg_path.Replace("/", "_");
                        savejpg_path = savejpg_path + ".jpg";
                        savejpg_path = "./img/" + savejpg_path;
                        // A cached file is never overwritten, so every track in one folder shares
                        // the first picture saved for it. If ./img is missing, Save throws and the
                        // catch only logs it.
                        if (!File.Exists(savejpg_path))
                        {
                            try
                            {
                                image.Save(savejpg_path, ImageFormat.Jpeg);
                            }
                            catch (Exception er)
                            {
                                Console.WriteLine(er.Message);
                            }

                        }
                        image.Dispose();
                    }
                }
                // The name is built again because this runs even when the track has no picture, so
                // a file cached earlier for the same folder is still found.
                savejpg_path = Path.GetDirectoryName(_Form1.current_movie_path);
                savejpg_path = savejpg_path.Replace(":\\", "_");
                savejpg_path = savejpg_path.Replace("\\", "_");
                savejpg_path = savejpg_path.Replace("/", "_");
                savejpg_path = savejpg_path + ".jpg";
                savejpg_path = "./img/" + savejpg_path;
                if (File.Exists(savejpg_path))
                {
                    jpg_lists.Add(savejpg_path);
                }

                if (jpg_lists != null)
                {
                    // With no images found, a placeholder name is added; it is shown only if that
                    // file exists in the working directory.
                    if (jpg_lists.Count == 0)
                    {
                        jpg_lists.Add("no_image.jpg");
                    }
                    if (jpg_lists.Count > 0)
                    {
                        if (File.Exists(jpg_lists[0].ToString()))
                        {
                            jpg = jpg_lists[0].ToString();
                            if (Regex.IsMatch(jpg, ".(jpg|jpeg|png)", RegexOptions.IgnoreCase))
                            {
                                try
                                {
                                    // Same size-then-load steps as in prev_img and next_img,
                                    // applied to the first entry.
                                    System.Drawing.Image im = System.Drawing.Image.FromFile(jpg);
                                    int w = im.Width;
                                    int h = im.Height;
                                    im.Dispose();
                                    pictureBox1.Height = h;
                                    pictureBox1.Width = w;
                                    this.Height = h;
                                    this.Width = w;
                                    pictureBox1.ImageLocation = jpg;
                                }
                                catch (Exception er)
                                {
                                    Console.WriteLine(er.Message);
                                }

                            }
                        }
                    }

                }

            }
        }

        private void pictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch of 120 gives 1 for next, -120 gives -1 for previous; a delta of 240
            // gives 2, which matches neither case, so nothing moves.
            int mWheel = e.Delta / 120;
            if (mWheel == 1)
            {
                next_img();
            }
            if (mWheel == -1)
            {
                prev_img();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // A click on the picture always steps forward, wrapping at the end.
            next_img();
        }

    }
}
