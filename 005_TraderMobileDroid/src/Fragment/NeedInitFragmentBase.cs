/*
 * Base for fragments that must load data before their real view can be built. While loading,
 * OnCreateView returns a full-size FrameLayout holding a wait view. Init then runs on a
 * thread-pool task. On success the subclass view from OnCreateViewBase replaces the wait view; on
 * an exception or an incomplete load, a retry view does. Each swap is posted with RunOnUiThread,
 * because it is triggered from the background task. The retry button reruns the same sequence with
 * the original inflater, container and bundle.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using static LogInterface.Logs;
using System;
using System.Threading.Tasks;

namespace TraderMobileDroid.Fragment
{
	public abstract class NeedInitFragmentBase : FragmentBase
	{
		private static LogInterface.ILogger _logger = LogFactory.GetLogger<NeedInitFragmentBase>();
		private ViewGroup _rootView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Subclasses keep their loaded data across view destruction, so later view creations
			// skip the placeholder.
			if (IsInited)
			{
				return OnCreateViewBase(inflater, container, savedInstanceState);
			}

			_rootView = InitRootView(inflater, container);
			InitProcess(inflater, container, savedInstanceState);

			return _rootView;
		}

		private ViewGroup InitRootView(LayoutInflater inflater, ViewGroup container)
		{
			FrameLayout root = new FrameLayout(Activity);
			// The root fills its parent in both directions.
			var lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			root.LayoutParameters = lp;
			return root;
		}

		private void InitProcess(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			ShowWaitView(inflater, container);

			Task.Run(async () =>
			{
				try
				{
					await Init();
				}
				catch (Exception e)
				{
					_logger.Error(e, "Init error");
					ShowFailedView(inflater, container, savedInstanceState);
					return;
				}

				// Init can return normally without finishing, so the subclass's own check decides
				// between main and failure views.
				if (IsInited)
				{
					ShowMainView(inflater, container, savedInstanceState);
				}
				else
				{
					ShowFailedView(inflater, container, savedInstanceState);
				}
			});
		}

		private void ShowMainView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Activity.RunOnUiThread(() =>
			{
				var mainView = OnCreateViewBase(inflater, container, savedInstanceState);
				_rootView.RemoveAllViews();
				_rootView.AddView(mainView);
			});
		}

		private void ShowFailedView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Activity.RunOnUiThread(() =>
			{
				var waitView = inflater.Inflate(Resource.Layout.FragmentOfNetError, container, false);
				var reInitButton = waitView.FindViewById(Resource.Id.Layout_FragmentOfNetError_ReInitButton);
				// A new failure view and click handler are built on each failure, so every retry
				// button triggers exactly one new attempt.
				reInitButton.Click += (object sender, EventArgs e) =>
				{
					RetryInit(inflater, container, savedInstanceState);
				};
				_rootView.RemoveAllViews();
				_rootView.AddView(waitView);
			});
		}

		private void ShowWaitView(LayoutInflater inflater, ViewGroup container)
		{
			Activity.RunOnUiThread(() =>
			{
				var waitView = inflater.Inflate(Resource.Layout.Widgets_RequestPleaseWait, container, false);
				_rootView.RemoveAllViews();
				_rootView.AddView(waitView);
			});
		}

		private void RetryInit(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			InitProcess(inflater, container, savedInstanceState);
		}

		protected abstract View OnCreateViewBase(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState);

        protected abstract bool IsInited
        {
            get;
        }

        protected abstract Task Init();
	}
}
