/*
 * Wraps Android Log with a process-wide switch that starts enabled. When an exception is given,
 * Error appends its type, message and stack trace to the message.
 */
using Android.Util;
using System;

namespace TraderMobileDroid.Utils
{
	public static class LogUtils
	{
		private static bool _enabled = true;

		public static void EnableLog()
		{
			_enabled = true;
		}

		public static void DisableLog()
		{
			_enabled = false;
		}

		public static void Info(String tag, String msg)
		{
			if (_enabled)
			{
				Log.Info(tag, msg);
			}
		}

		public static void Error(String tag, String msg, Exception e)
		{
			if (_enabled)
			{
				if (e != null)
				{
					msg += "\n";
					msg = msg + "Type: " + e.GetType() + ", Message: " + e.Message + "\nStackTrace: " + e.StackTrace;
					Log.Error(tag, msg);
				}
				else
				{
					Log.Error(tag, msg);
				}
			}
		}
	}
}
