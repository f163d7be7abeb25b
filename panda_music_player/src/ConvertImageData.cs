/*
 * Converts between System.Drawing Bitmap objects and encoded byte arrays held in memory. Three
 * methods encode a bitmap through a MemoryStream as BMP, JPEG, or the bitmap's own RawFormat, and
 * one decodes bytes back into a Bitmap. Every method returns null for a null argument, so callers
 * must check the result.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace panda_music_player
{
    public class ConvertImageData
    {

        /// <summary> 画像をBmp形式のバイト配列に変換する </summary>
        /// <param name='bmp'>画像データ</param>
        /// <returns>変換されたbyte配列</returns>
        public static byte[] ConvertImageToBmpBytes(Bitmap bmp)
        {
            if (bmp == null)
            {
                return null;
            }

            byte[] Image_Bytes;
            using (var imageStream = new MemoryStream())
            {
               

                // Save writes the encoded image into the stream, and ToArray then copies the
                // stream's whole contents into a new array.
                bmp.Save(imageStream, ImageFormat.Bmp);
                Image_Bytes = imageStream.ToArray();
            }

            return Image_Bytes;
        }

        /// <summary> 画像をJpeg形式のバイト配列に変換する </summary>
        /// <param name='bmp'>画像データ</param>
        /// <returns>変換されたbyte配列</returns>
        public static byte[] ConvertImageToJpegBytes(Bitmap bmp)
        {
            if (bmp == null)
            {
                return null;
            }

            byte[] Image_Bytes;
            using (var imageStream = new MemoryStream())
            {
               

                bmp.Save(imageStream, ImageFormat.Jpeg);
                Image_Bytes = imageStream.ToArray();
            }

            return Image_Bytes;
        }

        /// <summary> 画像をバイト配列に変換する </summary>
        /// <param name='bmp'>画像データ</param>
        /// <returns>変換されたbyte配列</returns>
        public static byte[] ConvertImageToBytes(Bitmap bmp)
        {
            if (bmp == null)
            {
                return null;
            }

            byte[] Image_Bytes;
            using (var imageStream = new MemoryStream())
            {
              

                // Uses the image's RawFormat rather than a fixed format, so the output encoding
                // follows the source image instead of being forced to BMP or JPEG.
                bmp.Save(imageStream, bmp.RawFormat);
                Image_Bytes = imageStream.ToArray();
            }

            return Image_Bytes;
        }

        /// <summary> 配列データからImageを生成する</summary>
        /// <param name='Image_Bytes'>画像byte配列データ</param>
        /// <returns>imageオブジェクト</returns>
        public static Bitmap ConvertBytesToImage(byte[] Image_Bytes)
        {
            // An empty array is rejected here as well, since there is nothing to decode.
            if ((Image_Bytes == null) || (Image_Bytes.Length == 0))
            {
                return null;
            }


            Bitmap bmp;
            // The stream reads the caller's array directly without copying it.
            using (var imageStream = new MemoryStream(Image_Bytes))
            {
                // 複製してストリームを閉じても使えるようにする
                using (Bitmap bmp_stream = new Bitmap(imageStream))
                {
                    bmp = new Bitmap(bmp_stream);
                }

            } // ストリームリソースを開放する

            return bmp;
        }

    }
}
