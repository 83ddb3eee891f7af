/*
 * Supplies the program's numbered bitmaps through static getters that all delegate to one private
 * factory, so every call, including repeated calls to the same getter, yields a new 16x16 bitmap
 * rather than a shared cached one. The numbers skip values, so not every index has a getter.
 */
using System.Drawing;

/// <summary>
/// The program's pictures. The art is not in the sources, so each one is a blank placeholder
/// bitmap.
/// </summary>
internal static class ImageResources
{
    /// <summary>
    /// Builds a fresh bitmap on each call and keeps no reference to it, so the caller owns the
    /// returned object and its disposal.
    /// </summary>
    private static Bitmap Placeholder()
    {
        return new Bitmap(16, 16);
    }

    public static Bitmap GetBitmap1() => Placeholder();

    public static Bitmap GetBitmap2() => Placeholder();

    public static Bitmap GetBitmap4() => Placeholder();

    public static Bitmap GetBitmap6() => Placeholder();

    public static Bitmap GetBitmap9() => Placeholder();

    public static Bitmap GetBitmap12() => Placeholder();

    public static Bitmap GetBitmap14() => Placeholder();

    public static Bitmap GetBitmap17() => Placeholder();

    public static Bitmap GetBitmap18() => Placeholder();

    public static Bitmap GetBitmap20() => Placeholder();

    public static Bitmap GetBitmap21() => Placeholder();

    public static Bitmap GetBitmap23() => Placeholder();

    public static Bitmap GetBitmap25() => Placeholder();

    public static Bitmap GetBitmap27() => Placeholder();

    public static Bitmap GetBitmap28() => Placeholder();

    public static Bitmap GetBitmap35() => Placeholder();

    public static Bitmap GetBitmap40() => Placeholder();

    public static Bitmap GetBitmap43() => Placeholder();

    public static Bitmap GetBitmap44() => Placeholder();

    public static Bitmap GetBitmap48() => Placeholder();

    public static Bitmap GetBitmap49() => Placeholder();

    public static Bitmap GetBitmap51() => Placeholder();

    public static Bitmap GetBitmap54() => Placeholder();

    public static Bitmap GetBitmap55() => Placeholder();

    /// <summary>
    /// AspectImagePanel calls this getter on every paint.
    /// </summary>
    public static Bitmap GetBitmap60() => Placeholder();
}
