using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// 拖动窗体
/// </summary>
public sealed class FormDragger : Component
{
    public FormDragger() {}

    /// <summary>
    /// Registering with the container makes this component disposed along with it.
    /// </summary>
    public FormDragger( IContainer container ) => container.Add(this);
    private Control targetControl;

    private Form targetForm;


    private IContainer components;

    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")] private static extern void ReleaseCapture();

    [DllImport("user32.dll", EntryPoint = "SendMessage")] private static extern int SendMessage(nint hWnd, int msg, int wParam, int lParam);

    private void AttachWhenReady()
    {
        Form form;
        // FindForm returns null until the control sits on a form, so this polls until it does.
        do
        {
            form = this.targetControl?.FindForm();
        } while (form is null);

        this.targetForm = targetControl.FindForm();
        // Removing first keeps a repeated SetTargetControl on the same control from subscribing
        // twice.
        this.targetControl.MouseDown -= OnMouseDown;
        this.targetControl.MouseDown += OnMouseDown;
    }

    /// <summary>
    /// 获取当前控件
    /// </summary>
    public Control GetTargetControl() => targetControl;

    public void SetTargetControl( Control control )
    {
        this.targetControl = control;
        // The polling runs on a pool thread, so the caller is not held up waiting for the form.
        Task.Run(AttachToForm);
    }

    private void OnMouseDown( object sender, MouseEventArgs e )
    {
        if (e.Button == MouseButtons.Left)
        {
            // Capture is released first, then WM_NCLBUTTONDOWN with HTCAPTION (0xA1, 2) makes
            // Windows move the form as if its title bar were dragged.
            ReleaseCapture();
            SendMessage(targetForm.Handle, 0xA1, 2, 0);
        }
    }

    protected override void Dispose( bool disposing )
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    private void AttachToForm()
    {
        AttachWhenReady();
    }
}
