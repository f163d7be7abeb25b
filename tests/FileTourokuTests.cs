/*
 * Runs the file_touroku registration form end to end. Each test writes tagged WAV files under the
 * work folder, types a folder into comboBox1, clicks button1, then pumps messages until the worker
 * thread th1 ends. Results are read back from the SQLite files path.db, album.db and artist.db,
 * from folder.txt and from the log box textBox2. Private controls are reached by name through the
 * WorkDir reflection helpers, so these names must match the form's fields. The cases are single
 * folders, patterns, empty and missing folders, batch lists, queued drops, stopping and the MFT
 * mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using file_touroku;
using Xunit;

namespace tests
{
    public class FileTourokuTests : WorkDir
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh form in its own
        /// fresh work folder.
        /// </summary>
        readonly Form1 form = new Form1();

        public FileTourokuTests()
        {
            form.Show();
            form.checkBox6.Checked = true;
        }

        string Log { get { return Field<TextBox>(form, "textBox2").Text; } }

        bool Running
        {
            // If no thread was ever started, th1 is null and counts as not running, so Start
            // returns at once when a click starts no worker.
            get { var th = Field<Thread>(form, "th1"); return th != null && th.IsAlive; }
        }

        void Start(string folder)
        {
            Field<ComboBox>(form, "comboBox1").Text = folder;
            Field<Button>(form, "button1").PerformClick();
            // Start blocks until the run is over, so the asserts that follow see finished
            // databases.
            Pump(() => !Running);
        }

        string Album(string name)
        {
            return Path.Combine(dir, "music", name);
        }

        [Fact]
        public void Single_registers_tags_cover_and_folder()
        {
            form.checkBox1.Checked = true;
            form.checkBox2.Checked = true;
            Wav(Album("a/01.wav"), "One", "Alpha's", "Ann", 1, 2001, "Rock", picture: true);
            Wav(Album("a/02.wav"), "Two", "Alpha's", "Ann", 2, 2001, "Rock");
            Start(Album("a"));

            var rows = Rows("path.db", "SELECT * FROM path ORDER BY track");
            Assert.Equal(new[] { "One", "Two" }, rows.Select(r => (string)r["title"]));
            Assert.Equal(Album("a/01.wav"), rows[0]["path"]);
            Assert.Equal("Alpha's", rows[0]["album"]);
            Assert.Equal("Ann", rows[0]["artist"]);
            Assert.Equal("Rock", rows[0]["genre"]);
            Assert.Equal(2001L, rows[0]["year"]);
            // Wav writes three seconds of audio, 48000 data bytes at 16000 bytes a second, and the
            // length is expected to be stored as 3.
            Assert.Equal(3L, rows[0]["time"]);
            // The cover name is the album folder with each slash turned into an underscore, under
            // ./img; e.g. /tmp/x/music/a becomes ./img/_tmp_x_music_a.jpg.
            string cover = "./img/" + Album("a").Replace("/", "_") + ".jpg";
            Assert.Equal(cover, rows[0]["img"]);
            Assert.True(File.Exists(cover));
            var album = Rows("album.db", "SELECT * FROM album").Single();
            Assert.Equal("Ann", album["artist_name"]);
            Assert.Equal(2001L, album["year"]);
            Assert.Equal("Ann", Rows("artist.db", "SELECT * FROM artist").Single()["artist_name"]);
            Assert.Contains(Album("a"), File.ReadAllLines("folder.txt"));
            // The progress bar is expected to end at 2, one step for each file.
            Assert.Equal(2, Field<ProgressBar>(form, "progressBar1").Value);
            Assert.False(Field<PictureBox>(form, "pictureBox1").Visible);
            Assert.Contains("終わりました。", Log);

            //アルバム名の無いディスクのフォルダと、読めないファイル
            Wav(Album("k/Disc 1/01.wav"), "K1", "", "Kim", 1, 2001, "Rock");
            // These are 2000 zero bytes under a .wav name, so the file is unreadable and the run
            // must still register 01.wav beside it.
            File.WriteAllBytes(Album("k/Disc 1/00.wav"), new byte[2000]);
            Start(Album("k/Disc 1"));
            // The album tag is empty and the folder is Disc 1, so the album is expected to come
            // from the parent folder name, k.
            Assert.Equal("k", Rows("path.db", "SELECT * FROM path WHERE title = 'K1'").Single()["album"]);
        }

        [Fact]
        public void Enumerate_files_with_pattern_takes_only_matching_files()
        {
            form.radioButton4.Checked = true;
            form.checkBox7.Checked = true;
            // radioButton4 with checkBox7 restricts the scan to names that match this pattern.
            form.textBox1.Text = "*.wav";
            Wav(Album("b/01.wav"), "One", "Beta", "Bob", 1, 1999, "Jazz");
            // The .ogg copy holds the same content, so only the pattern can keep it out.
            File.Copy(Album("b/01.wav"), Album("b/02.ogg"));
            Start(Album("b"));

            Assert.Equal(Album("b/01.wav"), Rows("path.db", "SELECT * FROM path").Single()["path"]);
        }

        [Fact]
        public void Empty_or_missing_folder_ends_without_rows_or_errors()
        {
            Directory.CreateDirectory(Album("empty"));
            Start(Album("empty"));
            Assert.Empty(Rows("path.db", "SELECT * FROM path"));
            Assert.Contains("終わりました。", Log);
            Assert.DoesNotContain("Exception", Log);

            // path.db is deleted first, which shows that a missing folder ends without even
            // creating the database.
            File.Delete("path.db");
            Start(Album("missing"));
            Assert.False(File.Exists("path.db"));
        }

        [Fact]
        public void Folder_dialog_choice_is_registered()
        {
            Wav(Album("c/01.wav"), "One", "Gamma", "Cy", 1, 2010, "Pop");
            // open_start runs on a thread of its own, the way a folder dialog choice would start
            // it; the wait watches this thread, since th1 is not involved.
            var th = new Thread(() => new main_loop_class(form).open_start(Album("c")));
            th.Start();
            Pump(() => !th.IsAlive);
            Assert.Equal("One", Rows("path.db", "SELECT * FROM path").Single()["title"]);
        }

        [Fact]
        public void Batch_registers_every_folder_in_folder_txt()
        {
            form.radioButton8.Checked = true;
            Wav(Album("d/01.wav"), "D1", "Delta", "Di", 1, 2010, "Pop");
            Wav(Album("e/01.wav"), "E1", "Echo", "Ed", 1, 2011, "Pop");
            File.WriteAllLines("folder.txt", new[] { Album("d"), Album("e") });
            // With radioButton8 set, the run takes its folders from folder.txt, one path per line,
            // so the folder text is left empty.
            Start("");

            Assert.Equal(new[] { "D1", "E1" }, Rows("path.db", "SELECT * FROM path ORDER BY title").Select(r => (string)r["title"]));
            Assert.Equal(2, Rows("album.db", "SELECT * FROM album").Count);
        }

        [Fact]
        public void Drop_during_a_run_is_queued_and_registered_after_it()
        {
            string file = Wav(Album("f/01.wav"), "F1", "Fox", "Fa", 1, 2010, "Pop");
            Wav(Album("g/01.wav"), "G1", "Golf", "Gi", 1, 2010, "Pop");
            // The first drop starts a run; the second arrives while that run is going and is
            // expected to wait as the single entry in form.queue.
            Drop(new[] { file });
            Drop(new[] { Album("g") });
            Assert.Single(form.queue);
            // The wait covers the queued folder too, so both files are registered before the
            // asserts.
            Pump(() => !Running);

            Assert.Equal(new[] { "F1", "G1" }, Rows("path.db", "SELECT * FROM path ORDER BY title").Select(r => (string)r["title"]));
        }

        void Drop(string[] paths)
        {
            var data = new DataObject(DataFormats.FileDrop, paths);
            Call(form, "Form1_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void Stop_ends_the_run_at_the_next_file()
        {
            for (uint i = 1; i <= 5; i++) Wav(Album("h/0" + i + ".wav"), "H" + i, "Hotel", "Hu", i, 2010, "Pop");
            //一覧を取得した時点で押す
            Field<TextBox>(form, "textBox2").TextChanged += delegate
            {
                // The handler checks every log change and presses button2 once the listing message
                // appears, so the run stops before any file is written.
                if (Log.Contains("を取得します")) Field<Button>(form, "button2").PerformClick();
            };
            Start(Album("h"));

            Assert.Empty(Rows("path.db", "SELECT * FROM path"));
            // stop_flag is expected back at false after the run, so the next run is not stopped at
            // once.
            Assert.False(form.stop_flag);
            Assert.Contains("終わりました。", Log);

            //登録の途中で押すと、それまでの分は残る
            File.WriteAllBytes(Album("h/00.wav"), new byte[10]);
            Field<TextBox>(form, "textBox2").Clear();
            Field<TextBox>(form, "textBox2").TextChanged += delegate
            {
                if (Log.Contains("スルーします")) Field<Button>(form, "button2").PerformClick();
            };
            Drop(new[] { Album("h/01.wav"), Album("h/00.wav"), Album("h/02.wav") });
            Pump(() => !Running);
            Assert.Equal("H1", Rows("path.db", "SELECT * FROM path").Single()["title"]);
        }

        [Fact]
        public void Mft_mode_registers_music_files_of_the_volume()
        {
            // radioButton7 scans the whole volume, so the test checks only that the new file is
            // among the rows and does not count them.
            form.radioButton7.Checked = true;
            string file = Wav(Album("i/01.wav"), "I1", "India", "Io", 1, 2010, "Pop");
            Start(Album("i"));

            var row = Rows("path.db", "SELECT * FROM path WHERE title = 'I1'").Single();
            Assert.Equal(file, row["path"]);
            Assert.Contains("終わりました。", Log);
        }

        [Fact]
        public void Shell_length_becomes_seconds()
        {
            var main = new main_loop_class(form);
            // 01:02:03 gives 1*3600 + 2*60 + 3 = 3723; an empty string gives 0.
            Assert.Equal(3723, main.GetDetailsOf_sec_get("01:02:03"));
            Assert.Equal(0, main.GetDetailsOf_sec_get(""));
        }
    }
}
