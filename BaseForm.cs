using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;

/// <summary>
/// The program's dialogs: shown modally over their owner, and drawn without the system frame,
/// with a thin border of their own.
/// </summary>
public class BaseForm : Form
{
    /// <summary>
    /// Shows the form as a dialog owned by the given form and releases it when it closes.
    /// </summary>
    public void ShowWithOwner(Form owner)
    {
        using (this)
        {
            ShowDialog(owner);
        }
    }

    /// <summary>
    /// Without the system frame, a one-pixel border is drawn around the form's controls.
    /// </summary>
    public void SetBorderless(bool borderless)
    {
        FormBorderStyle = borderless ? FormBorderStyle.None : FormBorderStyle.Sizable;
        Padding = new Padding(borderless ? 1 : 0);
    }

    /// <summary>
    /// The frame of a dialog laid out in code: a black header with the icon, the title and the
    /// close button, by which the dialog drags, over the returned content panel.
    /// </summary>
    protected KryptonPanel CreateFrame(string title, Size clientSize)
    {
        KryptonPanel header = new KryptonPanel { Dock = DockStyle.Top, Height = 30 };
        header.StateNormal.Color1 = Color.Black;
        ControlBoxButton closeButton = new ControlBoxButton { Dock = DockStyle.Right, Width = 30, TabStop = false };
        closeButton.StateNormal.Back.Color1 = Color.Transparent;
        PictureBox icon = new PictureBox { Location = new Point(6, 5), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.StretchImage, Image = ImageResources.GetBitmap12() };
        KryptonLabel titleLabel = new KryptonLabel { Location = new Point(30, 7), ForeColor = Color.White };
        titleLabel.Values.Text = title;
        header.Controls.AddRange(new Control[] { closeButton, icon, titleLabel });
        new FormDragger().SetTargetControl(header);
        KryptonPanel content = new KryptonPanel { Dock = DockStyle.Fill };
        content.StateNormal.Color1 = Color.Gainsboro;
        Controls.Add(content);
        Controls.Add(header);
        ClientSize = clientSize;
        SetBorderless(true);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = title;
        return content;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (FormBorderStyle == FormBorderStyle.None)
        {
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }
    }
}
