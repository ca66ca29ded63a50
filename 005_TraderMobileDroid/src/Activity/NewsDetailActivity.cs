/*
 * Shows one news article in a WebView. GoActivity passes the article id as an extra, OnCreate
 * reads it, and InitView builds the page URL from NetConstants.NEWS_BASE_URI plus the id and loads
 * it. A chrome client mirrors load progress into a bar, and the up arrow closes the screen. Unlike
 * the other screens here, it derives directly from Android.App.Activity rather than ActivityBase.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Java.Lang;
using TraderMobileDroid.Constant;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity(Label = "NewsDetailActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewsDetailActivity : Android.App.Activity
    {
        private const string EXTRA_NEWS_ID = "newsId";

        private Android.Views.View _navigationUpView;
        private WebView _webView;
        private ProgressBar _progressBar;

        private string _newsId;

        public static void GoActivity(Context context, string newsId)
        {
            Intent intent = new Intent(context, typeof(NewsDetailActivity));
            intent.PutExtra(EXTRA_NEWS_ID, newsId);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.NewsDetail);
            // Read before InitView, which needs the id to build the URL.
            _newsId = Intent.GetStringExtra(EXTRA_NEWS_ID);
            InitView();
            SetupListener();
        }

        private void InitView()
        {
            _navigationUpView = FindViewById(Resource.Id.nav_up);
            _webView = FindViewById<WebView>(Resource.Id.news_web_view);
            _progressBar = FindViewById<ProgressBar>(Resource.Id.news_progress_bar);
            _webView.SetWebViewClient(new NewsWebViewClient());
            _webView.SetWebChromeClient(new NewsWebChromeClient(_progressBar));
            var uri = ConvertNewsIdToUri(_newsId);
            _webView.LoadUrl(uri);
        }

        /// <summary>
        /// Plain concatenation: an id of "123" gives NEWS_BASE_URI followed by "123"; a missing id
        /// is null, adds nothing, and the base URI loads alone.
        /// </summary>
        private string ConvertNewsIdToUri(string _newsId)
        {
            return NetConstants.NEWS_BASE_URI + _newsId;
        }

        private void SetupListener() {
            _navigationUpView.Click += NavigationUpViewOnClick;
        }

        private void NavigationUpViewOnClick(object sender, System.EventArgs e)
        {
            Finish();
        }

        #region WebView

        private class NewsWebViewClient : WebViewClient {
            public override void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) {
                base.OnReceivedClientCertRequest(view, request);
            }

            /// <summary>
            /// Cancels any load that hits an SSL error instead of proceeding, so such pages are not
            /// shown.
            /// </summary>
            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) {
                handler.Cancel();
            }
        }

        /// <summary>
        /// Same progress handling as in DutyActivity: values below 100 set the bar level, and 100
        /// hides the bar.
        /// </summary>
        private class NewsWebChromeClient : WebChromeClient {
            private ProgressBar _progressBar;
            public NewsWebChromeClient(ProgressBar progressBar) {
                _progressBar = progressBar;
            }

            public override void OnProgressChanged(WebView view, int newProgress) {
                base.OnProgressChanged(view, newProgress);
                if (newProgress == 100) {
                    _progressBar.Visibility = Android.Views.ViewStates.Gone;
                } else {
                    _progressBar.Progress = newProgress;
                }
            }
        }

        #endregion
    }
}
