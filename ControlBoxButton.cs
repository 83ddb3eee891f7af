using System;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;

/// <summary>
/// The close button in a dialog's header: draws a cross and closes its form when clicked.
/// </summary>
public class ControlBoxButton : KryptonButton
{
    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        FindForm()?.Close();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int size = Math.Min(Width, Height) / 3;
        int left = (Width - size) / 2;
        int top = (Height - size) / 2;
        using (Pen pen = new Pen(Color.White, 2f))
        {
            e.Graphics.DrawLine(pen, left, top, left + size, top + size);
            e.Graphics.DrawLine(pen, left, top + size, left + size, top);
        }
    }
}
