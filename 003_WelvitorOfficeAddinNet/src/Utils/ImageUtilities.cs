using System.Drawing;
using System.IO;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Reads the add-in's images and hands them to Office.
    /// </summary>
    public static class ImageUtilities
    {
        /// <summary>
        /// Reads an image embedded in the add-in.
        /// </summary>
        /// <param name="imageName">The file name of the image, e.g. "create_pdf_from_email.png".</param>
        /// <returns>The image; null if the add-in has no image of that name.</returns>
        public static Bitmap ReadBitmap(string imageName)
        {
            using (Stream stream = typeof(ImageUtilities).Assembly.GetManifestResourceStream(imageName ?? string.Empty))
            {
                if (stream == null)
                {
                    return null;
                }

                // A bitmap keeps reading its stream: copy it so that the stream can be closed.
                using (var bitmap = new Bitmap(stream))
                {
                    return new Bitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Converts an image to the OLE picture that Office's ribbon and command bars take.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns>The picture; null if the image is null.</returns>
        public static stdole.IPictureDisp ImageToPictureDisp(this Image image)
        {
            // AxHost.GetIPictureDispFromPicture is not implemented on Mono.
            return image == null ? null : new stdole.StdPicture(image);
        }
    }
}
