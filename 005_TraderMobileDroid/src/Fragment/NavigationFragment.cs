/*
 * Shows a navigation home screen fed by a navigation view model, switching among a progress bar, a
 * retry button and a recycler list as loading runs, succeeds or fails. The view model and the auth
 * view model are created on the first Init and kept when the views are destroyed. A recreated view
 * therefore only builds a new adapter around the existing model. View model events may arrive off
 * the UI thread, so they are posted to it before any view is touched. The adapter's click
 * callbacks lead to other pages or activities.
 */
using Android.Content;
using Android.Views;
using TraderMobilePortableLib.Navigation.Model;
using TraderMobilePortableLib.Navigation.ViewModel;
using TraderMobilePortableLib.Navigation;
using Android.OS;
using PortableCSharpLib.WebApi;
using Android.Support.V7.Widget;
using Android.Widget;
using TraderMobilePortableLib.Navigation.Interface;
using TraderMobileDroid.RVDecoration;
using System;
using TraderMobileDroid.Adapter;
using TraderMobileDroid.Activity;
using TraderMobilePortableLib.Auth.Interface;
using TraderMobilePortableLib.Auth.ViewModel;

namespace TraderMobileDroid.Fragment
{
    public class NavigationFragment : FragmentBase
    {
        /// <summary>
        /// Starts as loading; ChangeDataSetLoadindState is the only writer, and it also sets view
        /// visibility to match.
        /// </summary>
        private int _curState = STATE_LOADING;
        const int STATE_LOADING = 1;
        const int STATE_SUCCESS = 2;
        const int STATE_FAILED = 3;

        private ProgressBar _loadingView;
        private Button _retryView;
        private RecyclerView _recyclerView;
        private NaviRecyclerViewAdapter _adapter;
        private ImageView _accountView;

        INaviViewModel _viewModel;
        IUserAuthViewModel _authViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Fragment_Navigation, container, false);

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewNav);
            _loadingView = view.FindViewById<ProgressBar>(Resource.Id.progressBarNav);
            _retryView = view.FindViewById<Button>(Resource.Id.retryButtonNav);
            _accountView = view.FindViewById<ImageView>(Resource.Id.imageViewNaviAccount);

            _recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
            _recyclerView.AddItemDecoration(new NaviItemDecoration(35));

            // When the view is recreated, the existing view model gets a fresh adapter here; on
            // first creation Init builds the adapter instead.
            if( _viewModel != null)
            {
                InitAdapterAndRecyclerView();
            }

            // Retry only reruns the load, reusing the view model and handlers from the first Init.
            _retryView.Click += (object sender, System.EventArgs e) =>
            {
                ChangeDataSetLoadindState(STATE_LOADING);
                Init();
            };

            _accountView.Click += (object sender, EventArgs e) =>
            {
                var intent = new Intent(this.Context, typeof(UserCenterActivity));
                this.StartActivity(intent);
            };

            // Loading is forced only while no data exists. In every case the final state is set
            // when NaviDataSetInitFinished fires after Init reloads.
            if ( _viewModel == null || _viewModel.NaviData == null )
            {
                ChangeDataSetLoadindState(STATE_LOADING);
            }

            Init();
            
            return view;
        }

        private async void Init()
        {
            try
            {
                if (_viewModel == null)
                {
                    IApiRequest request = await App.GetApiRequest();
                    var navModel = new NaviDataModel(request);
                    _viewModel = new NaviViewModel(navModel);
                    // These handlers are attached only once, because this block runs only while
                    // _viewModel is null.
                    _viewModel.NaviDataSetInitFinished += _viewModel_NaviDataSetInitFinished;
                    _viewModel.PropertyChanged += _viewModel_OnPropertyChanged;

                    InitAdapterAndRecyclerView();

                    _authViewModel = new UserAuthViewModel(request);
                }
                
                // Completion is reported through NaviDataSetInitFinished, not the return value. An
                // exception from any step, including getting the API request, shows the retry
                // state.
                await _viewModel.InitNaviDataSetAsync();
            }
            catch (Exception)
            {
                ChangeDataSetLoadindState(STATE_FAILED);
            }
        }

        private void InitAdapterAndRecyclerView()
        {
            _adapter = new NaviRecyclerViewAdapter(this.Context, _viewModel);

            _adapter.BannerItemClicked = async (int position, View v) =>
            {
                // Banner 0 opens the market tab. Any other banner requires a valid login, opening
                // the account check page if it passes and the login page if it does not.
                if (position == 0)
                {
                    (this.Activity as MainActivity).GoToMarketPage();
                }
                else
                {
                    var isSuccess = await _authViewModel.CheckUserLoginAndValidateAsync();
                    if (isSuccess)
                    {
                        CheckOpenAccountActivity.LaunchActivity(Context, null);
                    }
                    else
                    {
                        LoginActivity.LaunchActivity(Context);
                    }
                }
            };

            _adapter.NewsItemClickAction = (int postion) =>
            {
                // The clicked index selects the entry in NaviData.NewsBase whose id opens the
                // article.
                NewsDetailActivity.GoActivity(Context, _viewModel.NaviData.NewsBase[postion].Id);
            };

            _adapter.NewsViewMoreAction = (View v) =>
            {
                (this.Activity as MainActivity).GoToNewsPage(_viewModel.NaviData.NewsCategoryId);
            };

            _adapter.CalendarViewMoreAction = (View v) =>
            {
                (this.Activity as MainActivity).GoToCalendarPage("categoryId");
            };

            _recyclerView.SetAdapter(_adapter);
        }

        private void ChangeDataSetLoadindState(int state)
        {
            _curState = state;
            // All three default to Gone, so a known state shows exactly one view and an unknown
            // state shows none.
            ViewStates loadingViewState=ViewStates.Gone, recyclerViewState=ViewStates.Gone, retryViewState=ViewStates.Gone;
            switch (_curState)
            {
                case STATE_LOADING:
                    loadingViewState = ViewStates.Visible;
                    break;

                case STATE_SUCCESS:
                    recyclerViewState = ViewStates.Visible;
                    break;

                case STATE_FAILED:
                    retryViewState = ViewStates.Visible;
                    break;
            }
            
            // The null checks let late callbacks run safely after OnDestroyView has cleared the
            // views.
            if (_loadingView != null)
                _loadingView.Visibility = loadingViewState;
            if (_recyclerView != null)
                _recyclerView.Visibility = recyclerViewState;
            if (_retryView != null)
                _retryView.Visibility = retryViewState;
        }

        public override void OnDestroyView()
        {
            // The view models are kept so the next created view reuses them.
            _loadingView = null;
            _recyclerView = null;
            _retryView = null;
            _adapter = null;

            base.OnDestroyView();
        }

        private void _viewModel_NaviDataSetInitFinished(bool isSuccess)
        {
            // The null-conditional skips the update when the fragment is no longer attached to an
            // activity.
            this.Activity?.RunOnUiThread(() =>
            {
                ChangeDataSetLoadindState( isSuccess ? STATE_SUCCESS : STATE_FAILED);
            });

        }

        private void _viewModel_OnPropertyChanged(string propName, object value)
        {
            this.Activity?.RunOnUiThread(() =>
            {
                // The adapter is null between OnDestroyView and the next view creation.
                if( _adapter != null )
                {
                    _adapter.NotifyDataSetChanged();
                }
            });
        }
    }
}
