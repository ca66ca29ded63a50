/*
 * Shows the about screen. Back returns to the previous screen, the duty entry opens DutyActivity
 * on the duty URL, the update entry opens the app-store page for this package, and a label shows
 * the installed version name.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using TraderMobileDroid.Constant;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Support.V7.Widget;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity]
    public class AboutActivity: ActivityBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AboutActivity);
            // The layout must be set first, since every lookup below finds its view in it.
            BindViewAndEvent();
        }

        private void BindViewAndEvent()
        {
            FindViewById(Resource.Id.about_back).Click += (sender, e) => {
                OnBackPressed();
            };
            FindViewById(Resource.Id.about_duty).Click += (sender, e) => {
                DutyActivity.LaunchActivity(this, NetConstants.DUTY_URL);
            };
            FindViewById(Resource.Id.about_app_update_check).Click += (sender, e) => {
                // A market-scheme URI with this package name lets an installed store app open the
                // app's own listing.
                Android.Net.Uri local = Android.Net.Uri.Parse("market://details?id=" + PackageName);
                Intent localIntent = new Intent(Intent.ActionView, local);
                StartActivity(localIntent);
            };
            // Flags 0 ask for no extra package details; only VersionName is read and appended to
            // the localized prefix.
            FindViewById<TextView>(Resource.Id.about_version).Text = GetString(Resource.String.about_version) + PackageManager.GetPackageInfo(PackageName, 0).VersionName;
        }
    }
}
