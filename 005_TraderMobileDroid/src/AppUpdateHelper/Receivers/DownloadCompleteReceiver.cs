/*
 * Handles a download-complete broadcast by looking up the finished download. It checks that the
 * downloaded APK is this same app, signed with the same certificates as the installed copy, and if
 * so starts the system installer for it. After handling the broadcast it stops the context it was
 * given as a Service, which matches the receiver being registered by DownloadService.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;

namespace TraderMobileDroid.AppUpdateHelper.Receivers
{
    [BroadcastReceiver(Label = "DownloadCompleteReceiver")]
    public class DownloadCompleteReceiver : BroadcastReceiver
    {
        private string MIME_TYPE = "application/vnd.android.package-archive";

        public override void OnReceive(Context context, Intent intent)
        {
            DownloadManager downloadManager = context.GetSystemService(Context.DownloadService) as DownloadManager;
            long completeDownLoadFileId = intent.GetLongExtra(DownloadManager.ExtraDownloadId, -1);
            DownloadManager.Query query = new DownloadManager.Query();
            query.SetFilterById(completeDownLoadFileId);
            ICursor cursor = downloadManager.InvokeQuery(query);
            // Only the first matching row is read. With no row the install step is skipped and the
            // service is still stopped.
            if (cursor.MoveToFirst())
            {
                int fileUriIdx = cursor.GetColumnIndex(DownloadManager.ColumnLocalFilename);
                string fileUri = cursor.GetString(fileUriIdx);
                if (IsSignedLikeInstalledApp(fileUri, context))
                {
                    InstallApk(fileUri, context);
                }
            }

            (context as Service).StopSelf();
        }

        private bool IsSignedLikeInstalledApp(string fileName, Context context)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            PackageManager pm = context.PackageManager;
            PackageInfo archive = pm.GetPackageArchiveInfo(fileName, PackageInfoFlags.Signatures);
            // The archive must parse and carry this app's package name; anything else is rejected
            // before any signatures are compared.
            if (archive == null || archive.PackageName != context.PackageName)
            {
                return false;
            }
            PackageInfo installed = pm.GetPackageInfo(context.PackageName, PackageInfoFlags.Signatures);
            var archiveSigs = archive.Signatures;
            var installedSigs = installed.Signatures;
            // Both signature sets must be non-empty and of equal size, and each archive signature
            // must equal one installed signature. Equal sizes plus that inclusion check mean the
            // two sets hold the same signatures when neither has duplicates.
            if (archiveSigs == null || installedSigs == null || archiveSigs.Count == 0 || archiveSigs.Count != installedSigs.Count)
            {
                return false;
            }
            foreach (var sig in archiveSigs)
            {
                bool found = false;
                foreach (var own in installedSigs)
                {
                    if (sig.Equals(own))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        private void InstallApk(string fileName, Context context)
        {
            Intent intent = new Intent(Intent.ActionView);
            intent.AddCategory(Intent.CategoryDefault);
            // NewTask is needed because the installer activity is started from a receiver context,
            // not from an activity.
            intent.SetFlags(ActivityFlags.NewTask);
            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(fileName)), MIME_TYPE);
            context.StartActivity(intent);
        }
    }
}
