/*
 * Three comparison modes with implicit values 0, 1 and 2.
 */
namespace WelreTro.Data
{
    public enum ComparisionMode
    {
        Ignored,
        Normal,
        Key,
    }
}
