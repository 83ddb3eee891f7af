// Stand-in for the Krypton.Toolkit control library, written from the callers in this project:
// it holds only the members the project's code calls.
// Palette (look) and value objects. Setting a palette value tells the owning control, which
// applies what WinForms can show (colours, fonts, images) and just keeps the rest.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    /// <summary>
    /// Base of the palette objects: calls the owner back when a value changes.
    /// </summary>
    public abstract class PaletteBase
    {
        private readonly Action changed;

        protected PaletteBase(Action changed)
        {
            this.changed = changed;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            this.changed?.Invoke();
        }

        /// <summary>
        /// First colour that is set (not Color.Empty), or Color.Empty.
        /// </summary>
        internal static Color Pick(params Color[] colors)
        {
            foreach (Color color in colors)
            {
                if (!color.IsEmpty)
                {
                    return color;
                }
            }

            return Color.Empty;
        }
    }

    /// <summary>
    /// The two colours and colour style that texts and backgrounds have.
    /// </summary>
    public abstract class PaletteColors : PaletteBase
    {
        private Color color1;
        private Color color2;
        private PaletteColorStyle colorStyle;

        protected PaletteColors(Action changed)
            : base(changed)
        {
        }

        public Color Color1
        {
            get => this.color1;
            set => Set(ref this.color1, value);
        }

        public Color Color2
        {
            get => this.color2;
            set => Set(ref this.color2, value);
        }

        public PaletteColorStyle ColorStyle
        {
            get => this.colorStyle;
            set => Set(ref this.colorStyle, value);
        }
    }

    /// <summary>
    /// Look of a text (ShortText / LongText).
    /// </summary>
    public sealed class PaletteText : PaletteColors
    {
        private Font font;
        private PaletteRelativeAlign textH;
        private PaletteRelativeAlign textV;

        internal PaletteText(Action changed)
            : base(changed)
        {
        }

        public Font Font
        {
            get => this.font;
            set => Set(ref this.font, value);
        }

        public PaletteRelativeAlign TextH
        {
            get => this.textH;
            set => Set(ref this.textH, value);
        }

        public PaletteRelativeAlign TextV
        {
            get => this.textV;
            set => Set(ref this.textV, value);
        }
    }

    /// <summary>
    /// Look of a content: its short and long text, or (input controls) its text colour and alignment.
    /// </summary>
    public sealed class PaletteContent : PaletteBase
    {
        private Color color1;
        private PaletteRelativeAlign textH;
        private PaletteRelativeAlign textV;

        internal PaletteContent(Action changed)
            : base(changed)
        {
            this.ShortText = new PaletteText(changed);
            this.LongText = new PaletteText(changed);
        }

        public PaletteText ShortText { get; }

        public PaletteText LongText { get; }

        public Color Color1
        {
            get => this.color1;
            set => Set(ref this.color1, value);
        }

        public PaletteRelativeAlign TextH
        {
            get => this.textH;
            set => Set(ref this.textH, value);
        }

        public PaletteRelativeAlign TextV
        {
            get => this.textV;
            set => Set(ref this.textV, value);
        }
    }

    /// <summary>
    /// Look of a background: colours, gradient settings and image.
    /// </summary>
    public sealed class PaletteBack : PaletteColors
    {
        private float colorAngle;
        private Image image;
        private PaletteImageStyle imageStyle;

        internal PaletteBack(Action changed)
            : base(changed)
        {
        }

        public float ColorAngle
        {
            get => this.colorAngle;
            set => Set(ref this.colorAngle, value);
        }

        public Image Image
        {
            get => this.image;
            set => Set(ref this.image, value);
        }

        public PaletteImageStyle ImageStyle
        {
            get => this.imageStyle;
            set => Set(ref this.imageStyle, value);
        }
    }

    /// <summary>
    /// Look of a border.
    /// </summary>
    public sealed class PaletteBorder : PaletteBase
    {
        private Color color1;
        private Color color2;
        private int width = -1;

        internal PaletteBorder(Action changed)
            : base(changed)
        {
        }

        public Color Color1
        {
            get => this.color1;
            set => Set(ref this.color1, value);
        }

        public Color Color2
        {
            get => this.color2;
            set => Set(ref this.color2, value);
        }

        public int Width
        {
            get => this.width;
            set => Set(ref this.width, value);
        }
    }

    /// <summary>
    /// Background, border and content of one element in one state.
    /// </summary>
    public sealed class PaletteTriple : PaletteBase
    {
        internal PaletteTriple(Action changed)
            : base(changed)
        {
            this.Back = new PaletteBack(changed);
            this.Border = new PaletteBorder(changed);
            this.Content = new PaletteContent(changed);
        }

        public PaletteBack Back { get; }

        public PaletteBorder Border { get; }

        public PaletteContent Content { get; }
    }

    /// <summary>
    /// Look of a KryptonComboBox in one state: the box and its drop-down items (stored).
    /// </summary>
    public sealed class PaletteComboBoxState : PaletteBase
    {
        internal PaletteComboBoxState(Action changed)
            : base(changed)
        {
            this.ComboBox = new PaletteTriple(changed);
            this.Item = new PaletteTriple(changed);
        }

        public PaletteTriple ComboBox { get; }

        public PaletteTriple Item { get; }
    }

    /// <summary>
    /// Look of a KryptonDataGridView in one state.
    /// </summary>
    public sealed class PaletteDataGridViewState : PaletteBase
    {
        private PaletteBackStyle backStyle;

        internal PaletteDataGridViewState(Action changed)
            : base(changed)
        {
            this.Background = new PaletteBack(changed);
            this.HeaderRow = new PaletteTriple(changed);
            this.DataCell = new PaletteTriple(changed);
        }

        public PaletteBackStyle BackStyle
        {
            get => this.backStyle;
            set => Set(ref this.backStyle, value);
        }

        /// <summary>Colour1 becomes the grid's BackgroundColor.</summary>
        public PaletteBack Background { get; }

        /// <summary>Content.TextH/TextV become the column headers' alignment.</summary>
        public PaletteTriple HeaderRow { get; }

        /// <summary>Border.Color1 becomes the grid's GridColor.</summary>
        public PaletteTriple DataCell { get; }
    }

    /// <summary>
    /// Look of a context menu or of one of its items (stored).
    /// </summary>
    public sealed class PaletteContextMenuState : PaletteBase
    {
        internal PaletteContextMenuState(Action changed)
            : base(changed)
        {
            this.ItemTextStandard = new PaletteContent(changed);
        }

        public PaletteContent ItemTextStandard { get; }
    }

    /// <summary>
    /// Values of a label, check box or radio button. Text is the control's Text.
    /// </summary>
    public class LabelValues
    {
        private readonly Control owner;
        private readonly Action<Image> setImage;
        private Image image;

        internal LabelValues(Control owner, Action<Image> setImage)
        {
            this.owner = owner;
            this.setImage = setImage;
        }

        public string Text
        {
            get => this.owner.Text;
            set => this.owner.Text = value;
        }

        /// <summary>Second text (stored).</summary>
        public string ExtraText { get; set; }

        public Image Image
        {
            get => this.image;
            set
            {
                this.image = value;
                this.setImage(value);
            }
        }

        /// <summary>Colour of the image taken as transparent (stored).</summary>
        public Color ImageTransparentColor { get; set; }
    }

    /// <summary>
    /// Values of a button.
    /// </summary>
    public sealed class ButtonValues : LabelValues
    {
        internal ButtonValues(Control owner, Action<Image> setImage)
            : base(owner, setImage)
        {
        }

        /// <summary>Colour of a drop button's arrow; null or Color.Empty for the text colour.</summary>
        public Color? DropDownArrowColor { get; set; }
    }
}
