/*
 * File system abstraction that FileCache uses for directories, listing, reads, writes and deletes;
 * modification times are passed as long values, and paths are built with GetPathSeperator.
 */
using System.Collections.Generic;

namespace PortableTechnicalAnalysis.Interface
{
    public interface IFileOperation
    {
        long GetFileLastModifiedTimeUtc(string filepath);
        string ReadFile(string filepath);
        bool IsFileExists(string filepath);
        void WriteFile(string filepath, string content);
        string GetDataFileDirectory();
        string GetCacheFileDirectory();
        char GetPathSeperator();

        void CreateDirectory(string path);
        IEnumerable<string> EnumerateFiles(string path);
        void DeleteFile(string path);
    }
}
