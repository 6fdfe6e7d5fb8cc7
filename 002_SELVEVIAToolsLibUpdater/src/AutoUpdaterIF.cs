/*
 * Declares the contract an auto-updater follows: initialise it with local and remote file
 * locations, then check and update per sector.
 */
namespace SELVEVIA.Tools.LibUpdater
{
    interface AutoUpdaterIF
    {
        bool init(string localFile, string baseFolder, string callerSector);
        bool init(string localFile, string baseFolder, string callerSector, string baseXmlFolder, string remoteFileName);

        bool check(string sector);
        bool update(string sector, string destinationFolder);
    }
}
