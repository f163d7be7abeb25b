/*
 * Shows a paged grid of thumbnail tiles for tracks, albums, artists or years, and acts on a tile
 * click. Track pages are built by a background thread chosen from _Form1.lists_type. That thread
 * reads a list held on the parent form, or rows of path.db, and hands each tile and its image to
 * the UI thread through Invoke. Album, artist and year views query album.db or artist.db on the UI
 * thread. get_page times list_view_su gives each page its offset, table_click_type records which
 * kind of tile is showing, and th1_stop must end the old worker before a new page is loaded.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace panda_music_player
{
    public partial class Form5 : Form
    {
        /// <summary>
        /// Parent form holding the shared state read and written here: lists_type, the per-source
        /// track lists, the ranking and history counts, and the mplay and stp calls.
        /// </summary>
        Form1 _Form1;
        /// <summary>
        /// Tiles per page, 50 unless read_config_file replaces it. Every offset is get_page times
        /// this value, so page 3 at 50 per page starts after item 150.
        /// </summary>
        int list_view_su;
        /// <summary>
        /// When 1, a track tile click closes this form right after calling _Form1.mplay; 0 keeps it
        /// open. Set from the config file.
        /// </summary>
        int list_view_close;
        /// <summary>
        /// Current page worker. img_get compares it with the running thread, so setting it to null
        /// or to a newer thread makes older workers stop adding tiles.
        /// </summary>
        System.Threading.Thread th1;
        /// <summary>
        /// Zero-based page number, set from the track bar or the page box and reset to 0 by
        /// shokika.
        /// </summary>
        int get_page;
        int table_click_type;//0:music 1:album 2:artist 3:year
        /// <summary>
        /// 0 lets delete remove files; any other value makes delete do nothing after calling
        /// _Form1.stp.
        /// </summary>
        int delete_disable;
        /// <summary>
        /// With deletion allowed, 0 deletes without this form's own question and 1 asks
        /// Yes/No/Cancel first.
        /// </summary>
        int delete_mes;
        /// <summary>
        /// Takes the parent whose lists and lists_type drive every track page. list_view_su and
        /// list_view_close get defaults here because read_config_file runs only from Form5_Load and
        /// only when the config file exists.
        /// </summary>
        public Form5(Form1 Form1)
        {
            InitializeComponent();
            _Form1 = Form1;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form5_KeyDown);
            KeyDown += new KeyEventHandler(listView1_KeyDown);
            KeyDown += new KeyEventHandler(trackBar1_KeyDown);
            list_view_su = 50;
            list_view_close = 0;
            table_click_type = 0;
            //親のサイズ変更に合わせる
            _Form1.SizeChanged += new EventHandler(Form1_SizeChanged);
            // On close the handler is removed from the parent, so later parent resizes no longer
            // reach this form. th1_stop then waits for the worker so it makes no further Invoke
            // calls into a closed form.
            FormClosed += delegate { _Form1.SizeChanged -= new EventHandler(Form1_SizeChanged); th1_stop(); };

        }

        /// <summary>
        /// Y toggles full screen through full; Escape and X both close the form.
        /// </summary>
        private void Form5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Y)
            {
                full();
            }
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
            if (e.KeyData == Keys.X)
            {
                Close();
            }
        }
        /// <summary>
        /// Replaces the view with the tracks of one album from path.db, one tile per row whose text
        /// is the track path, so table_click_type 0 makes a click play that path. It runs on the UI
        /// thread, where Invoke runs each delegate at once.
        /// </summary>
        private void album_name_track_list_get(string album_name)
        {
            table_click_type = 0;
            imageList1.Images.Clear();
            listView1.Items.Clear();
            // With no path.db the view just stays empty.
            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=path.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        // The album name is bound as a parameter and must match the stored value
                        // exactly.
                        sql.CommandText = "SELECT * FROM path where album=@album";
                        sql.Parameters.AddWithValue("@album", album_name);
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                string movie_path = (string)data_reader["path"];
                                string img_path = (string)data_reader["img"];
                                System.Drawing.Image img = null;
                                // A missing thumbnail falls back to no_image.jpg; if that file is
                                // missing too, the row gets no tile at all.
                                if (!File.Exists(img_path))
                                { img_path = "no_image.jpg"; }
                                if (File.Exists(img_path))
                                {
                                    // The item is added first with the image path as its image
                                    // key, then the image is loaded and stored under the same key,
                                    // so the tile finds its picture once the key exists.
                                    Invoke(new list_del(list_add_invoke), new Object[] { movie_path, img_path });
                                    img = System.Drawing.Image.FromFile(img_path);
                                    Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e1)
                {
                    // Any failure, such as a NULL path or img failing the string cast, ends the
                    // listing here and keeps the tiles added so far.
                    Console.WriteLine(e1.Message + e1.StackTrace);
                }
            }
        }
        /// <summary>
        /// Replaces the view with the albums of one year from album.db, one tile per distinct album
        /// name. table_click_type 1 makes a click open that album's tracks.
        /// </summary>
        private void year_album_list_get(string year)
        {
            table_click_type = 1;
            imageList1.Images.Clear();
            listView1.Items.Clear();
            ArrayList album_name_list = new ArrayList();
            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM album where year=@year";
                        long year_num;
                        // A numeric year such as "1999" is bound as the number 1999, anything else
                        // as the text itself.
                        if (long.TryParse(year, out year_num))
                        { sql.Parameters.AddWithValue("@year", year_num); }
                        else
                        { sql.Parameters.AddWithValue("@year", year); }
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                string album_name = (string)data_reader["album_name"];
                                string img_path = (string)data_reader["img"];
                                // album_name_list skips names already shown, so an album with
                                // several rows in that year gets one tile.
                                if (!album_name_list.Contains(album_name))
                                {
                                    album_name_list.Add(album_name);
                                    System.Drawing.Image img = null;
                                    if (!File.Exists(img_path))
                                    { img_path = "no_image.jpg"; }
                                    if (File.Exists(img_path))
                                    {
                                        Invoke(new list_del(list_add_invoke), new Object[] { album_name, img_path });
                                        img = System.Drawing.Image.FromFile(img_path);
                                        Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e1)
                {
                    Console.WriteLine(e1.Message + e1.StackTrace);
                }
            }
        }
        /// <summary>
        /// Replaces the view with every album row of one artist from album.db. There is no
        /// duplicate check here, so repeated rows give repeated tiles. A click then opens that
        /// album's tracks (type 1).
        /// </summary>
        private void artist_name_album_list_get(string artist_name)
        {
            table_click_type = 1;
            imageList1.Images.Clear();
            listView1.Items.Clear();

            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM album where artist_name=@artist_name";
                        sql.Parameters.AddWithValue("@artist_name", artist_name);
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                string album_name = (string)data_reader["album_name"];
                                string img_path = (string)data_reader["img"];
                                System.Drawing.Image img = null;
                                if (!File.Exists(img_path))
                                { img_path = "no_image.jpg"; }
                                if (File.Exists(img_path))
                                {
                                    Invoke(new list_del(list_add_invoke), new Object[] { album_name, img_path });
                                    img = System.Drawing.Image.FromFile(img_path);
                                    Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                }

                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e1)
                {
                    Console.WriteLine(e1.Message + e1.StackTrace);
                }
            }
        }
        /// <summary>
        /// Searches album names containing keyword and adds one page of matches. It leaves
        /// table_click_type unchanged; that is 1 when button2_Click calls it, so a click opens the
        /// album's tracks. The offset comes from get_page, so searching while page 2 is selected
        /// skips the first 100 matches.
        /// </summary>
        private void album_kensaku_list_get(string keyword)
        {
            int su = get_page * list_view_su;
            if (File.Exists("album.db"))
            {
                string album_keyword = "";
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        // Only the keyword is a parameter; the limit and offset are numbers
                        // formatted into the text. The % on both sides makes it a contains match:
                        // "love" finds any album name with love inside it.
                        sql.CommandText = "SELECT * FROM album where album_name like @keyword ORDER by album_name limit " + list_view_su.ToString() + " offset " + su.ToString();
                        sql.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {

                                // A NULL in album_name or img makes the string cast throw, which
                                // ends the loop in the catch below with the tiles added so far
                                // kept.
                                album_keyword = (string)data_reader["album_name"];
                                string img_path = (string)data_reader["img"];
                                // Rows with an empty img value are skipped entirely rather than
                                // given no_image.jpg.
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (!File.Exists(img_path))
                                    {
                                        img_path = "no_image.jpg";
                                    }
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(album_keyword))
                                    {
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { album_keyword, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Searches album.db for years containing the text and shows the artist name of each
        /// matching row, so "99" matches both 1999 and 1990. Artists are not deduplicated: one with
        /// three matching albums gets three tiles.
        /// </summary>
        private void year_kensaku_list_get(string year)
        {
            // Artist tiles; type 2 makes a click open that artist's albums.
            table_click_type = 2;
            int su = get_page * list_view_su;
            if (File.Exists("album.db"))
            {
                string artist_keyword = "";
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM album where year like @year ORDER by artist_name limit " + list_view_su.ToString() + " offset " + su.ToString();
                        sql.Parameters.AddWithValue("@year", "%" + year + "%");
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                artist_keyword = (string)data_reader["artist_name"];
                                string img_path = (string)data_reader["img"];
                                if (!File.Exists(img_path))
                                {
                                    img_path = "no_image.jpg";
                                }
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(artist_keyword))
                                    {
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { artist_keyword, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Searches artist.db for names containing keyword, one page at the get_page offset, and
        /// shows one tile per name. table_click_type stays 2, so a click lists that artist's
        /// albums.
        /// </summary>
        private void artist_kensaku_list_get(string keyword)
        {
            int su = get_page * list_view_su;
            if (File.Exists("artist.db"))
            {
                string artist_keyword = "";
                // artist_name_list drops repeated artist names within this page only; the same
                // name can reappear on the next page.
                ArrayList artist_name_list = new ArrayList();
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=artist.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM artist where artist_name like @keyword ORDER by artist_name limit " + list_view_su.ToString() + " offset " + su.ToString();
                        sql.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                artist_keyword = (string)data_reader["artist_name"];
                                string img_path = (string)data_reader["img"];
                                if (!File.Exists(img_path))
                                {
                                    img_path = "no_image.jpg";
                                }
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(artist_keyword) && !artist_name_list.Contains(artist_keyword))
                                    {
                                        artist_name_list.Add(artist_keyword);
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { artist_keyword, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Shows one page of album.db in album name order at the get_page offset; callers set
        /// table_click_type to 1 first. It runs on the UI thread, so the form does not respond
        /// until every thumbnail on the page is loaded.
        /// </summary>
        private void album_list_get()
        {
           int su = get_page * list_view_su;
            if (File.Exists("album.db"))
            {
                string album_keyword = "";
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM album ORDER by album_name limit " + list_view_su.ToString() + " offset " + su.ToString();
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                album_keyword = (string)data_reader["album_name"];
                                string img_path = (string)data_reader["img"];
                                if (!File.Exists(img_path))
                                {
                                    img_path = "no_image.jpg";
                                }
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(album_keyword))
                                    {
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { album_keyword, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Shows one page of artist.db in artist name order at the get_page offset, with no
        /// duplicate check; callers set table_click_type to 2 first.
        /// </summary>
        private void artist_list_get()
        {
            int su = get_page * list_view_su;
            if (File.Exists("artist.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=artist.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM artist ORDER by artist_name limit " + list_view_su.ToString() + " offset " + su.ToString();
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                string artist_name = (string)data_reader["artist_name"];
                                string img_path = (string)data_reader["img"];
                                if (!File.Exists(img_path))
                                {
                                    img_path = "no_image.jpg";
                                }
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(artist_name))
                                    {
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { artist_name, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Returns the img of the first album row of that year with a non-empty img. It returns ""
        /// when no row has one or when album.db is missing. Each call opens its own connection.
        /// </summary>
        private string year_img_get(string year)
        {
            string img_longpath = "";
            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        sql.CommandText = "SELECT * FROM album where year=@year";
                        long year_num;
                        if (long.TryParse(year, out year_num))
                        { sql.Parameters.AddWithValue("@year", year_num); }
                        else
                        { sql.Parameters.AddWithValue("@year", year); }
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                img_longpath = (string)data_reader["img"];
                                if (!string.IsNullOrEmpty(img_longpath))
                                { break; }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message + e.StackTrace);
                }
            }
            return img_longpath;
        }
        /// <summary>
        /// Shows one tile per year found in a page of album rows ordered by year, each with a
        /// thumbnail from year_img_get. The year is parsed to an int and back, so a stored "1999"
        /// and the number 1999 give the same key. A non-numeric year throws, and the catch ends the
        /// listing.
        /// </summary>
        private void year_list_get()
        {
            int su = get_page * list_view_su;
            ArrayList year_list = new ArrayList();
            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection("Data Source=album.db"))
                    {
                        cnn.Open();
                        SQLiteCommand sql = cnn.CreateCommand();
                        // LIMIT counts album rows, not years, so a page of 50 rows can yield far
                        // fewer year tiles. year_list keeps one tile per year within this page
                        // only.
                        sql.CommandText = "SELECT * FROM album ORDER by year limit " + list_view_su.ToString() + " offset " + su.ToString();
                        using (SQLiteDataReader data_reader = sql.ExecuteReader())
                        {
                            while (data_reader.Read())
                            {
                                int year_int = int.Parse(data_reader["year"].ToString());
                                string year = year_int.ToString();
                                // This runs a second query on album.db for each row, while the
                                // outer reader is still open.
                                string img_path = year_img_get(year);
                                if (!File.Exists(img_path))
                                {
                                    img_path = "no_image.jpg";
                                }
                                if (!string.IsNullOrEmpty(img_path))
                                {
                                    if (File.Exists(img_path) && !string.IsNullOrEmpty(year) && !year_list.Contains(year))
                                    {
                                        year_list.Add(year);
                                        System.Drawing.Image img = null;
                                        if (!File.Exists(img_path))
                                        { img_path = "no_image.jpg"; }
                                        if (File.Exists(img_path))
                                        {
                                            Invoke(new list_del(list_add_invoke), new Object[] { year, img_path });
                                            img = System.Drawing.Image.FromFile(img_path);
                                            Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
                                        }
                                    }
                                }
                            }
                        }
                        cnn.Close();
                    }
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
        /// <summary>
        /// Same key handling as Form5_KeyDown, for when the list view has focus.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Y)
            {
                full();
            }
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
            if (e.KeyData == Keys.X)
            {
                Close();
            }
        }
        /// <summary>
        /// Same key handling as Form5_KeyDown, for when the track bar has focus.
        /// </summary>
        private void trackBar1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Y)
            {
                full();
            }
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
            if (e.KeyData == Keys.X)
            {
                Close();
            }
        }

        /// <summary>
        /// Acts on the first selected tile by table_click_type: 0 plays the tile text through
        /// _Form1.mplay, 1 lists that album's tracks, 2 that artist's albums, 3 that year's albums.
        /// The event also fires when the selection is cleared. SelectedItems is then empty,
        /// indexing it throws, and each catch only logs.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (table_click_type == 0)
            {
                string select_item = "";
                try
                {
                    select_item = listView1.SelectedItems[0].Text;
                    _Form1.mplay(select_item);
                    // With list_view_close at 1 the form closes right after mplay returns.
                    if (list_view_close == 1)
                    {
                        Close();
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            if (table_click_type == 1)
            {
                string select_item = "";
                try
                {
                    select_item = listView1.SelectedItems[0].Text;
                    // The album's track list sets table_click_type to 0, so the next click plays a
                    // track.
                    album_name_track_list_get(select_item);
                }
                catch (Exception e2)
                {
                    Console.WriteLine(e2.Message+ e2.StackTrace);
                }
            }
            if (table_click_type == 2)
            {
                string select_item = "";
                try
                {
                    select_item = listView1.SelectedItems[0].Text;
                    // artist_name_album_list_get switches to type 1, so the next click opens an
                    // album.
                    artist_name_album_list_get(select_item);
                }
                catch (Exception e2)
                {
                    Console.WriteLine(e2.Message + e2.StackTrace);
                }
            }
            if (table_click_type == 3)
            {
                string select_item = "";
                try
                {
                    select_item = listView1.SelectedItems[0].Text;
                    // year_album_list_get switches to type 1 as well.
                    year_album_list_get(select_item);
                }
                catch (Exception e2)
                {
                    Console.WriteLine(e2.Message + e2.StackTrace);
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke: adds a tile with text item1 and image key item2, a
        /// path that img_add_invoke then stores an image under.
        /// </summary>
        private void list_add_invoke(string item1, string item2)
        {
            try
            {
                listView1.Items.Add(item1, item2);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Ends the batch begun by list_Begin so the list view redraws; each worker calls it once
        /// after its loop.
        /// </summary>
        private void list_end()
        {
            try
            {
                listView1.EndUpdate();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Suspends list view redrawing while a worker adds a page of tiles.
        /// </summary>
        private void list_Begin()
        {
            try
            {
                listView1.BeginUpdate();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Hides pictureBox1, which list_page_get shows when a page load starts; each worker calls
        /// this at its end or on its early return.
        /// </summary>
        private void anime_invoke()
        {
            try
            {
                pictureBox1.Visible = false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Stores the image in imageList1 under its path as key, matching the key given by
        /// list_add_invoke. Tiles sharing a path, such as no_image.jpg, look their picture up by
        /// that same key.
        /// </summary>
        private void img_add_invoke(string item1, System.Drawing.Image item2)
        {
            try
            {
                imageList1.Images.Add(item1, item2);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Adds one track tile for the page worker, using the thumbnail path from
        /// sql_class.db_img_get with no_image.jpg as the fallback. The item and the loaded image
        /// are both sent with Invoke, which blocks the worker until the UI thread has run them.
        /// </summary>
        private void img_get(string movie_st)
        {
            // A worker replaced by a newer page adds no more tiles.
            if (th1 != System.Threading.Thread.CurrentThread)
            {
                return;
            }
            System.Drawing.Image img = null;
            sql_class sql = new sql_class();
            // The tile text is passed as it is, and whatever path comes back is checked for
            // existence before use.
            string img_path = sql.db_img_get(movie_st);
            if (!File.Exists(img_path))
            {
                img_path = "no_image.jpg";
            }
            if (File.Exists(img_path))
            {
                Invoke(new list_del(list_add_invoke), new Object[] { movie_st, img_path });
            }
            if (File.Exists(img_path))
            {
                img = System.Drawing.Image.FromFile(img_path);
                Invoke(new img_del(img_add_invoke), new Object[] { img_path, img });
            }
        }
        /// <summary>
        /// Worker for lists_type 4. It pages through _Form1.ranking_movie_lists, filled by the
        /// ranking menu, and adds at most list_view_su tiles starting after get_page times
        /// list_view_su items.
        /// </summary>
        private void ranking_img_get()
        {
            // With no list, pictureBox1 is hidden and no Begin/End batch is opened.
            if (_Form1.ranking_movie_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            int i = 0;
            int begin_int = get_page * list_view_su;
            int end = 0;
            Invoke(new listup_del(list_Begin));
            // i is the 1-based position in the list. An item is shown once i passes begin_int,
            // and end counts the shown items, breaking after list_view_su of them. For page 0 at
            // 50 per page, items 1 to 50 are shown and the loop breaks at item 51.
            foreach (string movie_st in _Form1.ranking_movie_lists)
            {
                i++;
                if (begin_int < i)
                {
                    // The inner test repeats the outer one, so end counts every shown item.
                    if (begin_int < i)
                    {
                        end++;
                        if (end > list_view_su)
                        {
                            break;
                        }
                    }
                    // img_get returns at once when this worker is no longer th1, so a stopped
                    // worker runs out its loop without adding tiles.
                    img_get(movie_st);
                }
            }
            Invoke(new anime_del(anime_invoke));
            Invoke(new listup_del(list_end));
        }
        /// <summary>
        /// Worker for lists_type 2, with the same paging over _Form1.kensaku_movie_lists, which
        /// button2_Click fills in track mode.
        /// </summary>
        private void kensaku_img_get()
        {
            if (_Form1.kensaku_movie_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            int i = 0;
            int begin_int = get_page * list_view_su;
            int end = 0;
            Invoke(new listup_del(list_Begin));
            foreach (string movie_st in _Form1.kensaku_movie_lists)
            {
                i++;
                if (begin_int < i)
                {
                    if (begin_int < i)
                    {
                        end++;
                        if (end > list_view_su)
                        {
                            break;
                        }
                    }
                    img_get(movie_st);
                }
            }
            Invoke(new anime_del(anime_invoke));
            Invoke(new listup_del(list_end));
        }
        //#######track
        private void track_img_get()
        {
            // Worker for lists_type 5, paging _Form1.track_lists like ranking_img_get; here
            // list_end runs before anime_invoke.
            if (_Form1.track_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            int i = 0;
            int begin_int = get_page * list_view_su;
            int end = 0;
            Invoke(new listup_del(list_Begin));
            foreach (string movie_st in _Form1.track_lists)
            {
                i++;
                if (begin_int < i)
                {
                    if (begin_int < i)
                    {
                        end++;
                        if (end > list_view_su)
                        {
                            break;
                        }
                    }
                    img_get(movie_st);
                }
            }
            Invoke(new listup_del(list_end));
            Invoke(new anime_del(anime_invoke));
        }
        //#######history
        private void history_img_get()
        {
            // Worker for lists_type 3, paging _Form1.history_movie_lists, which the history menu
            // fills from sql_history.
            if (_Form1.history_movie_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            int i = 0;
            int begin_int = get_page * list_view_su;
            int end = 0;
            Invoke(new listup_del(list_Begin));
            foreach (string movie_st in _Form1.history_movie_lists)
            {
                i++;
                if (begin_int < i)
                {
                    if (begin_int < i)
                    {
                        end++;
                        if (end > list_view_su)
                        {
                            break;
                        }
                    }
                    img_get(movie_st);
                }
            }
            Invoke(new listup_del(list_end));
            Invoke(new anime_del(anime_invoke));
        }

        //####folder
        private void folder_img_get()
        {
            // Worker for lists_type 0, paging _Form1.folder_movie_lists.
            if (_Form1.folder_movie_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            int i = 0;
            int begin_int = get_page * list_view_su;
            int end = 0;
            Invoke(new listup_del(list_Begin));
            foreach (string movie_st in _Form1.folder_movie_lists)
            {
                i++;
                if (begin_int < i)
                {
                    // Inside the outer test, begin_int <= i always holds, so paging matches the
                    // other workers: page 1 at 50 per page shows items 51 to 100.
                    if (begin_int <= i)
                    {
                        end++;
                        if (end > list_view_su)
                        {
                            break;
                        }
                    }
                    img_get(movie_st);
                }
            }
            Invoke(new listup_del(list_end));
            Invoke(new anime_del(anime_invoke));
        }
        //#####sql
        private void db_img_get()
        {
            // Worker for lists_type 1. It reads one page of paths from path.db with LIMIT and
            // OFFSET, so page 2 at 50 per page skips 100 rows, then adds each path through
            // img_get.
            int begin_int = get_page * list_view_su;
            ArrayList movie_lists = new ArrayList();
            string movie_st = "";
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection("Data Source=path.db"))
                {
                    cnn.Open();
                    SQLiteCommand sql = cnn.CreateCommand();
                    // The rows are gathered and the connection closed before any tile is added, so
                    // the database is not held open while thumbnails load.
                    sql.CommandText = "SELECT * FROM path limit " + list_view_su.ToString() + " offset " + begin_int.ToString();
                    using (SQLiteDataReader data_reader = sql.ExecuteReader())
                    {
                        while (data_reader.Read())
                        {

                            movie_st = (string)data_reader["path"];
                            movie_lists.Add(movie_st);

                        }
                    }
                    cnn.Close();
                }
            }
            catch (System.Exception e)
            {
                // If the query fails, the list stays empty and the page ends with no tiles.
                Console.WriteLine(e.Message);
            }
            Invoke(new listup_del(list_Begin));
            if (movie_lists == null)
            {
                Invoke(new anime_del(anime_invoke));
                return;
            }
            foreach (string movie_st1 in movie_lists)
            {
                img_get(movie_st1);
            }
            Invoke(new listup_del(list_end));
            Invoke(new anime_del(anime_invoke));
        }



        /// <summary>
        /// Lets the worker of the previous page run out without adding tiles, so none of them mix
        /// into the next page and it calls no Invoke after the window is closed.
        /// </summary>
        private void th1_stop()
        {
            System.Threading.Thread old_th = th1;
            // Clearing th1 first is what makes the old worker's img_get calls return.
            th1 = null;
            while (old_th != null && old_th.IsAlive)
            {
                // The worker blocks inside Invoke until the UI thread runs its delegate. Pumping
                // messages here lets those calls finish, so the worker can end instead of both
                // threads waiting on each other.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Delegate types for the workers' Invoke calls: tile text with image key, the no-argument
        /// batch and hide steps, and key with image.
        /// </summary>
        private delegate void list_del(string del1, string del2);
        private delegate void listup_del();
        private delegate void img_del(string del1, System.Drawing.Image img);
        private delegate void anime_del();

        /// <summary>
        /// Clears the view on the UI thread, then starts one worker for the current
        /// _Form1.lists_type: 0 folder, 1 DB, 2 search, 3 history, 4 ranking, 5 track. The view settings
        /// below run right after Start, while the worker may already be adding tiles.
        /// </summary>
        private void list_page_get()
        {
            pictureBox1.Visible = true;
            // The previous worker is stopped before clearing, so none of its tiles land in the new
            // page.
            th1_stop();
            imageList1.Images.Clear();
            listView1.Items.Clear();
            // Every worker below makes track tiles, so a click plays the track.
            table_click_type = 0;

            // Only lists_type 0 to 5 start a worker; any other value leaves the view empty with
            // pictureBox1 still shown.
            if (_Form1.lists_type == 0)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(folder_img_get));
                th1.Start();
            }
            if (_Form1.lists_type == 1)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(db_img_get));
                th1.Start();
            }
            if (_Form1.lists_type == 2)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(kensaku_img_get));
                th1.Start();
            }
            if (_Form1.lists_type == 3)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(history_img_get));
                th1.Start();
            }
            if (_Form1.lists_type == 4)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(ranking_img_get));
                th1.Start();
            }
            if (_Form1.lists_type == 5)
            {
                th1 = new System.Threading.Thread(new System.Threading.ThreadStart(track_img_get));
                th1.Start();
            }

            // These settings repeat the designer's tile view and 200 by 200 image size on every
            // page load.
            listView1.View = System.Windows.Forms.View.Tile;
            imageList1.ImageSize = new Size(200, 200);
            listView1.LargeImageList = imageList1;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
        /// <summary>
        /// Resets to page 0 for the current _Form1.lists_type. It computes the last page number
        /// from the list length and sets label4, label3 and the track bar range, then loads the
        /// first page through list_page_get. Integer division gives that number: 120 items at 50
        /// per page give 2, so the track bar runs from 0 to 2.
        /// </summary>
        void shokika()
        {
            imageList1.Images.Clear();
            listView1.Items.Clear();
            double i = 0;
            get_page = 0;
            if (_Form1.lists_type == 0 && _Form1.folder_movie_lists != null)
            {
                try
                {
                    // Both operands are int, so the division truncates before the result reaches
                    // the double.
                    i = _Form1.folder_movie_lists.Count / list_view_su;
                    label3.Text = _Form1.folder_movie_lists.Count.ToString();
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            // lists_type 1 counts rows through sql_class.sql_count instead of a held list.
            if (_Form1.lists_type == 1)
            {
                sql_class sql = new sql_class();
                try
                {
                    i = sql.sql_count() / list_view_su;
                    label3.Text = sql.sql_count().ToString();
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            // A null list leaves i at 0, which gives a single page.
            if (_Form1.lists_type == 2 && _Form1.kensaku_movie_lists != null)
            {
                try
                {
                    i = _Form1.kensaku_movie_lists.Count / list_view_su;
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            if (_Form1.lists_type == 4 && _Form1.ranking_movie_lists != null)
            {
                try
                {
                    i = _Form1.ranking_movie_lists.Count / list_view_su;
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            if(_Form1.lists_type == 5 && _Form1.track_lists != null)
            {
                try
                {
                    i = _Form1.track_lists.Count / list_view_su;
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
                }
            if (_Form1.lists_type == 3 && _Form1.history_movie_lists != null)
            {
                try
                {
                    i = _Form1.history_movie_lists.Count / list_view_su;
                    label3.Text = _Form1.history_movie_lists.Count.ToString();
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
            }
            // label3 is overwritten below with i times list_view_su, so 120 items at 50 per page
            // show 100, while label4 shows 2.
            i = Math.Floor(i);
            label4.Text = i.ToString();
            double kensu = i * list_view_su;
            kensu = Math.Floor(kensu);
            label3.Text = kensu.ToString();
            // Value is set to 0 after the range, so the bar restarts at page 0 in step with
            // get_page.
            trackBar1.Maximum = (int)i;
            trackBar1.Minimum = 0;
            trackBar1.Value = 0;
            list_page_get();
        }
        /// <summary>
        /// Reads four integer settings from appSettings: tiles per page, closing after a track
        /// click, deletion disabled, and deletion confirmation. A missing key returns a null array,
        /// so indexing it throws. That and a non-number both reach the catch, which shows the
        /// error, and settings read before the failure keep their new values.
        /// </summary>
        private void read_config_file()
           
        {
            if (!System.IO.File.Exists("./panda音楽プレイヤー.exe.config")) { Console.WriteLine("panda音楽プレイヤー.exe.configがありません。"); MessageBox.Show(this, "panda音楽プレイヤー.exe.configがありません。"); return; }
            if (File.Exists("./panda音楽プレイヤー.exe.config"))
            {
                try
                {

                    NameValueCollection appSet = ConfigurationManager.AppSettings;
                    string[] ret1 = appSet.GetValues("listviewで表示する件数");
                    list_view_su = int.Parse(ret1[0]);
                    ret1 = appSet.GetValues("listviewでサムネイルクリック時に自動でlistviewを閉じる");
                    list_view_close = int.Parse(ret1[0]);
                    ret1 = appSet.GetValues("削除機能を無効");
                    delete_disable = int.Parse(ret1[0]);
                    ret1 = appSet.GetValues("削除時の確認を無効");
                    delete_mes = int.Parse(ret1[0]);
                }
                catch (Exception e1)
                {
                    MessageBox.Show(this, "config読み込みのエラー：" + e1.Message);
                    Console.WriteLine("config読み込みのエラー：" + e1.Message);
                }

            }
        }
        /// <summary>
        /// Toggles between a borderless maximized window and a sizable normal one; a minimized
        /// window is left unchanged.
        /// </summary>
        void full()
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;

            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                //枠を付ける
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            }
        }
        /// <summary>
        /// Reads the config, matches the parent's window state and size, lays out the track bar and
        /// list from that size, then shokika shows the first page. The config must be read before
        /// shokika because list_view_su sets the page size.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            if (File.Exists("./panda音楽プレイヤー.exe.config"))
            {
                read_config_file();
            }
            this.DoubleBuffered = true;
            pictureBox1.Visible = false;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            //親の最大化最小化に対応する
            if (_Form1.WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
                Width = Screen.GetBounds(this).Width;
                Height = Screen.GetBounds(this).Height;
            }
            if (_Form1.WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Normal;
                Width = _Form1.Width;
                Height = _Form1.Height;
            }
            // Layout follows the form size: at 788 wide the track bar gets 288 and the list 768,
            // and the list is 120 shorter than the form to leave room for the controls above it.
            trackBar1.Width = Width - 500;
            listView1.Height = Height - 120;
            listView1.Width = Width - 20;

            listView1.Location = new Point(0, 50);

            shokika();
        }
        /// <summary>
        /// Follows the parent's size whenever it changes; sender is _Form1, whose event was hooked
        /// in the constructor. It also sets a sizable border, so a borderless window from full gets
        /// its frame back.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;

            this.Height = ctrl.Height;
            this.Width = ctrl.Width;
            trackBar1.Width = Width - 500;
            listView1.Height = Height - 120;
            listView1.Width = Width - 20;

            listView1.Location = new Point(0, 50);

        }
        private void trackBar1_mouseleave(object sender, EventArgs e)
        {
        }
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            
            textBox1.Text = trackBar1.Value.ToString();
            get_page = trackBar1.Value;
            // Pages the list that is shown, as the jump button does.
            button1_Click(sender, e);
        }
        /// <summary>
        /// Jumps to the page typed in textBox1. A non-number leaves the list as it is. Track mode
        /// pages on a worker, while album, artist and year modes reload on the UI thread.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int page;
            // Only a number reaches the reload. A page past the last one gives an empty view,
            // since the offset then lies beyond the data.
            if (!int.TryParse(textBox1.Text, out page))
            {
                return;
            }
            // For album, artist and year modes this is the only clearing before the reload; track
            // mode clears again in list_page_get after the old worker stops.
            imageList1.Images.Clear();
            listView1.Items.Clear();
            get_page = page;
            if (table_click_type == 0)
            {
                list_page_get();
            }
            if (table_click_type == 1)
            {
                album_list_get();
            }
            if (table_click_type == 2)
            {
                artist_list_get();
            }
            if (table_click_type == 3)
            {
                year_list_get();
            }
        }

        private void trackBar1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each source menu sets _Form1.lists_type and restarts at page 0 through shokika; this one
        /// uses 0, the folder list.
        /// </summary>
        private void フォルダToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Form1.lists_type = 0;
            shokika();
        }

        private void リストToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// lists_type 1, paged straight from path.db.
        /// </summary>
        private void dBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Form1.lists_type = 1;
            shokika();
        }

        /// <summary>
        /// Rebuilds _Form1.ranking_movie_lists from sql_ranking before shokika pages it. A
        /// ranking_su that does not parse leaves the count at 20.
        /// </summary>
        private void ランキングToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Form1.lists_type = 4;

            sql_class sql = new sql_class();
            int ranking_su1=20;
            try
            { ranking_su1 = int.Parse(_Form1.ranking_su);}
            catch(Exception e1) { Console.WriteLine(e1.Message); }
            
            _Form1.ranking_movie_lists = sql.sql_ranking(ranking_su1);
            shokika();
        }

        /// <summary>
        /// Rebuilds the history list through sql_history, with the count also falling back to 20
        /// when rireki_su does not parse.
        /// </summary>
        private void 履歴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Form1.lists_type = 3;
            int rireki_su1 = 20;
            try
            {
                 rireki_su1 = int.Parse(_Form1.rireki_su);
            }
            catch(Exception e1) { Console.WriteLine(e1.Message); }
            
            sql_class sql = new sql_class();
            _Form1.history_movie_lists = sql.sql_history(rireki_su1);
            shokika();
        }

        /// <summary>
        /// Pages the last kensaku_movie_lists without running a new search.
        /// </summary>
        private void 検索ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            _Form1.lists_type = 2;
            shokika();
        }

        private void 検索ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches within the view that is showing. Track mode stores the sql_kensaku result on
        /// _Form1, switches to lists_type 2 and restarts at page 0. Album, artist and year modes
        /// search on the UI thread at the current get_page offset.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            imageList1.Images.Clear();
            listView1.Items.Clear();
            string keyword = textBox2.Text;
            sql_class sql = new sql_class();

            if (table_click_type == 0)
            {
                try
                {
                    // If sql_kensaku throws, the earlier list is kept and shokika pages it again.
                    _Form1.kensaku_movie_lists = sql.sql_kensaku(keyword, 0);
                    _Form1.kensaku_movie_count_g = _Form1.kensaku_movie_lists.Count;
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.Message);
                }
                _Form1.lists_type = 2;
                shokika();
            }
            if (table_click_type == 1)
            {
                album_kensaku_list_get(keyword);
            }
            if (table_click_type == 2)
            {
                artist_kensaku_list_get(keyword);
            }
            if (table_click_type == 3)
            {
                year_kensaku_list_get(keyword);
            }

        }

        private void 選択中の動画を削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Deletes the file named by a tile, after calling _Form1.stp. Album, artist or year names
        /// fail the existence check, so nothing happens for them. The tile itself stays in the view
        /// until the next reload.
        /// </summary>
        void delete(string item)
        {
            if(string.IsNullOrEmpty(item))
            {
                return;
            }
            if(!System.IO.File.Exists(item))
            {
                return;
            }
            _Form1.stp();

            if(delete_disable == 0)
            {
                if(delete_mes == 0)
                {
                    try
                    {
                        // AllDialogs lets the system show its own deletion dialogs,
                        // DeletePermanently bypasses the Recycle Bin, and DoNothing means
                        // cancelling in those dialogs throws nothing.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(item, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently,
                           Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                    }
                    catch(Exception e1) { Console.WriteLine(e1.Message); }
                }
                if(delete_mes == 1)
                {
                    // Button2, which is No, is the default, so pressing Enter does not delete.
                    if (MessageBox.Show(item+"を削除しますか？",
                                      "質問",
                                      MessageBoxButtons.YesNoCancel,
                                      MessageBoxIcon.Warning,
                                      MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        try
                        {
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(item, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently,
                               Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                        }
                        catch (Exception e1) { Console.WriteLine(e1.Message); }
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the file named by the selected tile; with nothing selected, indexing throws and
        /// the catch logs it.
        /// </summary>
        private void 選択中の動画を削除ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            string item = "";
            try
            {
                item = listView1.SelectedItems[0].Text;
                delete(item);
            }
            catch (Exception e1) { Console.WriteLine(e1.Message); }
        }

        /// <summary>
        /// Album view with table_click_type 1, loaded at the current get_page, which is not reset
        /// here.
        /// </summary>
        private void アルバムToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imageList1.Images.Clear();
            listView1.Items.Clear();
            table_click_type = 1;
            album_list_get();
        }

        /// <summary>
        /// Artist view with table_click_type 2, also at the current get_page.
        /// </summary>
        private void アーチストToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imageList1.Images.Clear();
            listView1.Items.Clear();
            table_click_type = 2;
            artist_list_get();
        }

        /// <summary>
        /// Year view with table_click_type 3, one tile per year found in a page of album rows.
        /// </summary>
        private void 年代ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            imageList1.Images.Clear();
            listView1.Items.Clear();
            table_click_type = 3;
            year_list_get();
        }

        /// <summary>
        /// Returns to track tiles for the current lists_type, starting from page 0.
        /// </summary>
        private void 曲ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            table_click_type = 0;
            shokika();
        }

        private void 一覧ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// lists_type 5, paging _Form1.track_lists.
        /// </summary>
        private void トラックToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Form1.lists_type = 5;
            shokika();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
    }
}
