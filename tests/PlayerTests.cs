/*
 * Runs the panda player form end to end against real databases. The constructor copies the
 * player's config and no_image.jpg into the work folder and points MPLAYER_HOME at a config with
 * null audio and video output. It then writes three tagged WAV files in two album folders, plus a
 * folder.jpg, and runs file_touroku over them to fill path.db and the other tables. Tests drive
 * Form1 and the windows it opens by key: X for Form5 lists, V for Form4 track info, U for Form8
 * covers. Playback is awaited until Label2 shows a length.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using panda_music_player;
using Xunit;

namespace tests
{
    public class PlayerTests : WorkDir
    {
        readonly Form1 player;
        /// <summary>
        /// one and two share album Alpha by Ann, and three stands alone in Beta by Bob; most
        /// expected lists are built from these three paths.
        /// </summary>
        readonly string one, two, three;

        public PlayerTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(bin, "panda音楽プレイヤー.exe.config"), "panda音楽プレイヤー.exe.config");
            File.Copy(Path.Combine(bin, "no_image.jpg"), "no_image.jpg");
            Directory.CreateDirectory("mplayer");
            File.WriteAllText("mplayer/config", "ao=null\nvo=null\n");
            // mplayer reads its config from MPLAYER_HOME, so it plays with no sound device or
            // video window.
            Environment.SetEnvironmentVariable("MPLAYER_HOME", Path.Combine(dir, "mplayer"));

            one = Wav(Path.Combine(dir, "m/alpha/01.wav"), "One", "Alpha", "Ann", 1, 2001, "Rock", picture: true);
            two = Wav(Path.Combine(dir, "m/alpha/02.wav"), "Two", "Alpha", "Ann", 2, 2001, "Rock");
            three = Wav(Path.Combine(dir, "m/beta/01.wav"), "Three", "Beta", "Bob", 1, 1999, "Jazz");
            File.WriteAllBytes(Path.Combine(dir, "m/alpha/folder.jpg"), Jpeg(20, 10));
            //file_touroku fills the databases
            var touroku = new file_touroku.Form1();
            touroku.Show();
            touroku.checkBox6.Checked = true;
            touroku.checkBox2.Checked = true;
            Field<ComboBox>(touroku, "comboBox1").Text = Path.Combine(dir, "m");
            Field<Button>(touroku, "button1").PerformClick();
            // end_flag together with a finished th1 marks registration as done before the player
            // opens the databases.
            Pump(() => touroku.end_flag && !Field<Thread>(touroku, "th1").IsAlive);
            touroku.Close();

            player = new Form1();
            player.Show();
        }

        public override void Dispose()
        {
            player.Close();
            base.Dispose();
        }

        Process Mplayer { get { return Field<Process>(player, "mplayer"); } }

        void Play(string path)
        {
            player.mplay(path);
            // The wait ends when Label2 shows the track length, as in 00:00:03.
            Pump(() => player.Label2.Text != "");
        }

        T Open<T>(Keys key) where T : Form
        {
            Call(player, "Form1_KeyDown", player, new KeyEventArgs(key));
            // The newest open form of type T is the one the key just opened, and DoEvents lets it
            // finish showing.
            var form = Application.OpenForms.OfType<T>().Last();
            Application.DoEvents();
            return form;
        }

        static string[] Tiles(Form5 form5)
        {
            // Lists load on th1, and a null th1 means no load has begun; the extra DoEvents lets
            // pending UI work run before the items are read.
            Pump(() => Field<Thread>(form5, "th1") == null || !Field<Thread>(form5, "th1").IsAlive);
            Application.DoEvents();
            return Field<ListView>(form5, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static void Menu(Form form, string name)
        {
            Field<ToolStripMenuItem>(form, name).PerformClick();
        }

        static void Select(Form5 form5, string text)
        {
            Field<ListView>(form5, "listView1").Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
            Application.DoEvents();
        }

        [Fact]
        public void Playing_a_track_counts_it_and_lists_its_folder_and_album()
        {
            // Rows runs the UPDATE as a reader that returns no rows, clearing every play date
            // before the test.
            Rows("path.db", "UPDATE path SET date = ''");
            Play(two);
            Assert.False(Mplayer.HasExited);
            // 1 is the PCM format code that Wav writes.
            Assert.Equal("1", player.ID_AUDIO_FORMAT);
            Assert.Equal("00:00:03", player.Label2.Text);
            var row = Rows("path.db", "SELECT * FROM path WHERE title = 'Two'").Single();
            // One play is expected to set count to 1 and date to now; folder_movie_lists holds
            // both files of the folder in any order, and track_lists holds the album in track
            // order.
            Assert.Equal(1L, row["count"]);
            Assert.True((DateTime.Now - DateTime.Parse((string)row["date"])).TotalMinutes < 1);
            Assert.Equal(new[] { one, two }, player.folder_movie_lists.Cast<string>().OrderBy(s => s));
            Assert.Equal(new[] { one, two }, player.track_lists.Cast<string>());

            // The process is taken before stp, so the check is made on the instance that was
            // playing.
            Process process = Mplayer;
            player.stp();
            Assert.True(process.HasExited);
        }

        [Fact]
        public void Command_line_file_is_played_by_the_single_instance()
        {
            // Each launch runs the exe under mono, with the file path passed as one quoted
            // argument.
            Func<string, Process> start = path => Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panda音楽プレイヤー.exe") + "\" \"" + path + "\"") { UseShellExecute = false });
            Func<string, long> count = path => (long)Rows("path.db", "SELECT count FROM path WHERE path = '" + path + "'").Single()["count"];
            Process first = start(one);
            try
            {
                // The first instance plays one. The second is started with three and must exit
                // within 60 s, while the first, still alive, plays three.
                Pump(() => count(one) == 1, 60);
                Process second = start(three);
                Assert.True(second.WaitForExit(60000));
                Pump(() => count(three) == 1, 60);
                Assert.False(first.HasExited);
            }
            finally
            {
                // Killing in finally keeps the first instance from outliving the test even when an
                // assert fails.
                first.Kill();
            }
        }

        [Fact]
        public void Thumbnail_lists_show_db_folder_ranking_history_search_and_tracks()
        {
            //履歴は日時の文字列順なので、登録と別の秒に再生する
            Thread.Sleep(1100);
            Play(two);
            var form5 = Open<Form5>(Keys.X);
            // With no filter, the db list shows every registered file, and track tiles carry the
            // full path.
            Assert.Equal(new[] { one, two, three }, Tiles(form5).OrderBy(s => s));
            Menu(form5, "フォルダToolStripMenuItem");
            // The folder view holds only the files beside the one playing.
            Assert.Equal(new[] { one, two }, Tiles(form5).OrderBy(s => s));
            Menu(form5, "ランキングToolStripMenuItem");
            // Ranking puts two first, since it is the only track played.
            Assert.Equal(two, Tiles(form5)[0]);
            Menu(form5, "履歴ToolStripMenuItem");
            // History puts the most recent play first.
            Assert.Equal(two, Tiles(form5)[0]);
            Field<TextBox>(form5, "textBox2").Text = "Three";
            Field<Button>(form5, "button2").PerformClick();
            // Searching for Three leaves only the file whose tags match.
            Assert.Equal(new[] { three }, Tiles(form5));
            Menu(form5, "トラックToolStripMenuItem");
            // The track view lists the album of the current track in track order.
            Assert.Equal(new[] { one, two }, Tiles(form5));
        }

        [Fact]
        public void Paging_moves_through_the_db_list()
        {
            var form5 = Open<Form5>(Keys.X);
            Tiles(form5);
            // Setting list_view_su to 1 before reloading makes each page a single tile, so paging
            // shows with only three files.
            SetField(form5, "list_view_su", 1);
            Menu(form5, "dBToolStripMenuItem");
            Assert.Single(Tiles(form5));
            Assert.Equal(3, Field<TrackBar>(form5, "trackBar1").Maximum);
            // Typing 2 into textBox1 and pressing button1 jumps to that page; moving the slider to
            // 1 must then show a different tile.
            Field<TextBox>(form5, "textBox1").Text = "2";
            Field<Button>(form5, "button1").PerformClick();
            var page = Tiles(form5);
            Field<TrackBar>(form5, "trackBar1").Value = 1;
            Call(form5, "trackBar1_Scroll", form5, EventArgs.Empty);
            var other = Tiles(form5);
            Assert.Single(page);
            Assert.Single(other);
            Assert.NotEqual(page[0], other[0]);
            // An empty page box is expected to keep the page the slider chose.
            Field<TextBox>(form5, "textBox1").Text = "";
            Field<Button>(form5, "button1").PerformClick();
            Assert.Equal(other, Tiles(form5));

            //読み込み中にページを変えても、前のページのタイルは混ざらない
            Call(form5, "trackBar1_Scroll", form5, EventArgs.Empty);
            Field<TrackBar>(form5, "trackBar1").Value = 2;
            Call(form5, "trackBar1_Scroll", form5, EventArgs.Empty);
            Assert.Single(Tiles(form5));

            // Paging also applies to the album overview, and page 0 holds Alpha alone.
            Menu(form5, "アルバムToolStripMenuItem");
            Field<TrackBar>(form5, "trackBar1").Value = 0;
            Call(form5, "trackBar1_Scroll", form5, EventArgs.Empty);
            Assert.Equal(new[] { "Alpha" }, Tiles(form5));
        }

        [Fact]
        public void Overviews_drill_down_to_tracks_and_search_their_tables()
        {
            var form5 = Open<Form5>(Keys.X);
            Tiles(form5);
            Menu(form5, "アルバムToolStripMenuItem");
            // Overviews list names in sorted order rather than file paths.
            Assert.Equal(new[] { "Alpha", "Beta" }, Tiles(form5));
            // Choosing an album drills down to its tracks.
            Select(form5, "Alpha");
            Assert.Equal(new[] { one, two }, Tiles(form5).OrderBy(s => s));

            Menu(form5, "アーチストToolStripMenuItem");
            Assert.Equal(new[] { "Ann", "Bob" }, Tiles(form5));
            // Choosing an artist lists that artist's albums.
            Select(form5, "Bob");
            Assert.Equal(new[] { "Beta" }, Tiles(form5));

            Menu(form5, "年代ToolStripMenuItem");
            // The year overview lists the years as text.
            Assert.Equal(new[] { "1999", "2001" }, Tiles(form5));
            Select(form5, "2001");
            Assert.Equal(new[] { "Alpha" }, Tiles(form5));
            Menu(form5, "年代ToolStripMenuItem");
            // Searching the year view for 2001 offers Ann to choose, and choosing her gives her
            // album.
            Field<TextBox>(form5, "textBox2").Text = "2001";
            Field<Button>(form5, "button2").PerformClick();
            Select(form5, "Ann");
            Assert.Equal(new[] { "Alpha" }, Tiles(form5));

            Menu(form5, "アーチストToolStripMenuItem");
            // A partial name matches, so An finds Ann but not Bob.
            Field<TextBox>(form5, "textBox2").Text = "An";
            Field<Button>(form5, "button2").PerformClick();
            Assert.Equal(new[] { "Ann" }, Tiles(form5));
        }

        [Fact]
        public void Track_tile_plays_it_and_keys_toggle_full_screen_and_close()
        {
            var form5 = Open<Form5>(Keys.X);
            Tiles(form5);
            // Selecting a track tile plays it at once.
            Select(form5, three);
            Assert.Equal(three, player.current_movie_path);
            Pump(() => player.Label2.Text != "");

            // Y removes the border for full screen, and the window then follows the player's
            // width.
            Call(form5, "Form5_KeyDown", form5, new KeyEventArgs(Keys.Y));
            Assert.Equal(FormBorderStyle.None, form5.FormBorderStyle);
            player.Width = 700;
            Assert.Equal(700, form5.Width);
            // A second X closes the list window.
            Call(form5, "Form5_KeyDown", form5, new KeyEventArgs(Keys.X));
            Assert.True(form5.IsDisposed);
        }

        [Fact]
        public void Delete_honours_the_settings_and_ignores_non_files()
        {
            var form5 = Open<Form5>(Keys.X);
            Tiles(form5);
            // delete_mes stays 0 for the whole test, and delete_disable decides the outcome: at 1
            // the selected file stays, at 0 it is removed.
            SetField(form5, "delete_mes", 0);
            SetField(form5, "delete_disable", 1);
            Select(form5, one);
            Call(form5, "選択中の動画を削除ToolStripMenuItem_Click_1", form5, EventArgs.Empty);
            Assert.True(File.Exists(one));

            SetField(form5, "delete_disable", 0);
            Call(form5, "選択中の動画を削除ToolStripMenuItem_Click_1", form5, EventArgs.Empty);
            Assert.False(File.Exists(one));

            Menu(form5, "アルバムToolStripMenuItem");
            Tiles(form5);
            // An album name is not a file path, so delete is expected to remove nothing.
            Call(form5, "delete", "Alpha");
            Assert.True(File.Exists(two));
        }

        [Fact]
        public void Track_info_shows_tags_cover_size_and_codec()
        {
            // With nothing playing, the window shows only its default heading.
            var empty = Open<Form4>(Keys.V);
            Assert.Equal("音楽情報", Field<Label>(empty, "label1").Text);
            empty.Close();

            Play(one);
            var form4 = Open<Form4>(Keys.V);
            string info = Field<Label>(form4, "label1").Text;
            Assert.Equal("One", form4.Text);
            Assert.Contains("アルバム名：Alpha", info);
            Assert.Contains("アーチスト名：Ann", info);
            Assert.Contains("トラック番号：1", info);
            Assert.Contains("年：2001", info);
            Assert.Contains("再生時間：00:00:03", info);
            // The codec line shows ID_AUDIO_FORMAT, which is 1 for these PCM files.
            Assert.Contains("オーディオコーデック：1", info);
            Assert.Contains("ファイルサイズ：" + Form4.GetFormatSizeString(new FileInfo(one).Length), info);
            // 600*1024 bytes shows as 600 KB, and 1536*1024 bytes as 1.5 MB, with one decimal.
            Assert.Equal("600 KB", Form4.GetFormatSizeString(600 * 1024));
            Assert.Equal("1.5 MB", Form4.GetFormatSizeString(1536 * 1024));
            // The embedded 8x8 cover is shown, not the 20x10 folder.jpg.
            Assert.Equal(8, Field<PictureBox>(form4, "pictureBox1").Image.Width);
            Assert.Equal(0, Field<TrackBar>(form4, "trackBar1").Maximum);
            var slider = Field<TrackBar>(form4, "trackBar1");
            Assert.True(slider.Focused);
            //WM_KEYDOWN for V, delivered to the focused slider
            Call(slider, "WndProc", Message.Create(slider.Handle, 0x100, (IntPtr)Keys.V, IntPtr.Zero));
            Assert.True(form4.IsDisposed);
        }

        [Fact]
        public void Cover_viewer_saves_the_cover_and_steps_through_pictures()
        {
            Play(one);
            var form8 = Open<Form8>(Keys.U);
            // The cover is saved under the same folder-to-name rule that file_touroku uses.
            string cover = "./img/" + Path.GetDirectoryName(one).Replace("/", "_") + ".jpg";
            Assert.True(File.Exists(cover));
            Assert.Equal("Alpha - Ann", form8.Text);
            var box = Field<PictureBox>(form8, "pictureBox1");
            // The viewer has two pictures, folder.jpg and the saved cover, so Right, the wheel,
            // Left and a click each flip between them.
            Assert.EndsWith("folder.jpg", box.ImageLocation);
            Call(form8, "pictureBox1_KeyDown", form8, new KeyEventArgs(Keys.Right));
            Assert.Equal(cover, box.ImageLocation);
            Call(form8, "pictureBox1_MouseWheel", form8, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.EndsWith("folder.jpg", box.ImageLocation);
            Call(form8, "pictureBox1_KeyDown", form8, new KeyEventArgs(Keys.Left));
            Assert.Equal(cover, box.ImageLocation);
            Call(form8, "pictureBox1_Click", form8, EventArgs.Empty);
            Assert.EndsWith("folder.jpg", box.ImageLocation);
            Call(form8, "pictureBox1_KeyDown", form8, new KeyEventArgs(Keys.Y));
            Assert.Equal(FormBorderStyle.None, form8.FormBorderStyle);
            Call(form8, "pictureBox1_KeyDown", form8, new KeyEventArgs(Keys.U));
            Assert.True(form8.IsDisposed);

            // With three as the current path, the viewer opened anew picks up cover.jpeg from the
            // beta folder.
            File.WriteAllBytes(Path.Combine(dir, "m/beta/cover.jpeg"), Jpeg(20, 10));
            player.current_movie_path = three;
            Assert.EndsWith("cover.jpeg", Field<PictureBox>(Open<Form8>(Keys.U), "pictureBox1").ImageLocation);
        }
    }
}
