using SELVEVIA.Tools.LibUpdater;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Log dell'applicativo (ObreTo.log nella cartella dati comune Mivora\ObreTo)
    /// </summary>
    public class GOLogger : LogUtil
    {
        public GOLogger()
            : base("ObreTo", "ObreTo.log") { }
    }
}
