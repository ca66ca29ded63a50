/*
 * Common base for the app's screens: every subclass that calls base.OnCreate is registered with
 * App when it is created.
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
    public class ActivityBase : Android.Support.V7.App.AppCompatActivity
    {
        /// <summary>
        /// A subclass that skips base.OnCreate is never registered with App.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            App.AddActivity(this);
        }
    }
}
