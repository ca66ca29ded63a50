// Stand-in for Android.OS: bundles, the main looper (the UI thread stand-in), handlers and
// messages, count-down timers in real time, and the build of the stand-in phone (API 27).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.StandIn;

namespace Android.OS
{
	public enum BuildVersionCodes { OMr1 = 27 }

	public class Build : Java.Lang.Object
	{
		public class VERSION : Java.Lang.Object
		{
			/// <summary>
			/// Fixed at API 27 here; on a device this is the device's own API level.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.OMr1;
		}
	}

	public class Environment : Java.Lang.Object
	{
		public static string DirectoryDownloads => "Download";
	}

	public interface IBinder : IJavaObject { }

	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public Bundle () { }
		internal int Count => values.Count;
		internal void Put (string key, object value) => values [key] = value;
		internal T Get<T> (string key, T defaultValue) => values.TryGetValue (key, out var v) && v is T t ? t : defaultValue;
		public void PutString (string key, string value) => Put (key, value);
		public string GetString (string key) => Get<string> (key, null);
		public override string ToString () => string.Join (", ", values.Select (p => p.Key + "=" + p.Value));
	}

	public sealed class Looper : Java.Lang.Object
	{
		Looper () { }
		public static Looper MainLooper { get; } = new Looper ();
	}

	public sealed class Message : Java.Lang.Object
	{
		Message () { }
		public int What { get; set; }
		internal Handler Target;
		/// <summary>
		/// Always a new message; Android's Obtain may reuse a pooled one.
		/// </summary>
		public static Message Obtain () => new Message ();
	}

	/// <summary>Posts to the UI thread; messages reach HandleMessage there.</summary>
	public class Handler : Java.Lang.Object
	{
		public Handler () { }
		/// <summary>
		/// The looper is ignored: posts always go to the one UI thread, while Android uses the
		/// given looper's thread.
		/// </summary>
		public Handler (Looper looper) { }

		public virtual void HandleMessage (Message msg) { }

		public bool SendMessageDelayed (Message msg, long delayMillis)
		{
			msg.Target = this;
			Ui.Post (() => HandleMessage (msg), delayMillis, msg);
			return true;
		}

		public bool HasMessages (int what) => Ui.Has (t => t is Message m && m.Target == this && m.What == what);
	}

	/// <summary>Ticks on the UI thread every interval until the time is up, in real time.</summary>
	public abstract class CountDownTimer : Java.Lang.Object
	{
		readonly long millisInFuture, countDownInterval;
		long stopAt;
		bool cancelled;

		protected CountDownTimer (long millisInFuture, long countDownInterval)
		{
			this.millisInFuture = millisInFuture;
			this.countDownInterval = countDownInterval;
		}

		public abstract void OnTick (long millisUntilFinished);
		public abstract void OnFinish ();

		public CountDownTimer Start ()
		{
			cancelled = false;
			stopAt = Ui.Now + millisInFuture;
			Ui.Post (Tick, 0, this);
			return this;
		}

		public void Cancel ()
		{
			cancelled = true;
			Ui.Remove (t => t == this);
		}

		void Tick ()
		{
			if (cancelled)
				return;
			long left = stopAt - Ui.Now;
			if (left <= 0) {
				OnFinish ();
				return;
			}
			OnTick (left);
			if (!cancelled)
				Ui.Post (Tick, Math.Min (countDownInterval, left), this);
		}
	}
}
