/*
 * Shows system settings: a logout entry that exists only for a logged-in, validated user, and a
 * cache entry that displays the cache folder size and empties the folder on tap. OnCreate awaits
 * the API request, builds the auth view model, awaits the login check while binding views, and
 * only then fills in the cache size.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using TraderMobileDroid.Model;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Auth.Interface;
using TraderMobilePortableLib.Auth.ViewModel;

namespace TraderMobileDroid.Activity
{
    [ActivityAttribute]
    public class SysSettingsActivity : ActivityBase
    {
        TextView _cacheSizeView;
        IUserAuthViewModel _authViewModel;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.sys_settings_activity);

            if(_authViewModel==null)
            {
                _authViewModel = new UserAuthViewModel(await App.GetApiRequest());
            }
            // BindViewAndEvent awaits a login check, so it must complete before the next line,
            // which relies on _cacheSizeView being assigned.
            await BindViewAndEvent();
            _cacheSizeView.Text = DataCleanHelper.GetFormatSize(DataCleanHelper.GetFolderSize(FileOperationDroid.Instance(this).GetCacheFileDirectory()));
        }

        async Task BindViewAndEvent()
        {
            _cacheSizeView= FindViewById<TextView>(Resource.Id.cacheText);
            FindViewById(Resource.Id.back).Click += (sender, e) => { OnBackPressed(); };
            var logoutView = FindViewById(Resource.Id.logoout);
            
            // When the user is not logged in or fails validation, the logout entry is hidden and
            // no click handler is attached.
            if(await _authViewModel.CheckUserLoginAndValidateAsync())
            {
                logoutView.Click += async (sender, e) =>
                {
                    await _authViewModel?.LogoutAsync();
                    ToastUtils.ShowToastShort(this, "退出登录", true);
                    // Result.Ok is returned to the caller only after logout has completed.
                    SetResult(Result.Ok);
                    Finish();
                };
            }else
            {                
                logoutView.Visibility = ViewStates.Gone;
            }
            //缓存
            FindViewById(Resource.Id.cacheLayout).Click += (sender, e) =>
            {
                DataCleanHelper.DeleteFolderFile(FileOperationDroid.Instance(this).GetCacheFileDirectory(), false);
                // After clearing, the size is measured again from the folder rather than set to
                // zero, so the label shows whatever remains.
                _cacheSizeView.Text = DataCleanHelper.GetFormatSize(DataCleanHelper.GetFolderSize(FileOperationDroid.Instance(this).GetCacheFileDirectory()));
            };
        }
    }
}
