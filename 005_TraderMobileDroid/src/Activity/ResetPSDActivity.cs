/*
 * Hosts the three-step password reset flow in one fragment container. OnCreate creates the reset
 * view model and shows step 1. The step fragments move the flow forward by calling
 * GoToVerififation, which stores the phone number and shows step 2, and GoToSetPsd, which shows
 * step 3. Each step fragment is created once, cached and given this activity as its owner.
 */
using Android.App;
using Android.Util;
using Android.Widget;
using Android.OS;
using TraderMobileDroid.Utils;
using Android.Content.PM;
using Android.Content;
using System;
using Android.Views;
using TraderMobilePortableLib.Auth.Interface;
using TraderMobilePortableLib.Auth.ViewModel;
using TraderMobileDroid.Constant;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobileDroid.Fragment;
using Android.Support.V4.App;

namespace TraderMobileDroid.Activity
{

    [Android.App.Activity(WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class ResetPsdActivity : ActivityBase
    {
        #region entry
        public static void LaunchActivity(Context context)
        {
            Intent intent = new Intent(context, typeof(ResetPsdActivity));
            context.StartActivity(intent);
        }
        #endregion
        #region extend and override
        /// <summary>
        /// Tag order defines the steps: indexes 0, 1 and 2 map to the step 1, 2 and 3 fragments.
        /// </summary>
        string[] _tags = new string[] { "step1", "step2", "step3" };
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.ResetPsdActivity);
            this.FindViewById(Resource.Id.about_back).Click += (sender, e) => {
                OnBackPressed();
            };
            _resetPsdViewModel = new ResetPasswordViewModel(await App.GetApiRequest());
            ReplaceFragment(GetFragmentByTag(_tags[0]), _tags[0]);
        }
        private void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            // Replace swaps out whatever step is in the container; with no back-stack entry, back
            // leaves the activity rather than returning to the previous step.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, fragment).Commit();
        }
        Android.Support.V4.App.Fragment GetFragmentByTag(string tag)
        {
            // Any tag other than the step3 or step2 tag falls through to step 1.
            if (_tags[2].Equals(tag))
            {
                _step3 = _step3 ?? new ResetPsdStep3Fragment();
                // The owner is reassigned on every request, so a cached fragment always points at
                // this activity instance.
                _step3.OwnerActivity = this;
                return _step3;
            }
            else if (_tags[1].Equals(tag))
            {
                _step2 = _step2 ?? new ResetPsdStep2Fragment();
                _step2.OwnerActivity = this;
                return _step2;
            }
            _step1 = _step1 ?? new ResetPsdStep1Fragment();
            _step1.OwnerActivity = this;
            return _step1;
        }
        #endregion
        #region public method
        public void GoToVerififation(string phoneUsed)
        {
            // Stored before step 2 is shown, so that step can read the number from its owner.
            PhoneUsed = phoneUsed;
            ReplaceFragment(GetFragmentByTag(_tags[1]), _tags[1]);
        }
        public void GoToSetPsd()
        {
            ReplaceFragment(GetFragmentByTag(_tags[2]), _tags[2]);
        }
        #endregion
        #region fields and properties
        ResetPsdStep1Fragment _step1;
        ResetPsdStep2Fragment _step2;
        ResetPsdStep3Fragment _step3;
        IResetPasswordViewModel _resetPsdViewModel;
        public string PhoneUsed { get; private set; }
        #endregion
    }
}
