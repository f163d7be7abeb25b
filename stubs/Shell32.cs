// Stand-in for the Windows shell's Shell.Application object (Shell32.dll) and its Folder and
// FolderItem, which the programs reach late-bound for the details columns of a music file.
// Microsoft.VisualBasic.Interaction.CreateObject("Shell.Application") makes this class under Mono.
// GetDetailsOf reads the file's tags with TagLibSharp, numbering the columns as the shell does
// for Environment.OSVersion.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Shell32
{
    public interface FolderItem
    {
        string Path { get; }
    }

    public interface Folder
    {
        FolderItem ParseName(string bName);
        string GetDetailsOf(object vItem, int iColumn);
    }

    [ProgId("Shell.Application")]
    public class Shell
    {
        public object Windows()
        {
            return null;
        }

        public Folder NameSpace(object vDir)
        {
            return new ShellFolder(vDir.ToString());
        }
    }

    class ShellFolderItem : FolderItem
    {
        public string Path { get; set; }

        private TagLib.File file;

        /// <summary>
        /// The file's tags and properties, read once for all the columns asked of this item.
        /// </summary>
        public TagLib.File Tags
        {
            get
            {
                if (file == null)
                {
                    file = TagLib.File.Create(Path);
                    file.Dispose();
                }
                return file;
            }
        }
    }

    class ShellFolder : Folder
    {
        private string dir;

        public ShellFolder(string dir)
        {
            this.dir = dir;
        }

        public FolderItem ParseName(string bName)
        {
            string path = System.IO.Path.Combine(dir, bName);
            return File.Exists(path) ? new ShellFolderItem { Path = path } : null;
        }

        public string GetDetailsOf(object vItem, int iColumn)
        {
            ShellFolderItem item = vItem as ShellFolderItem;
            if (item == null)
            {
                return "";
            }
            bool vista = Environment.OSVersion.Version.Major >= 6;
            TagLib.Tag tag = item.Tags.Tag;
            if (iColumn == (vista ? 13 : 16)) return tag.JoinedPerformers ?? "";
            if (iColumn == (vista ? 14 : 17)) return tag.Album ?? "";
            if (iColumn == (vista ? 21 : 10)) return tag.Title ?? "";
            if (iColumn == (vista ? 15 : 18)) return tag.Year == 0 ? "" : tag.Year.ToString();
            if (iColumn == (vista ? 16 : 20)) return tag.JoinedGenres ?? "";
            if (iColumn == (vista ? 26 : 19)) return tag.Track == 0 ? "" : tag.Track.ToString();
            if (iColumn == (vista ? 28 : 22)) return item.Tags.Properties.AudioBitrate + "kbps";
            if (iColumn == 27) return item.Tags.Properties.Duration.ToString(@"hh\:mm\:ss");
            return "";
        }
    }
}
