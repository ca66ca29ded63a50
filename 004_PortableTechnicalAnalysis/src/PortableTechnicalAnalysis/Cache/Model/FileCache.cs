/*
 * Persists each value as a JSON text file named after its key inside a cache subdirectory, and
 * reaches the file system only through IFileOperation. Size is the number of files in that
 * directory; once it reaches LimitSize, Save deletes the file with the oldest last-modified time
 * before writing. Load, Save and both Clear methods catch and log exceptions, so callers get a
 * null result or a silent no-op instead of an error. A single lock guards all of these members.
 */
using static LogInterface.Logs;
using Newtonsoft.Json;
using PortableTechnicalAnalysis.Cache.Interface;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Linq;


namespace PortableTechnicalAnalysis.Cache.Model
{
    public class FileCache<TKey, TValue> : IDiskCache<TKey, TValue> where TValue : class
    {
        IFileOperation _iFileOp;

        private string _path;
        private Type _valueType;

        /// <summary>
        /// valueType is the concrete type that Load reads when TValue is an interface.
        /// </summary>
        public FileCache(IFileOperation fileOp, string directory, int limitSize = 0, Type valueType = null) {
            _iFileOp = fileOp;
            _valueType = valueType ?? typeof(TValue);
            // The path ends with the platform separator so a key can be appended directly; with
            // directory "d" and key "k" the file is the cache root plus "d", the separator and
            // "k".
            _path = _iFileOp.GetCacheFileDirectory() + directory + _iFileOp.GetPathSeperator().ToString();
            _iFileOp.CreateDirectory(_path);
            // LimitSize counts files here, not bytes.
            LimitSize = limitSize;
        }


        object _lockThis = new object();

        public string CacheDirectory
        {
            get
            {
                lock (_lockThis)
                {
                    return this._path;
                }    
            }
        }

        public int CurrentSize
        {
            get
            {
                lock (_lockThis)
                {
                    // Every read enumerates the directory, so its cost grows with the number of
                    // cached files.
                    return _iFileOp.EnumerateFiles(_path).Count();
                }    
            }
        }

        public int LimitSize { get; set; }

        public void Clear()
        {
            lock (_lockThis)
            {
                try
                {
                    foreach (var item in _iFileOp.EnumerateFiles(_path))
                    {
                        _iFileOp.DeleteFile(item);
                    }
                }
                catch (Exception e)
                {
                    LogFactory.GetLogger<FileCache<TKey, TValue>>().Warn(e, "Clear file cahce error.");
                }
            }
        }

        public void Clear(TKey key)
        {
            lock (_lockThis)
            {
                try
                {
                    _iFileOp.DeleteFile(_path + key);
                }
                catch (Exception e)
                {
                    LogFactory.GetLogger<FileCache<TKey, TValue>>().Warn(e, "Clear file cahce error.key:{0}", key);
                }            
            }

        }

        public TValue Load(TKey key)
        {
            lock (_lockThis)
            {
                // The key's string form becomes the file name, so keys must produce names valid on
                // the target file system.
                var path = CacheDirectory + key;
                
                try
                {
                    // A missing file or invalid JSON ends in the catch below and yields null.
                    var str = _iFileOp.ReadFile(path);
                    return (TValue)JsonConvert.DeserializeObject(str, _valueType);
                }
                catch (Exception e)
                {
                    LogFactory.GetLogger<FileCache<TKey, TValue>>().Warn(e, "load file cahce error.");
                }

                return default(TValue);
            }

        }

        public void Save(TKey key, TValue value)
        {
            lock (_lockThis)
            {
                try
                {
                    // Only one file is removed per call, so a directory already above LimitSize
                    // keeps its size instead of shrinking.
                    if (CurrentSize >= LimitSize) {
                        var files = _iFileOp.EnumerateFiles(_path);
                        var minTime = long.MaxValue;
                        var minPath = "";
                        foreach (var file in files) {
                            // Keeps the file with the smallest modified time; for example, times
                            // 500, 200 and 900 select the file stamped 200.
                            var fileTime = _iFileOp.GetFileLastModifiedTimeUtc(file);
                            if (minTime > fileTime) {
                                minTime = fileTime;
                                minPath = file;
                            }
                        }

                        _iFileOp.DeleteFile(minPath);
                    }

                    // Default Json.NET settings write no type information, so Load relies on
                    // _valueType to pick the class.
                    var str = JsonConvert.SerializeObject(value);
                    _iFileOp.WriteFile(CacheDirectory + key, str);
                }
                catch (Exception e)
                {
                    LogFactory.GetLogger<FileCache<TKey, TValue>>().Warn(e, "save file cahce error.");
                }            
            }

        }
    }
}
