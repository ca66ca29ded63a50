/*
 * Shows toasts and remembers the last one in a static field. When cancelBefore is true, the
 * previous toast is cancelled before a new one is shown, so repeated calls replace the message
 * instead of queueing it. The overloads taking an int first resolve a string resource through the
 * context.
 */
using Android.Content;
using Android.Widget;

namespace TraderMobileDroid.Utils
{
	public class ToastUtils
	{
		private static Toast _beforeToast = null;

		public static void ShowToastShort(Context context, string msg, bool cancelBefore = true)
		{
			ShowToastInternal(context, msg, ToastLength.Short, cancelBefore);
		}

		public static void ShowToastShort(Context context, int msgId, bool cancelBefore = true)
		{
			ShowToastInternal(context, context.Resources.GetString(msgId), ToastLength.Short, cancelBefore);
		}

		public static void ShowToastLong(Context context, string msg, bool cancelBefore = true)
		{
			ShowToastInternal(context, msg, ToastLength.Long, cancelBefore);
		}

		public static void ShowToastLong(Context context, int msgId, bool cancelBefore = true)
		{
			ShowToastInternal(context, context.Resources.GetString(msgId), ToastLength.Long, cancelBefore);
		}

		private static void ShowToastInternal(Context context, string msg, ToastLength length, bool cancelBefore)
		{
			if (cancelBefore)
			{
				_beforeToast?.Cancel();
			}

			// The field is replaced even when cancelBefore is false, so only the newest toast can
			// be cancelled later.
			_beforeToast = Toast.MakeText(context, msg, length);
			_beforeToast.Show();
		}
	}
}
