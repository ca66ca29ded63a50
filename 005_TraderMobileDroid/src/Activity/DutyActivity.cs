/*
 * Shows a web page in a portrait screen: callers pass a URL through LaunchActivity, OnCreate loads
 * it into a WebView with JavaScript turned on, and a chrome client drives the progress bar until
 * the page finishes loading. The WebView is torn down when the activity is destroyed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Java.Lang;

namespace TraderMobileDroid.Activity
{
	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]	
	public class DutyActivity : ActivityBase
	{
        private WebView _webView;
        private ProgressBar _progressBar;

        /// <summary>
        /// Starts the activity with the URL stored under the "url" extra, which is the key OnCreate
        /// reads back.
        /// </summary>
        public static void LaunchActivity(Context context, string url)
        {
            var intent = new Intent(context, typeof(DutyActivity));
            intent.PutExtra("url", url);
            context.StartActivity(intent);
        }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Duty);

			FindViewById<ImageView>(Resource.Id.duty_nav_close).Click += (sender, e) =>
			{
				OnBackPressed();
			};

			_progressBar = FindViewById<ProgressBar>(Resource.Id.duty_progress_bar);
			_webView = FindViewById<WebView>(Resource.Id.duty_web_view);
			_webView.Settings.JavaScriptEnabled = true;
            // A plain WebViewClient keeps link navigation inside this WebView; progress reporting
            // comes from the separate chrome client below.
            _webView.SetWebViewClient(new WebViewClient());
            _webView.SetWebChromeClient(new OpenAccountWebViewClent(_progressBar));

			var url = Intent.GetStringExtra("url");
            // Without a URL extra nothing is loaded, and the page stays blank.
            if (url != null)
            {
                _webView.LoadUrl(url);
            }
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			_webView.Destroy ();
		}

	}

    /// <summary>
    /// Mirrors load progress into the given bar: values below 100 set its level, and 100 hides it.
    /// </summary>
    class OpenAccountWebViewClent : WebChromeClient
    {
        private ProgressBar _progressBar;
        public OpenAccountWebViewClent(ProgressBar progressBar) {
            _progressBar = progressBar;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            if (newProgress == 100)
            {
                _progressBar.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                _progressBar.Progress = newProgress;
            }
        }
    }
}
