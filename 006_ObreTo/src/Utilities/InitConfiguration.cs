/*
 * Declares a static InitAutoMap method with an empty body, so calling it has no effect.
 */
namespace ObreTo.Utilities
{
    public class InitConfiguration
    {
        public static void InitAutoMap()
        {
        }
    }
}
