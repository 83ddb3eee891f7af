/*
 * Three CSV header types with implicit values 0, 1 and 2.
 */
namespace WelreTro.Data
{
    public enum CsvHeaderType
    {
        Name,
        NameAndType,
        None,
    }
}
