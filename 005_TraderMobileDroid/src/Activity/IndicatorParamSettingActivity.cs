/*
 * Lets the user edit the parameters of one chart indicator, identified by the tag passed under
 * KEY_INDICATOR_TAG. When a tag is present, OnCreate gets the shared file-backed parameter store
 * and has the parameter view show that indicator's fields. The save button copies every value from
 * the view into the store, writes the store once, and returns Result.Ok before closing.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System.Linq;
using TraderMobileDroid.Model;
using TraderMobileDroid.Views;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;

namespace TraderMobileDroid.Activity
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class IndicatorParamSettingActivity : ActivityBase
    {
        public static string KEY_INDICATOR_TAG = "key_indicator_tag";

        private IndicatorParameterView _indicatorParameterView;

        private TextView _indicatorNameView;

        private string _curIndicatorTag = null;
        private IIndicatorParamStore _indicatorParamStore = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _curIndicatorTag = Intent.GetStringExtra(KEY_INDICATOR_TAG);
            SetContentView(Resource.Layout.IndicatorParameterSetLayout);

            BindView();

            // Without a tag, the store stays null and the name and parameter views are left
            // unfilled.
            if (_curIndicatorTag != null)
            {
                _indicatorParamStore = IndicatorParamFileStore.GetInstance(FileOperationDroid.Instance(this));
                SetupIndicatorViews();
            }
        }

        private void BindView()
        {
            ImageView _backView = FindViewById<ImageView>(Resource.Id.btnBack);
            TextView _saveView = FindViewById<TextView>(Resource.Id.saveBtn);
            _indicatorNameView = FindViewById<TextView>(Resource.Id.textIndicatorName);
            _indicatorParameterView = FindViewById<IndicatorParameterView>(Resource.Id.indicatorParamView);

            _backView.Click += (sender, e) =>
            {
                OnBackPressed();
            };

            _saveView.Click += (sender, evt) =>
            {
                UpdateIndicatorParamValues();
                // Result.Ok tells the calling screen that the parameters were saved.
                SetResult(Result.Ok);
                Finish();
            };
        }

        private void SetupIndicatorViews()
        {
            _indicatorNameView.Text = _curIndicatorTag;
            _indicatorParameterView.SetIndicatorParameter(_curIndicatorTag);
        }

        /// <summary>
        /// Walks the store's current parameter sets by index and, within each set, by parameter
        /// name, then writes the view's value for that same index and name back to the store. For
        /// two sets that each hold "N", it updates (tag, "N", 0) and (tag, "N", 1). Save runs once,
        /// after all the updates.
        /// </summary>
        private void UpdateIndicatorParamValues()
        {
            var paramlist = _indicatorParamStore.GetCurrentParameters(_curIndicatorTag);

            for (int k = 0; k < paramlist.Count; k++)
            {
                var paramDict = paramlist[k];

                for (int j = 0; j < paramDict.Count; j++)
                {
                    string paramName = paramDict.ElementAt(j).Key;
                    _indicatorParamStore.Update(_curIndicatorTag, paramName, k, _indicatorParameterView.GetIndicatorParameterValue(k, paramName));
                }
            }

            _indicatorParamStore.Save();
        }
    }
}
