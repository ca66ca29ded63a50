/*
 * Second reset step: requests a verification code for the phone number held by ResetPsdActivity,
 * shows that number masked, and checks the code the user types. The view model's events drive the
 * screen. A sent code starts a sixty-second countdown on the resend button, and a failed send
 * re-enables the button at once. A verified account moves the activity to the set-password step.
 * The resend button stays disabled from each request until one of those outcomes.
 */
namespace TraderMobileDroid.Fragment
{
    using Android.App;
    using Android.OS;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using PortableCSharpLib.WebApi;
    using TraderMobileDroid.Activity;
    using TraderMobilePortableLib.Auth.Interface;
    using TraderMobilePortableLib.Auth.ViewModel;
    using static TraderMobilePortableLib.DataType.EventHandlers;
    using TraderMobileDroid.Utils;
    using TraderMobileDroid.Fragment;

    public class ResetPsdStep2Fragment : FragmentBase
    {
        /// <summary>
        /// Counts down 60000 ms in 1000 ms ticks, reporting the whole seconds left to UpdateTimer;
        /// OnFinish reports completion with 0.
        /// </summary>
        class TimerHelper : CountDownTimer
        {
            ResetPsdStep2Fragment _fragment;
            public TimerHelper(ResetPsdStep2Fragment fragment) : base(60000, 1000)
            {
                _fragment = fragment;
            }
            public override void OnFinish()
            {
                _fragment.UpdateTimer(true, 0);
            }

            public override void OnTick(long millisUntilFinished)
            {
                // Integer division truncates: with 58500 ms left, the button shows 58.
                _fragment.UpdateTimer(false, (int)(millisUntilFinished / 1000));
            }
        }

        private TextView _sendHint;
        private TextView _phoneUsedView;
        private EditText _verificatinoEdit;
        private TextView _requestView;
        private Button _nextView;
        private TimerHelper _timerHelper;
        private IResetPasswordViewModel _resetPsdViewMode;

        public ResetPsdActivity OwnerActivity { private get; set; }

        private void _resetPsdViewMode_SendVerifyCodeFailed(string msg)
        {
            ToastUtils.ShowToastShort(Context, msg, true);

            _requestView.Enabled = true;
            _requestView.Text = "发送校验码";
        }

        private void _resetPsdViewMode_SendVerifyCodeSuccess()
        {
            // Each successful send makes a fresh timer. OnDestroyView cancels the latest one, so
            // its ticks stop updating the destroyed views.
            _timerHelper = new TimerHelper(this);
            _timerHelper.Start();
        }

        private void _resetPsdViewMode_VerificationAccountFailed(string msg)
        {
            ToastUtils.ShowToastShort(Context, msg, true);
        }

        private void _resetPsdViewMode_VerificationAccountSuccess()
        {
            OwnerActivity.GoToSetPsd();
        }

        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // OnCreate is async void: the view model is set only after this await, so the first
            // code request is made by whichever of OnCreate and OnCreateView finishes last.
            var apiRequest = await App.GetApiRequest();
            _resetPsdViewMode = new ResetPasswordViewModel(apiRequest);

            _resetPsdViewMode.SendVerifyCodeFailed += _resetPsdViewMode_SendVerifyCodeFailed;
            _resetPsdViewMode.SendVerifyCodeSuccess += _resetPsdViewMode_SendVerifyCodeSuccess;
            _resetPsdViewMode.VerificationAccountFailed += _resetPsdViewMode_VerificationAccountFailed;
            _resetPsdViewMode.VerificationAccountSuccess += _resetPsdViewMode_VerificationAccountSuccess;
            if (_requestView != null)
                _resetPsdViewMode.RequestVerifyCode(OwnerActivity.PhoneUsed);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.reset_psd_step2, container, false);
            BindViewAndListener(view);
            // Disabled until the first request's outcome arrives, the same as after a click on it.
            _requestView.Enabled = false;
            if (_resetPsdViewMode != null)
                _resetPsdViewMode.RequestVerifyCode(OwnerActivity.PhoneUsed);
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _timerHelper?.Cancel();
        }

        private void BindViewAndListener(View view)
        {
            _sendHint = view.FindViewById<TextView>(Resource.Id.send_hint);
            _phoneUsedView = view.FindViewById<TextView>(Resource.Id.phone_used);
            _verificatinoEdit = view.FindViewById<EditText>(Resource.Id.verification_edit);
            _requestView = view.FindViewById<TextView>(Resource.Id.request_verifcation);
            _nextView = view.FindViewById<Button>(Resource.Id.next_view);

            _sendHint.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.send_hint));
            // Masks the four characters after the first three, so 13812345678 becomes 138****5678.
            // Remove(3, 4) needs at least seven characters.
            string str_phone = OwnerActivity.PhoneUsed;
            str_phone = str_phone.Remove(3, 4);
            str_phone = str_phone.Insert(3, "****");
            _phoneUsedView.Text = str_phone;
            _verificatinoEdit.TextChanged += _verificatinoEdit_TextChanged;
            _requestView.Click += (sender, e) =>
            {
                _requestView.Enabled = false;
                _resetPsdViewMode.RequestVerifyCode(OwnerActivity.PhoneUsed);
            };

            _nextView.Click += (sender, e) =>
            {
                // The text-change handler enables Next at four or more characters; this check
                // still answers an empty field with a toast.
                if (_verificatinoEdit.Text.Length > 0)
                {
                    _resetPsdViewMode.VerifyCode(OwnerActivity.PhoneUsed, _verificatinoEdit.Text);
                }
                else
                {
                    ToastUtils.ShowToastShort(Context, "请输入验证码", true);
                }
            };
        }



        private void _verificatinoEdit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Three characters leave Next disabled; four enable it.
            _nextView.Enabled = _verificatinoEdit.Length() >= 4;
        }

        /// <summary>
        /// On finish, the button is re-enabled with its send label. Otherwise it only shows the
        /// seconds left and stays disabled.
        /// </summary>
        private void UpdateTimer(bool finished, int time)
        {
            if (finished)
            {
                _requestView.Enabled = true;
                _requestView.Text = "发送校验码";
            }
            else
            {
                _requestView.Text = time + "秒后重发";
            }
        }
    }
}
