// Stand-in for the Windows shell's thumbnail maker (IShellItemImageFactory) that
// main_loop_class.cap_creat calls: it scales the file's picture, an image file or the first
// picture in its tags, to the size asked.
using System.Drawing;
using System.IO;

namespace file_touroku
{
    public enum ThumbnailOptions
    {
        None = 0
    }

    public static class WindowsThumbnailProvider
    {
        public static Bitmap GetThumbnail(string fileName, int width, int height, ThumbnailOptions options)
        {
            Image source;
            try
            {
                source = Image.FromFile(fileName);
            }
            catch (System.Exception)
            {
                using (TagLib.File file = TagLib.File.Create(fileName))
                {
                    source = Image.FromStream(new MemoryStream(file.Tag.Pictures[0].Data.Data));
                }
            }
            using (source)
            {
                return new Bitmap(source, width, height);
            }
        }
    }
}
