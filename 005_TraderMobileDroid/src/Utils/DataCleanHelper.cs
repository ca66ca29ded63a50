/*
 * Measures, formats and deletes files under a path with Java IO File. Errors thrown by Java are
 * printed and swallowed, so callers get partial results instead of exceptions.
 */
using Android.Content;
using Android.Text;
using Java.IO;

namespace TraderMobileDroid.Utils
{
	/// <summary>
	/// 本应用数据清除管理器
	/// </summary>
	public class DataCleanHelper
	{
		/// <summary>
		/// 获取文件夹大小
		/// </summary>
		/// <returns>文件夹大小</returns>
		/// <param name="path">路径</param>
		public static long GetFolderSize(string path)
		{
			var file = new File(path);
			long size = 0;
			try
			{
				var fileList = file.ListFiles();
				// ListFiles returns null for a non-directory or unreadable path, so such a path
				// counts as 0 bytes.
				for (var i = 0; fileList != null && i < fileList.Length; i++)
				{
					if (fileList[i].IsDirectory)
					{
						// Recurses into subfolders, adding the size of each file found at any
						// depth.
						size += GetFolderSize(fileList[i].Path);
					}
					else
					{
						size = size + fileList[i].Length();
					}
				}
			}
			catch (Java.Lang.Exception e)
			{
				e.PrintStackTrace();
			}
			return size;
		}

		/// <summary>
		/// 格式数据大小
		/// </summary>
		public static string GetFormatSize(double size)
		{
			// Each tier divides by 1024. For example, 1536 gives 1.5 KB and prints as "1.50KB".
			// Below 1024 the raw value is printed with a "B" suffix, for example "512B".
			var kiloByte = size / 1024;
			if (kiloByte < 1)
			{
				return size + "B";
			}

			var megaByte = kiloByte / 1024;
			if (megaByte < 1)
			{
				// The double goes through its string form, so BigDecimal rounds the printed
				// decimal half-up to two places.
				var result1 = new Java.Math.BigDecimal(Java.Lang.Double.ToString(kiloByte));
				return result1.SetScale(2, Java.Math.RoundOptions.HalfUp)
									.ToPlainString() + "KB";
			}
			var gigaByte = megaByte / 1024;
			if (gigaByte < 1)
			{
				var result2 = new Java.Math.BigDecimal(Java.Lang.Double.ToString(megaByte));
				return result2.SetScale(2, Java.Math.RoundOptions.HalfUp).ToPlainString() + "MB";
			}
			var teraBytes = gigaByte / 1024;
			if (teraBytes < 1)
			{
				var result3 = new Java.Math.BigDecimal(Java.Lang.Double.ToString(gigaByte));
				return result3.SetScale(2, Java.Math.RoundOptions.HalfUp)
										.ToPlainString() + "GB";
			}
			var result4 = new Java.Math.BigDecimal(teraBytes);
			return result4.SetScale(2, Java.Math.RoundOptions.HalfUp).ToPlainString() + "TB";
		}

		/// <summary>
		/// 删除某个路径下文件
		/// </summary>
		public static void DeleteFolderFile(string filePath, bool deleteThisPath)
		{
			// Null or empty paths are ignored.
			if (!TextUtils.IsEmpty(filePath))
			{
				try
				{
					var file = new File(filePath);
					if (file.IsDirectory)
					{
						var files = file.ListFiles();
						foreach (var childFile in files)
						{
							// Children are always removed, whatever deleteThisPath says. That flag
							// only decides whether the top path itself is deleted.
							DeleteFolderFile(childFile.AbsolutePath, true);
						}
					}
					if (deleteThisPath)
					{
						if (!file.IsDirectory)
						{
							file.Delete();
						}
						else
						{
							// A directory is removed only if it is empty after its children were
							// deleted.
							if (file.ListFiles().Length == 0)
							{
								file.Delete();
							}
						}
					}
				}
				catch (Java.Lang.Exception e)
				{
					e.PrintStackTrace();
				}
			}
		}
	}
}
