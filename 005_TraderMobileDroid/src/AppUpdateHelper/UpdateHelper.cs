/*
 * Checks for a newer app version and offers to download it. CheckUpdate gets the version info from
 * the API client and compares its version with the installed VersionName. When the server's
 * version is newer it shows a dialog with the HTML description that a touch outside does not
 * close. The positive button starts DownloadService with the download URL under the same "url"
 * extra key the service reads. Any error during the check is logged and goes no further.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using System;
using TraderMobileDroid.AppUpdateHelper.Services;
using static LogInterface.Logs;
using LogInterface;
using Obneria.TraderMobilePortableDataType;
using PortableCSharpLib.WebApi;
using Android.Text;

namespace TraderMobileDroid.AppUpdateHelper
{
    /// <summary>
    /// 版本升级帮助器
    /// </summary>
    public class UpdateHelper
    {
        private static ILogger _logger = LogFactory.GetLogger<UpdateHelper>();

        private Context _context;
        private AlertDialog _dialog;

        private AppUpdateInfo _versionInfo;
        private IApiRequest _apiRequest;

        public async void CheckUpdate(Context context)
        {
            _context = context;
            try
            {
                // The API client is fetched once and reused on later checks.
                if (_apiRequest == null)
                {
                    _apiRequest = await App.GetApiRequest();
                }

                var packInfo = _context.PackageManager.GetPackageInfo(_context.PackageName, 0);
                // 发送更新api请求
                _versionInfo = await _apiRequest.CheckVersionUpdateAsync(packInfo.VersionName, "Android", 10000);
                // A null response, an equal version or an older one leaves the dialog unshown.
                if (_versionInfo != null && CompareVersion(_versionInfo.Version, packInfo.VersionName) > 0)
                {
                    ShowAppUpdateDialog(_versionInfo.Description);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.ToString());
            }
        }

        private static int CompareVersion(string a, string b)
        {
            Version va, vb;
            // Version needs at least major.minor, so "1.2.10" against "1.2.9" compares numerically
            // and gives a positive result. A value like "3" fails to parse, and both strings are
            // then compared as text.
            if (Version.TryParse(a, out va) && Version.TryParse(b, out vb))
            {
                return va.CompareTo(vb);
            }
            return a.CompareTo(b);
        }

        /// <summary>
        /// 显示版本升级对话框
        /// </summary>
        /// <param name="msg">新版本的更新说明</param>
        private void ShowAppUpdateDialog(string msg)
        {
            _dialog = new AlertDialog.Builder(_context)
                .SetTitle(_context.Resources.GetString(Resource.String.version_update_dialog_title))
                .SetMessage(Html.FromHtml(msg))
                .SetPositiveButton(Resource.String.version_update_dialog_positive_button_text, _dialog_PositiveButton)
                .SetNegativeButton(Resource.String.version_update_dialog_negative_button_text, _dialog_NegativeButton)
                .Create();
            _dialog.SetCanceledOnTouchOutside(false);
            _dialog.Show();
        }

        private void _dialog_PositiveButton(object sender, DialogClickEventArgs e)
        {
            // _versionInfo is the one saved by the last CheckUpdate, so the URL matches the
            // version described in the dialog.
            Intent intent = new Intent(_context, typeof(DownloadService));
            intent.PutExtra("url", _versionInfo.DownloadUrl);
            _context.StartService(intent);
        }

        private void _dialog_NegativeButton(object sender, DialogClickEventArgs args)
        {
            _dialog.Dismiss();
        }
    }
}
