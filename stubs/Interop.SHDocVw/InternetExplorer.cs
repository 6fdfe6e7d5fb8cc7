// Stand-in for the SHDocVw COM interop (Internet Explorer automation): only the InternetExplorer type ObreTo names.
namespace SHDocVw
{
    public interface InternetExplorer
    {
        void Quit();
    }
}
