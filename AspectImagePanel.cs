/*
 * Paints one bitmap so it covers the whole panel at its own aspect ratio, drawn from the top-left
 * corner with any overflow clipped on the right or bottom; the constructor's flags make each
 * resize repaint without flicker.
 */
using System.Drawing;
using System.Windows.Forms;

sealed class AspectImagePanel : Panel
{
    public AspectImagePanel()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Bitmap image = ImageResources.GetBitmap60();
        if (image != null)
        {
            double width, height, dRatio;
            width = ClientSize.Width;
            height = ClientSize.Height;
            // Stops before height / width can divide by zero.
            if (width <= 0)
            {
                return;
            }
            Rectangle rect = new Rectangle();
            dRatio = (double)image.Height / image.Width;
            // A 16x16 image in a 200x100 panel gives 1 > 0.5, so the rect becomes 200x200.
            if (dRatio > height / width)
            {
                rect.Height = (int)(width * dRatio);
                rect.Width = (int)width;
            }
            else
            {
                rect.Height = (int)height;
                rect.Width = (int)(height / dRatio);
            }
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawImage(image, rect);
        }
    }
}
