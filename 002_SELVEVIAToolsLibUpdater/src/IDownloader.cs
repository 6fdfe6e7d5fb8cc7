/*
 * Contract for the download step: set up a file list, run it, poll for completion, fetch remote
 * XML.
 */
using System.Collections.Generic;
using System.IO;

namespace SELVEVIA.Tools.LibUpdater
{   
    public interface IDownloader
    {
        void init(List<DownloadFileInfo> files, string baseFolder, string sector);
        void start();
        bool Finish();

        Stream GetRemoteXmlFile(string remoteath);
    }
}
