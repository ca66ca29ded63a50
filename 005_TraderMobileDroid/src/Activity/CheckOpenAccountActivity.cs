/*
 * Shows an account-opening form where the user enters a name and picks exchanges, with the phone
 * number filled in and locked. OnCreate finds the views, builds the account and user view models,
 * subscribes to their events, then loads the profile, the exchange list and any saved request in
 * that order. Results come back through the event handlers, which fill the adapter and the fields.
 * Commit turns the list's checked rows into exchange names for the account view model, whose
 * success event closes the screen, while a saved request that is still in progress locks the form.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using TraderMobileDroid.Adapter;
using TraderMobileDroid.Utils;
using Obneria.TraderMobilePortableDataType;
using static Android.Views.View;

namespace TraderMobileDroid.Activity
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class CheckOpenAccountActivity : ActivityBase
    {
        private string _phone;

        private LinearLayout _nameBlock;
        private LinearLayout _phoneBlock;

        private TextView _nameText;
        private TextView _phoneText;

        private EditText _nameEdit;
        private EditText _phoneEdit;

        private ListView _exchangeListView;

        private Button _commitView;
        private TextView _waitingView;

        private TraderMobilePortableLib.Account.Interface.IUserAccountViewModel _accountViewModel;
        private TraderMobilePortableLib.User.Interface.IUserViewModel _userViewModel;

        /// <summary>
        /// Passes the phone under the "phone" extra, which OnCreate reads back; if it is null,
        /// BindPhone shows an empty field.
        /// </summary>
        public static void LaunchActivity(Context context, string phone)
        {
            Intent intent = new Intent(context, typeof(CheckOpenAccountActivity));
            intent.PutExtra("phone", phone);
            context.StartActivity(intent);
        }

        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _phone = Intent.GetStringExtra("phone");

            SetContentView(Resource.Layout.CheckOpenAccountLayout);

            BindViewAndListener();

            // The view models are built only if not already set, and each gets the request object
            // from App.GetApiRequest.
            if (_accountViewModel == null)
                _accountViewModel = new TraderMobilePortableLib.Account.ViewModel.UserAccountViewModel(await App.GetApiRequest());

            // Handlers are attached before any load call, so the property-changed events raised by
            // the loads below reach this screen.
            _accountViewModel.OnAuthAccessDenied += _accountViewModel_OnAuthAccessDenied;
            _accountViewModel.OnCommitOpenAccountInfoFailed += _accountViewModel_OnCommitOpenAccountInfoFailed;
            _accountViewModel.OnCommitOpenAccountInfoSuccess += _accountViewModel_OnCommitOpenAccountInfoSuccess;
            _accountViewModel.OnGetExchangesFailed += _accountViewModel_OnGetExchangesFailed;
            _accountViewModel.OnGetOpenAccountInfoFailed += _accountViewModel_OnGetOpenAccountInfoFailed;
            _accountViewModel.OnPropertyChanged += _accountViewModel_OnPropertyChanged;

            if (_userViewModel == null)
                _userViewModel = new TraderMobilePortableLib.User.ViewModel.UserViewModel(await App.GetApiRequest());

            _userViewModel.OnPropertyChanged += _userViewModel_OnPropertyChanged;
            // The three loads are awaited one after another: the profile, then the exchange list,
            // then the saved request.
            await _userViewModel.GetUserProfileAsync();

            await _accountViewModel.GetExchangesAsync();
            await _accountViewModel.GetOpenAccountInfoAsync();
        }

        private void BindViewAndListener()
        {
            _nameBlock = FindViewById<LinearLayout>(Resource.Id.nameBlock);
            _phoneBlock = FindViewById<LinearLayout>(Resource.Id.mobileBlock);

            _nameText = FindViewById<TextView>(Resource.Id.nameText);
            _phoneText = FindViewById<TextView>(Resource.Id.mobileText);

            _nameEdit = FindViewById<EditText>(Resource.Id.nameEdit);
            _phoneEdit = FindViewById<EditText>(Resource.Id.mobileEdit);

            _exchangeListView = FindViewById<ListView>(Resource.Id.exchangeListView);
            // The adapter receives its exchange list later, in the "Exchanges" branch of the
            // property-changed handler.
            _exchangeListView.Adapter = new ExchangeAdapter(this);

            _commitView = FindViewById<Button>(Resource.Id.commitView);
            _waitingView = FindViewById<TextView>(Resource.Id.waitingTipView);

            FindViewById(Resource.Id.backBtn).Click += (sender, e) => 
            {
                OnBackPressed();
            };

            // This must run after the phone views are found, because it writes into them; the
            // value it shows is later replaced by the profile phone number.
            BindPhone();

            _commitView.Click += _commitView_Click;
        }

        /// <summary>
        /// Validates and submits the form. A name is required and at least one exchange must be
        /// checked; each failed check shows a toast and returns without sending a request.
        /// </summary>
        private void _commitView_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_nameEdit.Text))
            {
                ToastUtils.ShowToastShort(this, "请输入姓名");
                return;
            }

            // CheckedItemPositions maps row positions to booleans and can keep entries for rows
            // that were unchecked, so only true values are taken. The index < Length check stops
            // writes past an array sized from CheckedItemCount. For example, entries {0:true,
            // 2:true, 3:false} with a count of 2 give [Exchanges[0], Exchanges[2]].
            SparseBooleanArray checkedList = _exchangeListView.CheckedItemPositions;
            string[] exchanges = null;
            if (_exchangeListView.CheckedItemCount > 0)
            {
                exchanges = new string[_exchangeListView.CheckedItemCount];
                int index = 0;
                for (int i = 0; i < checkedList.Size(); i++)
                {
                    if (checkedList.ValueAt(i) && index < exchanges.Length)
                        exchanges[index++] = _accountViewModel.Exchanges[checkedList.KeyAt(i)];
                }
            }

            // exchanges stays null when no row is checked.
            if (exchanges == null)
            {
                ToastUtils.ShowToastShort(this, "请选择交易所");
                return;
            }

            // The call is not awaited; the outcome arrives through the commit success or failure
            // handlers.
            _accountViewModel.CommitOpenAccountInfoAsync(_nameEdit.Text, exchanges);
        }

        private void BindPhone()
        {
            // A null phone becomes an empty string. The field and its label are disabled so the
            // number cannot be edited.
            _phoneEdit.Text = _phone ?? "";
            _phoneEdit.Enabled = false;
            _phoneEdit.Focusable = false;
            _phoneText.Enabled = false;
        }

        class PhoneSpan : ClickableSpan
        {
            private CheckOpenAccountActivity _activity;
            private string _tel;

            public PhoneSpan(CheckOpenAccountActivity activity, string tel)
            {
                _activity = activity;
                _tel = tel;
            }

            public override void OnClick(View widget)
            {
                Intent intent = new Intent();
                intent.SetAction(Intent.ActionCall);
                intent.SetData(Android.Net.Uri.Parse("tel:" + _tel));
                _activity.StartActivity(intent);
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                base.UpdateDrawState(ds);
                ds.Color = _activity.Resources.GetColor(Resource.Color.optionWholeBorderColor);
                ds.UnderlineText = false;
            }
        }

        private void BindContactStr(TextView textView)
        {
            string str = Resources.GetString(Resource.String.contact_str);
            string tel = "0000-00000000";
            PhoneSpan span = new PhoneSpan(this, tel);
            SpannableString spanStr = new SpannableString(string.Format(str, tel));
            spanStr.SetSpan(span, 11, 11 + tel.Length, SpanTypes.ExclusiveExclusive);
            textView.TextFormatted = spanStr;
            //有这行代码点击才有作用
            textView.MovementMethod = LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Locks the whole form and shows the waiting tip. The adapter is marked disabled and
        /// refreshed so its rows redraw. Nothing in this class turns the form back on.
        /// </summary>
        private void DetermineWaitingState()
        {
            _exchangeListView.Enabled = false;
            ExchangeAdapter adapter = _exchangeListView.Adapter as ExchangeAdapter;
            adapter.Enable = false;
            adapter.NotifyDataSetChanged();
            _nameEdit.Enabled = false;
            _nameEdit.Focusable = false;
            _nameText.Enabled = false;
            _commitView.Enabled = false;
            _waitingView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Reacts to view model changes by property name: "Exchanges" replaces the adapter's rows,
        /// and "AccountInfo" restores a saved request.
        /// </summary>
        private void _accountViewModel_OnPropertyChanged(string propName, object value)
        {
            if (propName == "Exchanges")
            {
                ExchangeAdapter adapter = _exchangeListView.Adapter as ExchangeAdapter;
                adapter.ExchangeList = _accountViewModel.Exchanges;
                adapter.NotifyDataSetChanged();
            }
            else if (propName == "AccountInfo")
            {
                // The null-conditional makes a null Exchanges compare as false. The saved checks
                // and name are applied only when at least one exchange was saved.
                if (_accountViewModel.AccountInfo.Exchanges?.Count > 0)
                {
                    ExchangeAdapter adapter = _exchangeListView.Adapter as ExchangeAdapter;
                    adapter.CheckedExchangeList = _accountViewModel.AccountInfo.Exchanges;
                    adapter.NotifyDataSetChanged();

                    _nameEdit.Text = _accountViewModel.AccountInfo.Name;
                }
                // A request in progress locks the form even when there are no saved exchanges.
                if (_accountViewModel.AccountInfo.Status == ContactStatus.InProgress)
                {
                    DetermineWaitingState();
                }
            }
        }

        private void _accountViewModel_OnGetOpenAccountInfoFailed(string msg)
        {
            ToastUtils.ShowToastShort(this, msg);
        }

        private void _accountViewModel_OnGetExchangesFailed(string msg)
        {
            ToastUtils.ShowToastShort(this, msg);
        }

        /// <summary>
        /// Finish closes the screen right after a successful commit, so the toast is the only
        /// feedback the user sees.
        /// </summary>
        private void _accountViewModel_OnCommitOpenAccountInfoSuccess()
        {
            ToastUtils.ShowToastShort(this, "信息提交成功");
            Finish();
        }

        private void _accountViewModel_OnCommitOpenAccountInfoFailed(string msg)
        {
            ToastUtils.ShowToastShort(this, msg);
        }

        private void _accountViewModel_OnAuthAccessDenied()
        {
        }

        /// <summary>
        /// Puts the profile's phone number into the locked phone field, overriding the value passed
        /// in the intent.
        /// </summary>
        private void _userViewModel_OnPropertyChanged(string propName, object value)
        {
            if (propName.Equals("UserProfile"))
            {
                _phoneEdit.Text = _userViewModel.UserProfile.PhoneNumber;
            }
        }
    }
}
