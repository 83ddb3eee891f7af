/*
 * Contract for objects that can be told to shut down.
 */
namespace WelreTro.Utils
{
    public interface IShutdownAble
    {
        void Shutdown();
    }
}
