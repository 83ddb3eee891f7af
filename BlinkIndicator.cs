/*
 * Draws a round indicator lamp in an on or off color and switches it between the two from a
 * WinForms timer. OnTimerTick picks the next lit state from the AutoBlink and Clicked flags and
 * invalidates only when that state changes. OnPaint then draws from the lit flag, unless a paint
 * handler has been added, in which case that handler does all the drawing. OnTimerTick and enabled
 * painting both clear autoBlink, and OnClick clears clicked after running the click handlers, so
 * both flags work as requests the control uses up. Edge shading colors come from Blend.
 */
using Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class BlinkIndicator : UserControl
{
    /// <summary>
    /// Read once per tick. After the first tick, or the first paint while enabled, it stays false
    /// until set again.
    /// </summary>
    private bool autoBlink = true;
    /// <summary>
    /// When this is true and autoBlink is false, each tick flips the lamp. OnClick resets it, so
    /// the next tick turns the lamp off.
    /// </summary>
    private bool clicked;
    private Color onColor = Color.Red;
    private Color offColor = Color.Brown;
    /// <summary>
    /// Timer period in milliseconds. The constructor and the Interval setter both raise anything
    /// below 150 to 150.
    /// </summary>
    private int interval = 150;
    private PaintEventHandler paintHandler;
    /// <summary>
    /// Current lamp state, written only by OnTimerTick and read by OnPaint.
    /// </summary>
    private bool lit;
    private Timer timer;
    private EventHandler clickHandler;
    private IContainer components;

    public BlinkIndicator()
    {
        this.InitializeComponent();
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.BackColor = Color.Transparent;
        this.Width = 0x10;
        this.Height = 0x10;
        // The timer is added to components, so Dispose releases it through components.Dispose.
        this.timer = new Timer(this.components);
        this.timer.Tick += new EventHandler(this.OnTimerTick);
        // The field starts at 150, so the first branch is taken here. The clamp matches the one in
        // the Interval setter.
        if (this.interval >= 150)
        {
            this.timer.Interval = this.interval;
        }
        else
        {
            this.interval = 150;
            this.timer.Interval = this.interval;
        }
        this.timer.Enabled = !base.DesignMode;
    }

    [DefaultValue(true), Category("Behavior")]
    public bool AutoBlink
    {
        get => 
            this.autoBlink;
        set => 
            this.autoBlink = value;
    }

    [Category("Behavior"), DefaultValue(false)]
    public bool Clicked
    {
        get => 
            this.clicked;
        set => 
            this.clicked = value;
    }

    [Category("Appearance")]
    public Color OnColor
    {
        get => 
            this.onColor;
        set
        {
            this.onColor = value;
            base.Invalidate();
        }
    }

    [Category("Appearance")]
    public Color OffColor
    {
        get => 
            this.offColor;
        set
        {
            this.offColor = value;
            base.Invalidate();
        }
    }

    [DefaultValue(150), Category("Appearance")]
    public int Interval
    {
        get => 
            this.interval;
        set
        {
            // The timer is stopped while its period changes and then restarted, so setting
            // Interval always leaves it running. For example, 100 is stored as 150 and 400 stays
            // 400.
            this.timer.Enabled = false;
            if (value >= 150)
            {
                this.interval = value;
            }
            else
            {
                this.interval = 150;
            }
            this.timer.Interval = this.interval;
            this.timer.Enabled = true;
        }
    }

    /// <summary>
    /// Takes a weighted average of each channel with integer division and returns an opaque color,
    /// because alpha is not carried over. Example: Red and White at 1:2 give R (255+510)/3=255, G
    /// (0+510)/3=170 and B 170. If nPart1+nPart2 is zero, this throws DivideByZeroException.
    /// </summary>
    public static Color Blend(Color color1, Color color2, int nPart1, int nPart2)
    {
        int red = ((nPart1 * color1.R) + (nPart2 * color2.R)) / (nPart1 + nPart2);
        int green = ((nPart1 * color1.G) + (nPart2 * color2.G)) / (nPart1 + nPart2);
        int blue = ((nPart1 * color1.B) + (nPart2 * color2.B)) / (nPart1 + nPart2);
        return Color.FromArgb(red, green, blue);
    }

    /// <summary>
    /// Uses equal weights, so each channel is the truncated midpoint of the two colors.
    /// </summary>
    public static Color Blend(Color color1, Color color2) => 
        Blend(color1, color2, 1, 1);

    /// <summary>
    /// Adds a handler without a lock. It combines against a snapshot and retries with the newest
    /// value whenever another thread replaced paintHandler in between.
    /// </summary>
    public void AddPaintHandler(PaintEventHandler value)
    {
        PaintEventHandler current = this.paintHandler;
        while (true)
        {
            PaintEventHandler left = current;
            PaintEventHandler combined = (PaintEventHandler) Delegate.Combine(left, value);
            current = System.Threading.Interlocked.CompareExchange<PaintEventHandler>(ref this.paintHandler, combined, left);
            if (ReferenceEquals(current, left))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Uses the same retry loop as AddPaintHandler, but with Delegate.Remove. Removing a handler
    /// that is not registered leaves the list as it was.
    /// </summary>
    public void RemovePaintHandler(PaintEventHandler value)
    {
        PaintEventHandler current = this.paintHandler;
        while (true)
        {
            PaintEventHandler source = current;
            PaintEventHandler remaining = (PaintEventHandler) Delegate.Remove(source, value);
            current = System.Threading.Interlocked.CompareExchange<PaintEventHandler>(ref this.paintHandler, remaining, source);
            if (ReferenceEquals(current, source))
            {
                return;
            }
        }
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        // Any registered paint handler replaces all built-in drawing, including base.OnPaint.
        if (this.paintHandler != null)
        {
            this.paintHandler(this, pe);
        }
        else
        {
            base.OnPaint(pe);
            if (base.Enabled)
            {
                if (this.lit)
                {
                    // The fill is inset by one pixel with a size of Width-3 by Height-3. At the
                    // default 16 by 16, that is a 13 by 13 circle starting at (1,1).
                    using (SolidBrush brush = new SolidBrush(this.OnColor)) pe.Graphics.FillEllipse(brush, 1, 1, base.Width - 3, base.Height - 3);
                    // The highlight is a two-pixel arc in a 1:2 mix of OnColor and white. It
                    // starts at the top (-90 degrees) and sweeps 90 degrees counterclockwise into
                    // the upper-left quarter.
                    using (Pen pen = new Pen(Blend(this.OnColor, Color.White, 1, 2), 2f)) pe.Graphics.DrawArc(pen, 3f, 3f, base.Width - 7, base.Height - 7, -90f, -90f);
                    using (Pen pen = new Pen(Blend(this.OnColor, Color.Black), 1f)) pe.Graphics.DrawEllipse(pen, 1, 1, base.Width - 3, base.Height - 3);
                    this.autoBlink = false;
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(this.OffColor)) pe.Graphics.FillEllipse(brush, 1, 1, base.Width - 3, base.Height - 3);
                    // The shade is a 2:1 mix of OffColor and black, drawn along the lower-right
                    // quarter from 0 to 90 degrees.
                    using (Pen pen = new Pen(Blend(this.OffColor, Color.Black, 2, 1), 2f)) pe.Graphics.DrawArc(pen, 3f, 3f, base.Width - 7, base.Height - 7, 0f, 90f);
                    using (Pen pen = new Pen(Blend(this.OffColor, Color.Black), 1f)) pe.Graphics.DrawEllipse(pen, 1, 1, base.Width - 3, base.Height - 3);
                    this.autoBlink = false;
                }
            }
            else
            {
                // When disabled, only an outline in ControlDark is drawn, with no fill, whatever
                // the lit state.
                using (Pen pen = new Pen(SystemColors.ControlDark, 1f)) pe.Graphics.DrawEllipse(pen, 1, 1, base.Width - 3, base.Height - 3);
            }
        }
    }

    public void AddClickHandler(EventHandler value)
    {
        EventHandler current = this.clickHandler;
        while (true)
        {
            EventHandler left = current;
            EventHandler combined = (EventHandler) Delegate.Combine(left, value);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.clickHandler, combined, left);
            if (ReferenceEquals(current, left))
            {
                return;
            }
        }
    }

    public void RemoveClickHandler(EventHandler value)
    {
        EventHandler current = this.clickHandler;
        while (true)
        {
            EventHandler source = current;
            EventHandler remaining = (EventHandler) Delegate.Remove(source, value);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.clickHandler, remaining, source);
            if (ReferenceEquals(current, source))
            {
                return;
            }
        }
    }

    protected override void OnClick(EventArgs e)
    {
        // In design mode, clicks neither run the click handlers nor reset clicked.
        if (!base.DesignMode)
        {
            if (this.clickHandler != null)
            {
                this.clickHandler(this, e);
            }
            this.clicked = false;
        }
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        bool nextLit;
        // Decision order: autoBlink flips the lamp, otherwise clicked flips it, otherwise the lamp
        // is forced off. Example: with lit true and both flags false, nextLit is false and the
        // control repaints once.
        if (this.autoBlink)
        {
            nextLit = !this.lit;
        }
        else if (this.clicked)
        {
            nextLit = !this.lit;
        }
        else
        {
            nextLit = false;
        }
        this.autoBlink = false;
        if (this.lit != nextLit)
        {
            this.lit = nextLit;
            // Invalidating only on a change means a steady lamp causes no repaints.
            base.Invalidate();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        base.SuspendLayout();
        this.components = new Container();
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Name = StringTable.Get(599722218);
        base.ResumeLayout(false);
    }
}
