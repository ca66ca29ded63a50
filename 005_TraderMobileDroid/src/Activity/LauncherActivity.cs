/*
 * Splash screen and app entry point: it shows its layout for BaseConstants.LAUNCHER_UI_SHOW_TIME,
 * then opens MainActivity and finishes itself, so Back from the main screen does not return here.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

using TraderMobileDroid.Constant;

namespace TraderMobileDroid.Activity
{
	[Activity (Label = "@string/ApplicationName"
		, MainLauncher = true
		, Theme="@style/AppTheme.Launcher"
		, ScreenOrientation = ScreenOrientation.Portrait)]
	public class LauncherActivity : ActivityBase
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.Launcher);

			Go ();
		}

		private async void Go()
		{
			// The wait is asynchronous, so OnCreate returns at once and the layout can draw.
			await System.Threading.Tasks.Task.Delay(BaseConstants.LAUNCHER_UI_SHOW_TIME);
			RunOnUiThread(() => {
                Intent intent = new Intent(this, typeof(MainActivity));
                this.StartActivity(intent);
                Finish();
			});
		}


	}
}
