/*
 * Implements the portable IFileOperation interface with System.IO calls and an Android context. A
 * static instance holds the application context and is used to find the cache directory. Directory
 * getters return paths ending in the platform separator, ready for a file name to be appended.
 */
using Android.Content;
using PortableTechnicalAnalysis.Interface;
using System;
using System.Collections.Generic;
using System.IO;

namespace TraderMobileDroid.Model
{
	public class FileOperationDroid : IFileOperation
	{
		private static FileOperationDroid _instance;
		private static Context _context;

		private FileOperationDroid(Context context)
		{
			_context = context;
		}

		public static FileOperationDroid Instance(Context context)
		{
			// Only the first call's context is kept; its ApplicationContext is stored, and later
			// arguments are ignored.
			return _instance ?? (_instance = new FileOperationDroid(context.ApplicationContext));
		}

		public void CreateDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public void DeleteFile(string path)
		{
			File.Delete(path);
		}

		public IEnumerable<string> EnumerateFiles(string path)
		{
			return Directory.EnumerateFiles(path);
		}

		public string GetDataFileDirectory()
		{
			string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			char sep = Path.DirectorySeparatorChar;
			return documentsPath + sep;
		}

		public char GetPathSeperator()
		{
			return Path.DirectorySeparatorChar;
		}

		public string ReadFile(string filepath)
		{
			// OpenOrCreate means a missing file is created empty, and the read then returns an
			// empty string instead of throwing.
			using (var sr = new System.IO.StreamReader(new FileStream(filepath, FileMode.OpenOrCreate)))
			{
				return sr.ReadToEnd();
			}
		}

		public void WriteFile(string filepath, string json)
		{
			// FileMode.Create truncates an existing file, so the string replaces the whole file
			// contents.
			using (var sw = new System.IO.StreamWriter(new FileStream(filepath, FileMode.Create)))
			{
				sw.Write(json);
			}
		}

		public long GetFileLastModifiedTimeUtc(string filepath)
		{
			// Returns DateTime ticks, in units of 100 ns.
			return File.GetLastWriteTimeUtc(filepath).Ticks;
		}

		public string GetCacheFileDirectory()
		{
			string cacheDir = null;

			// Prefers external cache storage, falls back to internal cache, and returns null if
			// neither is available.
			cacheDir = _context.ExternalCacheDir?.Path;

			if (cacheDir == null)
			{
				cacheDir = _context.CacheDir?.Path;
			}

			return cacheDir == null ? null : cacheDir + Path.DirectorySeparatorChar;
		}

		public bool IsFileExists(string filepath)
		{
			return File.Exists(filepath);
		}
	}
}
