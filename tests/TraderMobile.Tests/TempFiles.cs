using System;
using System.Collections.Generic;
using System.IO;
using PortableTechnicalAnalysis.Interface;

namespace TraderMobile.Tests
{
    /// <summary>
    /// The app's files in a temporary folder, as FileOperationDroid keeps them in the data folder
    /// (a missing file reads as empty); Writes counts the files written, for a test that waits for
    /// a save made in the background.
    /// </summary>
    public class TempFiles : IFileOperation, IDisposable
    {
        readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trader-" + Guid.NewGuid().ToString("N"))).FullName + Path.DirectorySeparatorChar;
        public int Writes;

        public long GetFileLastModifiedTimeUtc(string filepath) => File.GetLastWriteTimeUtc(filepath).Ticks;
        public string ReadFile(string filepath) => File.Exists(filepath) ? File.ReadAllText(filepath) : "";
        public bool IsFileExists(string filepath) => File.Exists(filepath);
        public void WriteFile(string filepath, string content) { lock (this) { File.WriteAllText(filepath, content); Writes++; } }
        public string GetDataFileDirectory() => _dir;
        public string GetCacheFileDirectory() => _dir;
        public char GetPathSeperator() => Path.DirectorySeparatorChar;
        public void CreateDirectory(string path) => Directory.CreateDirectory(path);
        public IEnumerable<string> EnumerateFiles(string path) => Directory.EnumerateFiles(path);
        public void DeleteFile(string path) => File.Delete(path);
        public void Dispose() { try { Directory.Delete(_dir, true); } catch (IOException) { } }
    }
}
