/*
 * Three strengths whose values equal the numbers in their names.
 */
namespace WelreTro.Utils
{
    public enum RSAStrength
    {
        L512 = 512,
        L1024 = 1024,
        L2048 = 2048
    }
}
