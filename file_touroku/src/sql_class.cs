/*
 * Rebuilds the three SQLite files path.db, album.db and artist.db in the working directory: each
 * is deleted, reopened as a new empty file and given its one table, so all stored rows are lost.
 */
using System.Data.SQLite;
using System.IO;

namespace file_touroku
{
    public class sql_class
    {
        Form1 _Form1;

        public sql_class(Form1 form1)
        {
            this._Form1 = form1;
        }

        /// <summary>
        /// path.db、album.db、artist.dbを削除して新規作成
        /// </summary>
        public void sql_list_del()
        {
            // Each row pairs a file name with its CREATE TABLE statement; the loop counts rows
            // with GetLength(0).
            string[,] tables = {
                { "path.db", "CREATE TABLE path(path TEXT PRIMARY KEY, time INTEGER, date TEXT, count INTEGER, title TEXT, album TEXT, artist TEXT, track INTEGER, genre TEXT, year INTEGER, img TEXT, bitrate INTEGER)" },
                { "album.db", "CREATE TABLE album(album_id INTEGER PRIMARY KEY AUTOINCREMENT, album_name TEXT, artist_name TEXT, genre TEXT, count INTEGER, year INTEGER, img TEXT)" },
                { "artist.db", "CREATE TABLE artist(artist_name TEXT, img TEXT)" } };
            for (int i = 0; i < tables.GetLength(0); i++)
            {
                // File.Delete does not throw when the file is absent, so a first run works;
                // opening the connection then creates the empty file.
                File.Delete(tables[i, 0]);
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + tables[i, 0]))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(tables[i, 1], conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
