/*
 * Builds a Windows Forms PictureBox that shows an icon converted to a bitmap at the given size, or
 * a visible zero-size box when no icon is passed.
 */
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace WPFHelpers;

public class MyImage : PictureBox
{
    public static PictureBox Set(Icon image = null, int Width = 60, int Height = 60)
    {
        var myImage = new PictureBox();
        if (image == null)
        {
            myImage.Visible = true;
            // Zero size lets callers add the box without it taking up layout space.
            myImage.Size = new Size(0, 0);
        }
        else
        {
            myImage.BackgroundImageLayout = ImageLayout.Zoom;
            myImage.Margin = new Padding(15, 15, 0, 0);
            myImage.Size = new Size(Width, Height);
            myImage.TabStop = false;
            myImage.Visible = true;
            // Image takes an Image rather than an Icon, so the icon is converted first.
            myImage.Image = image.ToBitmap();
        }

        return myImage;
    }
}
