/*
 * Runs phone-number registration. A verification code is requested for the entered number, after
 * which a countdown timer keeps the request button disabled for 60 seconds, and the register
 * button stays disabled until phone, password and code pass length checks. Registering shows a
 * progress dialog and calls RegisterAsync; on success the same dialog stays up while a separate
 * login view model signs in with the phone and password. A successful login finishes with
 * Result.Ok, which LoginActivity's OnActivityResult passes on.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using TraderMobileDroid.Model;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Auth.Interface;
using TraderMobilePortableLib.Auth.ViewModel;
using static TraderMobilePortableLib.DataType.EventHandlers;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Action = System.Action;

namespace TraderMobileDroid.Activity
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class RegisterActivity : ActivityBase
    {
        EditText _phoneEdit, _psdEdit,_verificationEdit;
        TextView _requestView,_registerView;
        /// <summary>
        /// Created anew for each successful code request and cancelled in OnDestroy so its ticks
        /// stop updating the views of a destroyed activity.
        /// </summary>
        TimerHelper _timerHelper;
        IRegisterViewModel _registerViewModel;
        IUserLoginViewModel _loginViewModel;
        /// <summary>
        /// Non-null while a registration or the login that follows it is in progress; blocks
        /// repeated register taps.
        /// </summary>
        ProgressDialog _progressDialog;

        /// <summary>
        /// The register view model and its four handlers are set up first, then the login view
        /// model; GetAccounts is called on it as in LoginActivity, though no AccountsProperty
        /// handler is attached here.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.register_activity);
            BindViewAndListener();
            if (_registerViewModel == null)
            {
                _registerViewModel = new RegisterViewModel(await App.GetApiRequest());
                _registerViewModel.OnRequestVerificationSuccess += _registerViewModel_OnRequestVerificationSuccess;
                _registerViewModel.OnRequestVerificationFailed += _registerViewModel_OnRequestVerificationFailed;
                _registerViewModel.OnRegisterSucceed += _registerViewModel_OnRegisterSucceed;
                _registerViewModel.OnRegisterFailed += _registerViewModel_OnRegisterFailed;
            }
            if(_loginViewModel==null)
            {
                FileOperationDroid operation = FileOperationDroid.Instance(this);
                _loginViewModel = new UserLoginViewModel(await App.GetApiRequest(), operation, operation.GetDataFileDirectory() + "/accounts");
                _loginViewModel.LoginSuccess += _loginViewModel_LoginSuccess;
                _loginViewModel.LoginFailed += _loginViewModel_LoginFailed;
                _loginViewModel.GetAccounts();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional covers the case where no code was ever requested and no timer
            // exists.
            _timerHelper?.Cancel();
        }

        void BindViewAndListener()
        {
            _phoneEdit = FindViewById<EditText>(Resource.Id.phoneEdit);
            _verificationEdit = FindViewById<EditText>(Resource.Id.verificationEdit);
            _psdEdit = FindViewById<EditText>(Resource.Id.registerPsdEdit);
            _registerView = FindViewById<Button>(Resource.Id.registerTxt);
            _requestView = FindViewById<TextView>(Resource.Id.requestText);

            // All three fields share one handler because an edit to any of them can change whether
            // registration is allowed.
            _phoneEdit.TextChanged += Edit_TextChanged;
            _verificationEdit.TextChanged += Edit_TextChanged;
            _psdEdit.TextChanged += Edit_TextChanged;

            _requestView.Click += _requestView_Click;
            _registerView.Click += _registerView_Click;

            //back
            FindViewById(Resource.Id.back).Click += (sender, e) => { OnBackPressed(); };
            //显示或隐藏密码
            FindViewById<CheckBox>(Resource.Id.psdVisibilityCheckbox).CheckedChange += PsdVisibility_CheckedChange;
        }


        private void _registerViewModel_OnRegisterFailed(string msg)
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;
            ToastUtils.ShowToastShort(this, msg, true);
        }

        private void _registerViewModel_OnRegisterSucceed()
        {
            // Keeps the dialog open with a new message, then logs in with the just-registered
            // phone and password; the login result handlers close the dialog.
            _progressDialog?.SetMessage("登陆");
            _loginViewModel.UserLogin(_phoneEdit.Text, _psdEdit.Text);            
        }

        private void _registerViewModel_OnRequestVerificationFailed(string msg)
        {
            ToastUtils.ShowToastShort(this, msg, true);
            // Re-enables the request button that _requestView_Click disabled so the user can try
            // again.
            _requestView.Enabled = true;
        }

        private void _registerViewModel_OnRequestVerificationSuccess()
        {
            ToastUtils.ShowToastShort(this, "验证码已发送", true);
            // The request button stays disabled while the timer runs; UpdateTimer re-enables it
            // when the countdown finishes.
            _timerHelper = new TimerHelper(this);
            _timerHelper.Start();
        }

        private void _loginViewModel_LoginFailed(string msg)
        {
            RunOnUiThread(() =>
            {
                _progressDialog?.Dismiss();
                _progressDialog = null;
                ToastUtils.ShowToastShort(this, msg, true);
            });
        }

        private void _loginViewModel_LoginSuccess()
        {
            RunOnUiThread(() =>
           {
               // Dismisses the dialog and returns Result.Ok, which makes LoginActivity finish as
               // well.
               _progressDialog?.Dismiss();
               SetResult(Result.Ok);
               Finish();
           });
        }

        void Edit_TextChanged(object sender, TextChangedEventArgs e)
        {
            DetermineRegisterButtonStatus();
        }

        void _requestView_Click(object sender, EventArgs e)
        {
            // The button is disabled right after starting the request, whose task is not awaited;
            // either the failure handler or the end of the countdown re-enables it.
            _registerViewModel.RequestVerificationAsync(_phoneEdit.Text);
            _requestView.Enabled = false;
        }

        void _registerView_Click(object sender,EventArgs e)
        {
            // A dialog already showing means a registration is running, so the tap is ignored.
            if(_progressDialog==null)
            {
                _progressDialog = ProgressDialog.Show(this, null, "注册");
                _registerViewModel.RegisterAsync(_phoneEdit.Text, _psdEdit.Text, _verificationEdit.Text);
            }
        }

        void PsdVisibility_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
                _psdEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;                
                _psdEdit.TransformationMethod = Android.Text.Method.HideReturnsTransformationMethod.Instance;
            }
            else
            {
                _psdEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
                _psdEdit.TransformationMethod = Android.Text.Method.PasswordTransformationMethod.Instance;
            }
            //保持光标位置最后
            _psdEdit.SetSelection(_psdEdit.Text.Length);
            _psdEdit.PostInvalidate();
        }

        void DetermineRegisterButtonStatus()
        {
            // Phone must be exactly 11 characters, password at least 6 and the code non-empty;
            // lengths 11, 6 and 4 enable the button, while 11, 6 and 0 do not.
            if(_phoneEdit.Length()==11 && _psdEdit.Length()>=6 && _verificationEdit.Length()>0)
            {
                _registerView.Enabled = true;
            }else
            {
                _registerView.Enabled = false;
            }
        }

        /// <summary>
        /// Receives whole seconds left from TimerHelper; the finished case restores the button's
        /// enabled state and changes its text.
        /// </summary>
        void UpdateTimer(bool finished,int millisLeft)
        {
            if(finished)
            {
                _requestView.Enabled = true;
                _requestView.Text = "重新获取";
            }else
            {
                _requestView.Text = "已发送 " +millisLeft+"s";
            }
        }

        class TimerHelper : Android.OS.CountDownTimer
        {
            RegisterActivity _activity;
            /// <summary>
            /// 60000 ms total with a 1000 ms tick interval; OnTick converts to seconds by integer
            /// division, so 59400 ms left becomes 59.
            /// </summary>
            public TimerHelper(RegisterActivity activity) : base(60000, 1000)
            {
                _activity = activity;
            }

            public override void OnFinish()
            {
                _activity.UpdateTimer(true, 0);
            }

            public override void OnTick(long millisUntilFinished)
            {
                _activity.UpdateTimer(false, (int)(millisUntilFinished / 1000));
            }
        }
    }
}
