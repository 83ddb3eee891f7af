using System.Drawing;
using System.Windows.Forms;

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

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (FormBorderStyle == FormBorderStyle.None)
        {
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }
    }
}
