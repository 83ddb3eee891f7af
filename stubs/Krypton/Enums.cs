// Stand-in for the Krypton.Toolkit control library, written from the callers in this project:
// it holds only the members the project's code calls.
// Enumerations used by the palette and value members.

namespace Krypton.Toolkit
{
    /// <summary>
    /// How a background or text colour is drawn (stored only; the stand-in paints plain colours).
    /// </summary>
    public enum PaletteColorStyle
    {
        Inherit,
        Solid,
        Linear,
        LinearBoxDiagBackward,
        Rounding5,
        GlassNormalFull,
        GlassPressedFull,
        GlassPressedStump,
        GlassSimpleFull,
        GlassFade
    }

    /// <summary>
    /// Alignment of content within its area.
    /// </summary>
    public enum PaletteRelativeAlign
    {
        Inherit,
        Near,
        Center
    }

    /// <summary>
    /// Background style of a control (stored only).
    /// </summary>
    public enum PaletteBackStyle
    {
        ControlClient
    }

    /// <summary>
    /// How a background image is placed.
    /// </summary>
    public enum PaletteImageStyle
    {
        Inherit,
        CenterRight
    }

    /// <summary>
    /// Look of a KryptonLabel (stored only).
    /// </summary>
    public enum LabelStyle
    {
        NormalControl,
        TitleControl
    }
}
