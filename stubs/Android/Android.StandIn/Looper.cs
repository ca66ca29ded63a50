// Stand-in for Android's main thread: one UI thread running a queue of posted work (Handler,
// View.Post, RunOnUiThread, async/await continuations through its SynchronizationContext) in real
// time, with a layout pass (adapter rows, sizes, OnLayout, GlobalLayout) whenever it runs dry.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.StandIn
{
	static class Ui
	{
		class Item
		{
			public long Due, Seq;
			public Action Action;
			public object Token;
		}

		static readonly object sync = new object ();
		static readonly List<Item> queue = new List<Item> ();
		static readonly Stopwatch clock = Stopwatch.StartNew ();
		static Thread thread;
		static long seq;
		static bool layoutRequested, busy;
		internal static long LastWork;
		internal static int AsyncOperations, Requests;

		internal static long Now => clock.ElapsedMilliseconds;
		internal static bool IsUiThread => Thread.CurrentThread == thread;

		internal static void Start ()
		{
			lock (sync) {
				if (thread != null)
					return;
				thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			}
			thread.Start ();
		}

		internal static void Post (Action action, long delay = 0, object token = null)
		{
			lock (sync) {
				queue.Add (new Item { Due = Now + Math.Max (0, delay), Seq = ++seq, Action = action, Token = token ?? action });
				Monitor.PulseAll (sync);
			}
		}

		/// <summary>Runs now when on the UI thread, else posts.</summary>
		internal static void Run (Action action)
		{
			if (IsUiThread)
				action ();
			else
				Post (action);
		}

		internal static bool Has (Func<object, bool> token)
		{
			lock (sync)
				return queue.Exists (i => token (i.Token));
		}

		internal static void Remove (Func<object, bool> token)
		{
			lock (sync)
				queue.RemoveAll (i => token (i.Token));
		}

		internal static void RequestLayout ()
		{
			if (Layout.Running)
				return;
			lock (sync) {
				layoutRequested = true;
				Monitor.PulseAll (sync);
			}
		}

		/// <summary>True when nothing is due soon, nothing ran lately, and no request or async
		/// event handler of the app is still under way.</summary>
		internal static bool Idle (long quiet)
		{
			lock (sync)
				return !busy && !layoutRequested && AsyncOperations == 0 && Requests == 0 && Now - LastWork >= quiet
					&& !queue.Exists (i => i.Due <= Now + quiet) && ThreadPool.PendingWorkItemCount == 0;
		}

		static void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (new UiContext ());
			while (true) {
				Item next = null;
				bool layout = false;
				lock (sync) {
					while (true) {
						long now = Now;
						foreach (var i in queue)
							if (i.Due <= now && (next == null || i.Due < next.Due || (i.Due == next.Due && i.Seq < next.Seq)))
								next = i;
						if (next != null) {
							queue.Remove (next);
							break;
						}
						if (layoutRequested) {
							layoutRequested = false;
							layout = true;
							break;
						}
						long wait = 1000;
						foreach (var i in queue)
							wait = Math.Min (wait, i.Due - now);
						Monitor.Wait (sync, (int) Math.Max (1, wait));
					}
					busy = true;
				}
				try {
					if (layout)
						Layout.Pass ();
					else
						next.Action ();
				} catch (Exception e) {
					// An exception from posted work is logged and the loop goes on, whereas on
					// Android an uncaught exception on the main thread ends the app.
					Host.Log ("crash", e.ToString ());
				} finally {
					lock (sync) {
						busy = false;
						LastWork = Now;
					}
				}
			}
		}

		class UiContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => Ui.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state)
			{
				if (IsUiThread)
					d (state);
				else
					Host.Run (() => d (state));
			}
			public override void OperationStarted () => Interlocked.Increment (ref AsyncOperations);
			public override void OperationCompleted () => Interlocked.Decrement (ref AsyncOperations);
			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
