/*
 * Reads and updates a SQLite music library kept in two files in the working directory: path.db,
 * whose path table has one row per audio file with album, track, count, date, time, year, title,
 * artist, genre and img columns, and album.db, whose album table maps album_name to album_id. Each
 * method opens its own connection, runs its query or update and disposes it, with no state kept
 * between calls. Many lookups start from a file path and resolve its album through album_name_get.
 * Failures are printed to the console, so callers get empty strings, zero or partly filled lists
 * instead of exceptions.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;

namespace panda_music_player
{
    public class sql_class
	{
        /// <summary>
        /// 音源ファイルのアートワークを読む
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public string db_img_get(string path)
        {
            string img = "";

            // Opening a connection to a missing file creates an empty database whose query would
            // then fail on the absent path table; with this check a missing library simply yields
            // the default result.
            if (File.Exists("path.db"))
            {
                try
                {
                    // The connection targets path.db relative to the current working directory,
                    // and the using block disposes it even when the query throws.
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM path where path = @path";
                        // The path is bound as a parameter, so quotes or other characters in file
                        // names need no escaping.
                        command.Parameters.AddWithValue("@path", path);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // If several rows share the path, each is read and the last non-empty
                            // img wins.
                            while (reader.Read())
                            {


                                // A NULL img makes the cast to string throw InvalidCastException
                                // before the emptiness test, so the catch prints it and the method
                                // returns whatever img held, normally the empty string.
                                if (!string.IsNullOrEmpty((string)reader["img"]))
                                {
                                    img = (string)reader["img"];
                                }

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return img;
        }
		
		 /// <summary>
		 /// Finds another track on the same album as path: album_name_get resolves the album, then
		 /// the row with that album and track number is read. For example, track "3" for a file of
		 /// album A returns the stored path of A's track 3; an unknown path, a non-numeric track or
		 /// no such row gives the empty string.
		 /// </summary>
		 public string track_path_get(string path, string track)
        {
            string album_name = album_name_get(path);
            if (string.IsNullOrEmpty(album_name))
            {
                return "";
            }

            string track_path = "";
            long track_no;
            // Parsing to a long lets the query compare numbers, so "03" matches track 3, while ""
            // or "A" returns early.
            if (!long.TryParse(track, out track_no))
            {
                return "";
            }

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        command.CommandText = "SELECT * FROM path where album = @album and track = @track";
                        command.Parameters.AddWithValue("@album", album_name);
                        command.Parameters.AddWithValue("@track", track_no);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // If two rows share the album and track number, the last one read is
                            // returned.
                            while (reader.Read())
                            {


                                track_path = (string)reader["path"];


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }


            return track_path;
        }

        /// <summary>
        /// Returns the highest track number stored for the album of path, or 0 when the path has no
        /// album, path.db is missing or the query fails.
        /// </summary>
        public int max_track_get(string path)
        {
            string album_name = album_name_get(path);

            if (string.IsNullOrEmpty(album_name))
            {
                return 0;
            }
            int max_track = 0;

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        command.CommandText = "SELECT max(track) FROM path where album = @album";
                        command.Parameters.AddWithValue("@album", album_name);
                        // ExecuteScalar runs the query a second time for the conversion. When
                        // every track of the album is NULL, max gives DBNull rather than null, so
                        // this test passes, Convert.ToInt32 throws, and the catch leaves max_track
                        // at 0.
                        if (command.ExecuteScalar() != null)
                        {
                            max_track = Convert.ToInt32(command.ExecuteScalar());
                        }



                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return max_track;
        }
        /// <summary>
        /// アルバム名からトラック1の音源ファイルのパスを読む
        /// </summary>
        /// <param name="album_name"></param>
        /// <returns></returns>
        public string album_first_movie_path_get(string album_name)
        {

            // Returns the stored path of track 1 of the named album, or the empty string for an
            // empty name, a missing database or no track 1; with several track-1 rows the last one
            // read wins.
            if (string.IsNullOrEmpty(album_name))
            {
                return "";
            }

            string one_path = "";

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        // The track number is fixed in the SQL text; only the album name is a
                        // parameter.
                        command.CommandText = "SELECT * FROM path where album = @album and track = 1";
                        command.Parameters.AddWithValue("@album", album_name);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {


                                one_path = (string)reader["path"];

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }


            return one_path;
        }

        /// <summary>
        /// Gives the same maximum as max_track_get but from an album name directly and with no
        /// empty-name shortcut; an unknown album makes max run over no rows and return NULL.
        /// </summary>
        public int album_max_track_get(string album_name)
        {
            int saikou = 0;


            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        command.CommandText = "SELECT max(track) FROM path where album = @album";
                        command.Parameters.AddWithValue("@album", album_name);
                        // DBNull.ToString() is the empty string, so a NULL maximum fails this test
                        // and saikou stays 0 instead of the conversion throwing; the query runs up
                        // to three times, once per ExecuteScalar call.
                        if (command.ExecuteScalar() != null && !string.IsNullOrEmpty(command.ExecuteScalar().ToString()))
                        {
                            saikou = Convert.ToInt32(command.ExecuteScalar());
                        }



                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return saikou;
        }

        /// <summary>
        /// Resolves a file path to its album name through path.db; track_path_get, max_track_get
        /// and track_lists_get build their album queries on this result, and an empty string means
        /// no album was found.
        /// </summary>
        public string album_name_get(string path)
        {
            string album_name = "";

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM path where path = @path";
                        command.Parameters.AddWithValue("@path", path);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                // ToString turns a NULL album into the empty string, so NULL and
                                // empty values are both skipped and only a real name reaches the
                                // cast; with duplicate rows the last non-empty name wins.
                                if (!string.IsNullOrEmpty(reader["album"].ToString()))
                                {
                                    album_name = (string)reader["album"];
                                }

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return album_name;
        }

        /// <summary>
        /// Maps a file path to its album_id in two steps over two databases: the album name from
        /// path.db, then the album_id from album.db by that name. Returns 0 when either file is
        /// missing, the path has no album, or album.db has no matching name.
        /// </summary>
        public int album_id_get(string path)
        {

            int album_id = 0;
            string album_name = "";

            // This first query repeats album_name_get inline, with the same NULL and duplicate-row
            // rules.
            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM path where path = @path";
                        command.Parameters.AddWithValue("@path", path);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                if (!string.IsNullOrEmpty(reader["album"].ToString()))
                                {
                                    album_name = (string)reader["album"];
                                }

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }


            // Without an album name there is nothing to look up in album.db, so the second
            // database is never opened.
            if (string.IsNullOrEmpty(album_name))
            {
                return 0;
            }

            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=album.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM album where album_name = @album_name";
                        command.Parameters.AddWithValue("@album_name", album_name);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                // A NULL album_id is skipped; a non-numeric one makes
                                // Convert.ToInt32 throw into the catch, keeping whatever id was
                                // read before it.
                                if (!string.IsNullOrEmpty(reader["album_id"].ToString()))
                                {
                                    album_id = Convert.ToInt32(reader["album_id"]);
                                }

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message + e.StackTrace);
                }
            }


            return album_id;
        }

        /// <summary>
        /// Lists the paths of every track on the same album as path, ordered by track number and
        /// including path itself; an unknown path gives an empty list.
        /// </summary>
        public ArrayList track_lists_get(string path)
        {
            ArrayList list = new ArrayList();
            string album_name = album_name_get(path);

            if (string.IsNullOrEmpty(album_name))
            {

                return list;
            }

            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        // SQLite orders NULL below every value, so ascending order puts tracks
                        // without a number first.
                        command.CommandText = "SELECT * FROM path where album = @album order by track ASC";
                        command.Parameters.AddWithValue("@album", album_name);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                // An exception part way through, such as a NULL path failing the
                                // cast, returns the list with the rows already added.
                                value = (string)reader["path"];
                                list.Add(value);



                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }
        /// <summary>
        /// 再生回数順のパスを返します。
        /// </summary>
        /// <param name="ranking_su"></param>
        /// <returns></returns>
        public ArrayList sql_ranking(int ranking_su)
        {

            // Returns up to ranking_su paths ordered by play count, highest first.
            ArrayList list = new ArrayList();

            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        // Rows with a NULL count sort last in descending order, since SQLite
                        // treats NULL as the smallest value.
                        command.CommandText = "SELECT * FROM path order by count DESC";
                        int hyouji = 0;
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                value = (string)reader["path"];
                                list.Add(value);

                                hyouji++;

                                // The counter is tested after each add, so it first equals 1; a
                                // ranking_su of 0 or less is never reached and every row is
                                // returned. With ranking_su 10 and 25 rows, the loop stops after
                                // the tenth path.
                                if (hyouji == ranking_su)
                                {
                                    break;
                                }


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }
        /// <summary>
        /// 再生した履歴を返します。
        /// </summary>
        /// <param name="history_su"></param>
        /// <returns></returns>
        public ArrayList sql_history(int history_su)
        {

            // Returns up to history_su paths, most recently played first, ordered by the date text
            // that time_update and time_update_countup write.
            ArrayList list = new ArrayList();

            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        // Rows with a NULL date sort last in descending order, since SQLite treats
                        // NULL as the smallest value.
                        command.CommandText = "SELECT * FROM path order by date DESC";
                        int hyouji = 0;
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                value = (string)reader["path"];
                                list.Add(value);

                                hyouji++;

                                // Same limit rule as sql_ranking: a history_su of 0 or less
                                // returns every row.
                                if (hyouji == history_su)
                                {
                                    break;
                                }


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }
        /// <summary>
        /// 曲名で検索します。
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="select"></param>
        /// <param name="db_sort"></param>
        /// <returns></returns>
        public ArrayList title_kensaku(string keyword, int select, int db_sort)
        {
            // Searches one column for a substring: select 1 to 4 picks title, artist, album or
            // genre, and db_sort 1 to 4 picks year or time order, ascending then descending.
            ArrayList list = new ArrayList();
            string key = "";
            // The column name is spliced into the SQL text because parameters can only stand for
            // values, so key is set only from these four fixed names.
            if (select == 1)
            {
                key = "title";
            }

            if (select == 2)
            {
                key = "artist";
            }

            if (select == 3)
            {
                key = "album";
            }

            if (select == 4)
            {
                key = "genre";
            }

            // Any other db_sort leaves sort empty, so no ORDER BY is added and SQLite returns rows
            // in an unspecified order.
            string sort = "";
            if (db_sort == 1)
            {
                sort = "ORDER BY year ASC";
            }
            if (db_sort == 2)
            {
                sort = "ORDER BY year DESC";
            }
            if (db_sort == 3)
            {
                sort = "ORDER BY time ASC";
            }
            if (db_sort == 4)
            {
                sort = "ORDER BY time DESC";
            }

            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        // A select outside 1 to 4 leaves key empty, the statement fails to parse,
                        // and the catch returns an empty list. For example, select 2 with db_sort
                        // 2 runs "SELECT * FROM path where artist like @keyword ORDER BY year
                        // DESC".
                        command.CommandText = "SELECT * FROM path where " + key + " like @keyword " + sort;
                        // The surrounding % signs let LIKE match the keyword anywhere in the
                        // value, and SQLite's LIKE ignores case for ASCII letters; % or _ inside
                        // the keyword also act as wildcards, and a null keyword becomes "%%",
                        // matching every non-NULL value.
                        command.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                value = (string)reader["path"];
                                list.Add(value);



                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns paths whose year equals the keyword read as a number, in no defined order; text
        /// such as "1990s" does not parse and gives an empty list.
        /// </summary>
        public ArrayList year_kensaku(string keyword)
        {

            ArrayList list = new ArrayList();
            long year;
            if (!long.TryParse(keyword, out year))
            {
                return list;
            }

            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM path where year = @year";
                        // The year is bound as an integer, so "1990" and "01990" both match rows
                        // stored as 1990.
                        command.Parameters.AddWithValue("@year", year);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                value = (string)reader["path"];
                                list.Add(value);



                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }
        /// <summary>
        /// 汎用的な検索を使います。
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="db_sort"></param>
        /// <returns></returns>
        public ArrayList sql_kensaku(string keyword, int db_sort)
        {
            // Searches path, title, album and artist at once for the keyword as a substring, using
            // the same db_sort codes as title_kensaku.
            ArrayList list = new ArrayList();

            string sort = "";
            if (db_sort == 1)
            {
                sort = "ORDER BY year ASC";
            }
            if (db_sort == 2)
            {
                sort = "ORDER BY year DESC";
            }
            if (db_sort == 3)
            {
                sort = "ORDER BY time ASC";
            }
            if (db_sort == 4)
            {
                sort = "ORDER BY time DESC";
            }


            if (File.Exists("path.db"))
            {

                string value = "";
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        // The single @keyword parameter is bound once and used in all four LIKE
                        // tests, so a row matches if any of those columns contains the keyword.
                        command.CommandText = "SELECT * FROM path where path like @keyword or title like @keyword or album like @keyword or artist like @keyword " + sort;
                        command.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {



                                value = (string)reader["path"];
                                list.Add(value);



                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return list;
        }

        /// <summary>
        /// データベースに登録されている再生時間を返却。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public int sql_add(string path)
        {

            // Returns the stored time of the file's row as a whole number, truncated toward zero
            // so that 183.9 becomes 183; the database is only read.
            if (string.IsNullOrEmpty(path))
            {
                return 0;
            }
            int time_int = 0;
            // A file no longer on disk returns 0 even if path.db still has its row.
            if (!File.Exists(path))
            {
                return 0;
            }
            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        command.CommandText = "SELECT * FROM path where path = @path";
                        command.Parameters.AddWithValue("@path", path);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {


                                // A NULL time turns into an empty string here and is skipped,
                                // leaving 0.
                                if (!string.IsNullOrEmpty(reader["time"].ToString()))
                                {
                                    time_int = (int)Convert.ToDouble(reader["time"]);


                                }

                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }
            return time_int;
        }

        /// <summary>
        /// 再生回数をゲット。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public int count_get(string path)
        {
            // Returns the stored play count for path; 0 if the path is empty, the file is gone
            // from disk, path.db is missing or no row matches.
            if (string.IsNullOrEmpty(path))
            {
                return 0;
            }

            int count = 0;
            if (!File.Exists(path))
            {
                return 0;
            }
            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();

                        command.CommandText = "SELECT * FROM path where path = @path";
                        command.Parameters.AddWithValue("@path", path);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {


                                // A NULL count makes Convert.ToInt32 throw, and the catch leaves
                                // count at its previous value, normally 0.
                                count = Convert.ToInt32(reader["count"]);


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }
            return count;
        }

        /// <summary>
        /// Writes a new time value and the current local timestamp to the row for path, leaving
        /// count unchanged; a path with no row updates nothing and raises no error.
        /// </summary>
        public void time_update(string path, double time_double)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {

                using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                {
                    conn.Open();
                    // The UPDATE is committed only after it succeeds; an exception skips Commit,
                    // and disposing the uncommitted transaction rolls it back.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = conn.CreateCommand())
                        {
                            DateTime dt = DateTime.Now;
                            cmd.CommandText = "update path SET time=@time,date=@date where path=@path";
                            cmd.Parameters.AddWithValue("@time", time_double);
                            // The date is stored as text, year first and zero-padded, because
                            // sql_history sorts by this text.
                            cmd.Parameters.AddWithValue("@date", dt.ToString("yyyy/MM/dd HH:mm:ss"));
                            cmd.Parameters.AddWithValue("@path", path);
                            // The number of affected rows is ignored, so zero matches is not
                            // treated as a failure.
                            cmd.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                    conn.Close();
                }
            }
            catch (Exception f)
            {
                Console.WriteLine(f.Message + f.StackTrace);
            }

        }
		
		 /// <summary>
		 /// Performs the same update as time_update but also raises the play count by one. The
		 /// count is first read through count_get, so a file missing from disk counts as 0 and is
		 /// written back as 1, and a stored count of 4 becomes 5.
		 /// </summary>
		 public void time_update_countup(string path, double time_double)
        {
            int count = count_get(path);

            // The read above and the write below use separate connections, so the new count is
            // computed in memory before the update runs.
            count++;
            try
            {

                using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = conn.CreateCommand())
                        {
                            DateTime dt = DateTime.Now;
                            cmd.CommandText = "update path SET time=@time,count=@count,date=@date where path=@path";
                            cmd.Parameters.AddWithValue("@time", time_double);
                            cmd.Parameters.AddWithValue("@count", count);
                            cmd.Parameters.AddWithValue("@date", dt.ToString("yyyy/MM/dd HH:mm:ss"));
                            cmd.Parameters.AddWithValue("@path", path);
                            cmd.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                    conn.Close();
                }
            }
            catch (Exception f)
            {
                Console.WriteLine(f.Message + f.StackTrace);
            }

        }

        /// <summary>
        /// Returns the number of rows in the path table, or 0 when path.db is missing or the query
        /// fails.
        /// </summary>
        public int sql_count()
        {

            int sql_c = 0;

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand cmd = new SQLiteCommand("SELECT Count(*) FROM path", conn);
                        // Count(*) comes back as an integer object and is converted through its
                        // text.
                        sql_c = Int32.Parse(cmd.ExecuteScalar().ToString());
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return sql_c;
        }
		
		 /// <summary>
		 /// Counts the rows of the album table in album.db the same way, with the same zero
		 /// default.
		 /// </summary>
		 public int sql_album_count()
        {

            int sql_c = 0;

            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=album.db"))
                    {
                        conn.Open();
                        SQLiteCommand cmd = new SQLiteCommand("SELECT Count(*) FROM album", conn);
                        sql_c = Int32.Parse(cmd.ExecuteScalar().ToString());
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return sql_c;
        }

        /// <summary>
        /// Reads album_name from the album row with the given ROWID, or the empty string when
        /// album.db is missing or no row has that ROWID.
        /// </summary>
        public string album_name_read(int ROWID)
        {
            string album_name = "";

            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=album.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        // ROWID is an int, so its text is only digits and an optional minus sign
                        // and can be concatenated into the SQL without quoting.
                        command.CommandText = "SELECT * FROM album where ROWID =" + ROWID.ToString();
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                // A NULL album_name makes this cast throw into the catch, which
                                // leaves the empty string.
                                album_name = (string)reader["album_name"];


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return album_name;
        }

        /// <summary>
        /// Reads album_id from the album row with the given ROWID; returns 0 if there is no such
        /// row, if album.db is missing, or if a NULL album_id makes the conversion throw.
        /// </summary>
        public int album_sql_read(int ROWID)
        {
            int album_id = 0;

            if (File.Exists("album.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=album.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM album where ROWID =" + ROWID.ToString();
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                album_id = Convert.ToInt32(reader["album_id"]);


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return album_id;
        }

        /// <summary>
        /// Reads the path stored in the path-table row with the given ROWID; SQLite ROWIDs can have
        /// gaps after deletions, so a number between 1 and sql_count may still return the empty
        /// string.
        /// </summary>
        public string sql_read(int ROWID)
        {
            string path = "";

            if (File.Exists("path.db"))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=path.db"))
                    {
                        conn.Open();
                        SQLiteCommand command = conn.CreateCommand();
                        command.CommandText = "SELECT * FROM path where ROWID =" + ROWID.ToString();
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {

                                path = (string)reader["path"];


                            }
                        }
                        conn.Close();
                    }
                }
                catch (Exception f)
                {
                    Console.WriteLine(f.Message + f.StackTrace);
                }
            }

            return path;
        }
    }
}
