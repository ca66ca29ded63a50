/*
 * Static contact screen that inflates its layout and wires only the back button, which acts like
 * the system back key.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using TraderMobileDroid.Constant;
using Android.Graphics;
using Android.Support.V7.Widget;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity]
    public class ContactUsActivity: ActivityBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ContactUsActivity);
            // Uses the about_back id, so this layout must contain a view with that id or
            // FindViewById returns null.
            FindViewById(Resource.Id.about_back).Click += (sender, e) => {
                OnBackPressed();
            };
        }
    }
}
