// Stand-in for the Krypton.Toolkit control library, written from the callers in this project:
// it holds only the members the project's code calls.
// The controls are thin subclasses of the matching WinForms controls.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    /// <summary>
    /// Panel whose background comes from StateNormal (StateDisabled while disabled).
    /// </summary>
    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            this.StateNormal = new PaletteBack(this.UpdateLook);
            this.StateDisabled = new PaletteBack(this.UpdateLook);
        }

        /// <summary>Color1 sets BackColor, Image sets BackgroundImage; the rest is stored.</summary>
        public PaletteBack StateNormal { get; }

        /// <summary>Color1 is the BackColor while the panel is disabled.</summary>
        public PaletteBack StateDisabled { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.UpdateLook();
        }

        private void UpdateLook()
        {
            Color back = this.Enabled
                ? this.StateNormal.Color1
                : PaletteBase.Pick(this.StateDisabled.Color1, this.StateNormal.Color1);
            if (!back.IsEmpty)
            {
                this.BackColor = back;
            }

            if (this.BackgroundImage != this.StateNormal.Image)
            {
                this.BackgroundImage = this.StateNormal.Image;
            }

            // WinForms has no right-aligned background layout: CenterRight is shown centred.
            if (this.StateNormal.ImageStyle == PaletteImageStyle.CenterRight)
            {
                this.BackgroundImageLayout = ImageLayout.Center;
            }
        }
    }

    /// <summary>
    /// Label drawn on its parent's background, sized to its text. Values.Text is its Text;
    /// ShortText colour and font (StateNormal over StateCommon) set ForeColor and Font.
    /// </summary>
    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            this.Values = new LabelValues(this, image => this.Image = image);
            this.StateCommon = new PaletteContent(this.UpdateLook);
            this.StateNormal = new PaletteContent(this.UpdateLook);
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
        }

        public LabelValues Values { get; }

        public PaletteContent StateCommon { get; }

        public PaletteContent StateNormal { get; }

        /// <summary>Stored only.</summary>
        public LabelStyle LabelStyle { get; set; }

        private void UpdateLook()
        {
            ContentLook.Apply(this, this.StateNormal, this.StateCommon);
        }
    }

    /// <summary>
    /// Check box drawn on its parent's background; Values.Text is its Text, StateNormal.ShortText
    /// sets ForeColor and Font.
    /// </summary>
    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            this.Values = new LabelValues(this, image => this.Image = image);
            this.StateNormal = new PaletteContent(this.UpdateLook);
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
        }

        public LabelValues Values { get; }

        public PaletteContent StateNormal { get; }

        private void UpdateLook()
        {
            ContentLook.Apply(this, this.StateNormal);
        }
    }

    /// <summary>
    /// Radio button drawn on its parent's background; Values.Text is its Text.
    /// </summary>
    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            this.Values = new LabelValues(this, image => this.Image = image);
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
        }

        public LabelValues Values { get; }
    }

    /// <summary>
    /// Button showing Values.Image before Values.Text. As with the Krypton button, its colours come
    /// from the palette (StateNormal over StateCommon), not from BackColor/ForeColor assignments,
    /// which the callers' designer code makes with values that are not meant to show
    /// (e.g. ForeColor = Color.Transparent or White on a light button).
    /// </summary>
    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            this.Values = new ButtonValues(this, this.SetValuesImage);
            this.StateCommon = new PaletteTriple(this.UpdateLook);
            this.StateNormal = new PaletteTriple(this.UpdateLook);
        }

        public ButtonValues Values { get; }

        public PaletteTriple StateCommon { get; }

        public PaletteTriple StateNormal { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get => base.BackColor;
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get => base.ForeColor;
            set
            {
            }
        }

        private void SetValuesImage(Image image)
        {
            this.Image = image;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        private void UpdateLook()
        {
            Color back = PaletteBase.Pick(this.StateNormal.Back.Color1, this.StateCommon.Back.Color1);
            if (!back.IsEmpty)
            {
                base.BackColor = back;
            }

            Color fore = PaletteBase.Pick(
                this.StateNormal.Content.ShortText.Color1,
                this.StateCommon.Content.ShortText.Color1);
            if (!fore.IsEmpty)
            {
                base.ForeColor = fore;
            }
        }
    }

    /// <summary>
    /// Split button: a click on the arrow part at the right shows KryptonContextMenu below the
    /// button, a click on the rest raises Click.
    /// </summary>
    public class KryptonDropButton : KryptonButton
    {
        private const int ArrowWidth = 16;
        private KryptonContextMenu kryptonContextMenu;
        private bool pressedOnArrow;

        public KryptonContextMenu KryptonContextMenu
        {
            get => this.kryptonContextMenu;
            set
            {
                this.kryptonContextMenu = value;
                this.Padding = new Padding(0, 0, value != null ? ArrowWidth : 0, 0);
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            this.pressedOnArrow = this.kryptonContextMenu != null && mevent.X >= this.Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.pressedOnArrow)
            {
                this.pressedOnArrow = false;
                this.kryptonContextMenu.Show(this, new Point(0, this.Height));
                return;
            }

            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (this.kryptonContextMenu == null)
            {
                return;
            }

            Color color = this.Values.DropDownArrowColor ?? Color.Empty;
            if (!this.Enabled)
            {
                color = SystemColors.GrayText;
            }
            else if (color.IsEmpty)
            {
                color = SystemColors.ControlText;
            }

            int left = this.Width - ArrowWidth;
            int middle = this.Height / 2;
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                pevent.Graphics.DrawLine(pen, left, 4, left, this.Height - 5);
            }

            using (SolidBrush brush = new SolidBrush(color))
            {
                pevent.Graphics.FillPolygon(brush, new[]
                {
                    new Point(left + 4, middle - 2),
                    new Point(left + 11, middle - 2),
                    new Point(left + 7, middle + 2)
                });
            }
        }
    }

    /// <summary>
    /// Text box; StateNormal/StateCommon Back.Color1 and Content.Color1 set BackColor and ForeColor,
    /// border widths and the disabled look are stored.
    /// </summary>
    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            this.StateCommon = new PaletteTriple(this.UpdateLook);
            this.StateNormal = new PaletteTriple(this.UpdateLook);
            this.StateDisabled = new PaletteTriple(null);
        }

        public PaletteTriple StateCommon { get; }

        public PaletteTriple StateNormal { get; }

        public PaletteTriple StateDisabled { get; }

        private void UpdateLook()
        {
            Color back = PaletteBase.Pick(this.StateNormal.Back.Color1, this.StateCommon.Back.Color1);
            if (!back.IsEmpty)
            {
                this.BackColor = back;
            }

            Color fore = PaletteBase.Pick(this.StateNormal.Content.Color1, this.StateCommon.Content.Color1);
            if (!fore.IsEmpty)
            {
                this.ForeColor = fore;
            }
        }
    }

    /// <summary>
    /// Combo box; its palette values are stored.
    /// </summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox()
        {
            this.StateCommon = new PaletteComboBoxState(null);
            this.StateDisabled = new PaletteComboBoxState(null);
        }

        public PaletteComboBoxState StateCommon { get; }

        public PaletteComboBoxState StateDisabled { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Picture box; BeginInit/EndInit are also callable directly and run PictureBox's own
    /// ISupportInitialize implementation.
    /// </summary>
    public class KryptonPictureBox : PictureBox
    {
        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }
    }

    /// <summary>
    /// Date time picker.
    /// </summary>
    public class KryptonDateTimePicker : DateTimePicker
    {
    }

    /// <summary>
    /// Data grid view: Background.Color1 sets BackgroundColor, DataCell.Border.Color1 sets GridColor,
    /// HeaderRow.Content.TextH/TextV align the column headers (StateNormal over StateCommon).
    /// </summary>
    public class KryptonDataGridView : DataGridView
    {
        public KryptonDataGridView()
        {
            this.StateCommon = new PaletteDataGridViewState(this.UpdateLook);
            this.StateNormal = new PaletteDataGridViewState(this.UpdateLook);
        }

        public PaletteDataGridViewState StateCommon { get; }

        public PaletteDataGridViewState StateNormal { get; }

        private void UpdateLook()
        {
            Color back = PaletteBase.Pick(this.StateNormal.Background.Color1, this.StateCommon.Background.Color1);
            if (!back.IsEmpty)
            {
                this.BackgroundColor = back;
            }

            Color grid = PaletteBase.Pick(this.StateNormal.DataCell.Border.Color1, this.StateCommon.DataCell.Border.Color1);
            if (!grid.IsEmpty)
            {
                this.GridColor = grid;
            }

            PaletteRelativeAlign h = Choose(this.StateNormal.HeaderRow.Content.TextH, this.StateCommon.HeaderRow.Content.TextH);
            PaletteRelativeAlign v = Choose(this.StateNormal.HeaderRow.Content.TextV, this.StateCommon.HeaderRow.Content.TextV);
            if (h != PaletteRelativeAlign.Inherit || v != PaletteRelativeAlign.Inherit)
            {
                this.ColumnHeadersDefaultCellStyle.Alignment = ToAlignment(h, v);
            }
        }

        private static PaletteRelativeAlign Choose(PaletteRelativeAlign normal, PaletteRelativeAlign common)
        {
            return normal != PaletteRelativeAlign.Inherit ? normal : common;
        }

        private static DataGridViewContentAlignment ToAlignment(PaletteRelativeAlign h, PaletteRelativeAlign v)
        {
            bool left = h != PaletteRelativeAlign.Center;
            if (v == PaletteRelativeAlign.Near)
            {
                return left ? DataGridViewContentAlignment.TopLeft : DataGridViewContentAlignment.TopCenter;
            }

            return left ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleCenter;
        }
    }

    /// <summary>
    /// Applies ShortText colour and font (first state that sets them) to a control.
    /// </summary>
    internal static class ContentLook
    {
        internal static void Apply(Control control, params PaletteContent[] states)
        {
            Color fore = Color.Empty;
            Font font = null;
            foreach (PaletteContent state in states)
            {
                if (fore.IsEmpty)
                {
                    fore = state.ShortText.Color1;
                }

                if (font == null)
                {
                    font = state.ShortText.Font;
                }
            }

            if (!fore.IsEmpty)
            {
                control.ForeColor = fore;
            }

            if (font != null)
            {
                control.Font = font;
            }
        }
    }
}
