/*
 * Hosts the bottom-tab home screen: a RadioGroup selects one of four tab fragments, which share a
 * single container. Fragments are created lazily, cached by tab id, and swapped by detaching the
 * old one and attaching the new one. The GoTo methods switch tabs in code, first handing a pending
 * category id to the target fragment so it is in place when the tab is attached. On creation the
 * activity also asks UpdateHelper to check for an app update.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Widget;
using TraderMobileDroid.Fragment;
using TraderMobileDroid.AppUpdateHelper;
using Android.Views;

namespace TraderMobileDroid.Activity
{
    [Activity(Label = "MainActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : ActivityBase
    {
        /// <summary>
        /// Maps each tab button id to the fragment tag used with the fragment manager; a checked id
        /// missing from this map makes the tab handler throw on lookup.
        /// </summary>
        private Dictionary<int, string> _fragmentTags = new Dictionary<int, string>() {
            {Resource.Id.navigation, "Navigation"},
            {Resource.Id.market, "Market"},
            {Resource.Id.news, "News"},
            {Resource.Id.calendar, "Calendar"}
        };
        private string _currentFragmentTag;

        private RadioGroup _tabHost;

        /// <summary>
        /// Cache of fragments by tab id, filled on first selection or by the GoTo methods, so each
        /// tab reuses its fragment instance.
        /// </summary>
        private Dictionary<int, Android.Support.V4.App.Fragment> _fragments;
        private Android.Support.V4.App.Fragment _currentFragment;

        private UpdateHelper _appUpdateHelper;

        public MainActivity()
        {
            _appUpdateHelper = new UpdateHelper();
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Main);
            BindViews();

            _appUpdateHelper.CheckUpdate(this);
        }

        private void BindViews()
        {
            _fragments = new Dictionary<int, Android.Support.V4.App.Fragment>();
            _tabHost = FindViewById<RadioGroup>(Resource.Id.bottom_tab);
            // Runs on every tab change; the tag comparison skips reselecting the tab already
            // shown.
            _tabHost.CheckedChange += (sender, arg) =>
            {
                var fragmentTag = _fragmentTags[arg.CheckedId];
                if (_currentFragmentTag != fragmentTag)
                {
                    _currentFragmentTag = fragmentTag;
                    // Set when the fragment is already known to the manager, so it only needs
                    // Attach; otherwise it must first be Added under its tag.
                    var exsit = false;
                    var ftm = SupportFragmentManager.BeginTransaction();
                    if (_currentFragment != null)
                    {
                        ftm.Detach(_currentFragment);
                    }
                    else
                    {
                        // After a restore the manager may still hold earlier tab fragments; detach
                        // them so only the selected one is shown.
                        foreach (var tag in _fragmentTags.Values)
                        {
                            var restored = SupportFragmentManager.FindFragmentByTag(tag);
                            if (restored != null)
                            {
                                ftm.Detach(restored);
                            }
                        }
                    }

                    if (_fragments.ContainsKey(arg.CheckedId))
                    {
                        _currentFragment = _fragments[arg.CheckedId];
                        // A cached fragment may not be in the manager yet, for example one created
                        // by GoToNewsPage before its tab was ever shown.
                        if (SupportFragmentManager.FindFragmentByTag(_currentFragmentTag) != null)
                        {
                            exsit = true;
                        }
                    }
                    else
                    {
                        // Prefers a fragment the manager already holds under this tag, such as one
                        // restored with the activity, over creating a new one.
                        _currentFragment = SupportFragmentManager.FindFragmentByTag(_currentFragmentTag);
                        if (_currentFragment != null)
                        {
                            exsit = true;
                        }
                        else
                        {
                            _currentFragment = CreateFragmentByTabId(arg.CheckedId);
                        }
                        _fragments.Add(arg.CheckedId, _currentFragment);
                    }

                    if (!exsit)
                    {
                        ftm.Add(Resource.Id.main_fragment_container, _currentFragment, _currentFragmentTag);
                    }
                    ftm.Attach(_currentFragment).Commit();
                }
            };

            // Selecting the first tab fires the handler once at startup, while no current fragment
            // exists, so the restore cleanup above runs.
            _tabHost.Check(Resource.Id.navigation);
        }

        /// <summary>
        /// Returns null for an id that is not one of the four tabs.
        /// </summary>
        private Android.Support.V4.App.Fragment CreateFragmentByTabId(int tabId)
        {
            Android.Support.V4.App.Fragment fragment = null;
            switch (tabId)
            {
                case Resource.Id.navigation:
                    return new NavigationFragment();

                case Resource.Id.market:
                    return new MarketFragment();

                case Resource.Id.news:
                    return new NewsFragment();

                case Resource.Id.calendar:
                    return new CalendarFragment();
            }
            return fragment;
        }

        /// <summary>
        /// Stores the category before checking the tab so the news fragment sees it when attached;
        /// if news is already the current tab, the handler skips the transaction and only the
        /// pending id changes.
        /// </summary>
        public void GoToNewsPage(string categoryId)
        {
            NewsFragment nf = null;
            if (_fragments.ContainsKey(Resource.Id.news))
            {
                nf = _fragments[Resource.Id.news] as NewsFragment;
            }
            else
            {
                nf = CreateFragmentByTabId(Resource.Id.news) as NewsFragment;
                _fragments.Add(Resource.Id.news, nf);
            }

            nf.PenddingCategoryId = categoryId;
            _tabHost.Check(Resource.Id.news);
        }

        /// <summary>
        /// Same flow as GoToNewsPage, for the calendar tab.
        /// </summary>
        public void GoToCalendarPage(string categoryId)
        {
            CalendarFragment cf = null;
            if (_fragments.ContainsKey(Resource.Id.calendar))
            {
                cf = _fragments[Resource.Id.calendar] as CalendarFragment;
            }
            else
            {
                cf = CreateFragmentByTabId(Resource.Id.calendar) as CalendarFragment;
                _fragments.Add(Resource.Id.calendar, cf);
            }

            cf.PenddingCategoryId = categoryId;
            _tabHost.Check(Resource.Id.calendar);
        }

        public void GoToMarketPage(string categoryId = null)
        {
            _tabHost.Check(Resource.Id.market);
        }
    }
}
