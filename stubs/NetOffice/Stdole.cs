// STAND-IN, not the real thing: a small replacement for the stdole picture types (IPictureDisp,
// Picture) that Office's command bars and ribbon take. A picture simply holds a System.Drawing.Image.
using System;
using System.Drawing;

namespace stdole
{
    public interface IPictureDisp
    {
    }

    /// <summary>The picture type of CommandBarButton.Picture.</summary>
    public interface Picture : IPictureDisp
    {
    }

    public class StdPicture : Picture
    {
        public StdPicture(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            Image = image;
        }

        public Image Image { get; private set; }
    }
}
