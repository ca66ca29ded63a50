/*
 * Runs an APK download through the system DownloadManager. Each start registers a
 * DownloadCompleteReceiver for the download-complete broadcast and enqueues the URL passed in the
 * "url" extra. The file is saved to the public Downloads directory under a name taken from the
 * URL. The receiver later installs the file and stops this service, and OnDestroy unregisters the
 * receiver held in _receiver.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using TraderMobileDroid.AppUpdateHelper.Receivers;

namespace TraderMobileDroid.AppUpdateHelper.Services
{
    [Service]
    public class DownloadService : Service
    {
        private string MIME_TYPE = "application/vnd.android.package-archive";

        private BroadcastReceiver _receiver;

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum]StartCommandFlags flags, int startId)
        {
            _receiver = new DownloadCompleteReceiver();
            this.RegisterReceiver(_receiver, new IntentFilter(DownloadManager.ActionDownloadComplete));
            // A sticky restart can deliver a null intent; then only the receiver is registered and
            // no download starts.
            if (intent != null)
                StartDownloadTask(intent.GetStringExtra("url"));
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            this.UnregisterReceiver(_receiver);
            base.OnDestroy();
        }

        private void StartDownloadTask(string downloadUrl)
        {
            DownloadManager downloadManager = this.GetSystemService(Context.DownloadService) as DownloadManager;
            DownloadManager.Request request = new DownloadManager.Request(Android.Net.Uri.Parse(downloadUrl));
            request.SetTitle(this.GetString(Resource.String.version_update_download_service_title));
            request.SetNotificationVisibility(DownloadVisibility.Visible);
            request.SetMimeType(MIME_TYPE);
            request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, GetApkName(downloadUrl));
            downloadManager.Enqueue(request);
        }

        private string GetApkName(string url)
        {
            // The returned name keeps the last slash: for "a/b/app.apk" LastIndexOf gives 3 and
            // the result is "/app.apk".
            var start = url.LastIndexOf("/");
            return url.Substring(start, url.Length - start);
        }
    }
}
