// Stand-in for the outside library TransactionFileManager: the file operations the updater calls.
namespace TransactionFileManager
{
    public interface IFileManager
    {
        bool FileExists(string path);
        void Delete(string path);
        void Move(string sourceFileName, string destFileName);
    }
}
