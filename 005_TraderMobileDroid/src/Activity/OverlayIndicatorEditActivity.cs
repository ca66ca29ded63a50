/*
 * Lets the user edit overlay indicator settings in a list that stays expanded. The view model,
 * backed by an IndicatorParamFileStore, loads the indicator data that the adapter shows and edits.
 * Pending changes are saved whenever the activity pauses, and closing reports Result.Ok to the
 * caller.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using static LogInterface.Logs;
using TraderMobileDroid.Adapter;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Indicator.Model;
using TraderMobilePortableLib.Indicator.ViewModel;
using TraderMobileDroid.Model;

namespace TraderMobileDroid.Activity
{
    [Activity(Label = "OverlayIndicatorEditActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OverlayIndicatorEditActivity : ActivityBase, ExpandableListView.IOnGroupClickListener
    {
        private static LogInterface.ILogger _logger = LogInterface.Logs.LogFactory.GetLogger<OverlayIndicatorEditActivity>();

        private Android.Views.View _navigationUp;
        private ExpandableListView _expandeableListView;
        private OverlayIndicatorExpandableListAdapter _expandableListAdapter;
        private IOverlayIndicatorViewModel _overlayIndicatorViewModel;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OverlayIndicatorEdit);
            // Created before InitView, which reads the view model's indicator data.
            _overlayIndicatorViewModel = new OverlayIndicatorViewModel(IndicatorParamFileStore.GetInstance(FileOperationDroid.Instance(this)));
            InitView();
            SetupListener();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Saving on pause covers every way of leaving the screen, including Back and the up
            // arrow.
            _overlayIndicatorViewModel.SaveIndicatorChange();
        }

        private void InitView()
        {
            _navigationUp = FindViewById(Resource.Id.nav_up);
            _expandeableListView = FindViewById<ExpandableListView>(Resource.Id.lvExp);
            // Removes the default expand/collapse arrow, since groups cannot be collapsed here.
            _expandeableListView.SetGroupIndicator(null);
            // Must run before the adapter is built, because the adapter is given
            // IndicatorDataList.
            _overlayIndicatorViewModel.InitIndicatorsInfo();
            _expandableListAdapter = new OverlayIndicatorExpandableListAdapter(this, _overlayIndicatorViewModel.IndicatorDataList, _overlayIndicatorViewModel);
            _expandeableListView.SetAdapter(_expandableListAdapter);
            _expandeableListView.SetOnGroupClickListener(this);
            ExpandAllItem();
        }

        private void SetupListener()
        {
            _navigationUp.Click += (sender, e) => { Finish(); };
        }

        private void ExpandAllItem()
        {
            for (int i = 0; i < _expandableListAdapter.GroupCount; i++) {
                _expandeableListView.ExpandGroup(i);
            }
        }


        /// <summary>
        /// Returning true consumes the click, so groups stay expanded as ExpandAllItem left them.
        /// </summary>
        public bool OnGroupClick(ExpandableListView parent, Android.Views.View clickedView, int groupPosition, long id)
        {
            return true;
        }

        /// <summary>
        /// Every path through Finish reports Result.Ok; no other result is set here.
        /// </summary>
        public override void Finish()
        {
            SetResult(Android.App.Result.Ok);
            base.Finish();
        }
    }
}
