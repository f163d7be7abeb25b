/*
 * Shared base and helpers for the tests. WorkDir gives each test a fresh temporary folder as the
 * current directory, with an img subfolder, and removes it afterwards; because the current
 * directory is process-wide, the assembly attribute turns off parallel test runs. Wav and Jpeg
 * make small media files, Rows reads the SQLite files the programs write, and Pump runs the
 * Windows Forms message loop while background work finishes. Field, SetField and Call reach
 * private members by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Each test works in a new folder that is the current directory, as bin/ is for the programs.
    /// </summary>
    public abstract class WorkDir : IDisposable
    {
        protected readonly string dir;
        /// <summary>
        /// The field initializer runs before the constructor body, so this holds the directory from
        /// before the change, and Dispose restores it.
        /// </summary>
        readonly string old_dir = Environment.CurrentDirectory;

        protected WorkDir()
        {
            dir = Path.Combine(Path.GetTempPath(), "panda_test_" + Guid.NewGuid().ToString("N"));
            // img is created up front because the programs are expected to write covers to ./img
            // under the current directory.
            Directory.CreateDirectory(Path.Combine(dir, "img"));
            Environment.CurrentDirectory = dir;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = old_dir;
            // An IOException while deleting is swallowed so that teardown never fails a test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>A tagged WAV file of three seconds, with a cover picture if asked.</summary>
        public static string Wav(string path, string title, string album, string artist, uint track, uint year, string genre, bool picture = false)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // 8000 samples a second, 2 bytes for each 16-bit mono sample, for 3 seconds, gives
            // 48000 bytes of silence.
            int rate = 8000, bytes = rate * 2 * 3;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size is 36 plus the data: 4 bytes of WAVE, the 24-byte fmt chunk and
                // the 8-byte data header.
                w.Write("RIFF".ToCharArray()); w.Write(36 + bytes); w.Write("WAVEfmt ".ToCharArray());
                // The fmt fields are chunk size 16, PCM format 1, one channel, sample rate, byte
                // rate rate*2, block align 2 and 16 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(bytes); w.Write(new byte[bytes]);
            }
            using (var file = TagLib.File.Create(path))
            {
                // The ID3v2 tag is created if the file lacks one, so the tags are stored inside
                // the WAV.
                var tag = file.GetTag(TagLib.TagTypes.Id3v2, true);
                tag.Title = title; tag.Album = album; tag.Performers = new[] { artist };
                tag.Track = track; tag.Year = year; tag.Genres = new[] { genre };
                if (picture)
                {
                    tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(Jpeg(8, 8))) { Type = TagLib.PictureType.FrontCover, MimeType = "image/jpeg" } };
                }
                file.Save();
            }
            return path;
        }

        public static byte[] Jpeg(int width, int height)
        {
            using (var bmp = new Bitmap(width, height))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>Rows of a table as column name to value.</summary>
        public static List<Dictionary<string, object>> Rows(string db, string sql)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new Dictionary<string, object>();
                        // Values keep their SQLite types, so integer columns come back as long and
                        // the tests compare them with values such as 2001L.
                        for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>Runs the window's messages until done holds.</summary>
        public static void Pump(Func<bool> done, int seconds = 120)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                // Other form events run between the checks; once the limit in seconds passes, a
                // TimeoutException ends the test instead of letting it hang.
                Application.DoEvents();
                Thread.Sleep(5);
                if (sw.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
            }
        }

        public static T Field<T>(object o, string name)
        {
            // Only instance fields declared on the object's own type are found; an unknown name
            // makes GetField return null, and the call then throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
