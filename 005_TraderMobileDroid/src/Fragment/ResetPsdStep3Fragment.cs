/*
 * Final reset step: takes the new password, submits it for the phone number held by
 * ResetPsdActivity, and closes the activity on success. A progress dialog marks a request in
 * flight. The confirm button enables at six or more characters, and a checkbox toggles whether the
 * password is shown.
 */
namespace TraderMobileDroid.Fragment
{
    using Android.App;
    using Android.OS;
    using Android.Text;
    using Android.Text.Method;
    using Android.Views;
    using Android.Widget;
    using PortableCSharpLib.WebApi;
    using TraderMobileDroid.Activity;
    using TraderMobilePortableLib.Auth.Interface;
    using TraderMobilePortableLib.Auth.ViewModel;
    using static TraderMobilePortableLib.DataType.EventHandlers;
    using TraderMobileDroid.Utils;
    using TraderMobileDroid.Fragment;

    public class ResetPsdStep3Fragment : FragmentBase
    {
        private EditText _psdEdit;
        private Button _confirmView;
        private ImageView _clearView;

        private IResetPasswordViewModel _resetPsdViewModel;
        /// <summary>
        /// Non-null only while a reset request is pending. The confirm handler ignores taps while
        /// it is set, and both result handlers dismiss and clear it.
        /// </summary>
        private ProgressDialog _progressDialog;

        public ResetPsdActivity OwnerActivity { private get; set; }

        private void _resetPsdViewModel_ResetPasswordSuccess()
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;

            ToastUtils.ShowToastShort(Context, "重置密码成功", true);

            // Finishing the activity ends the whole reset flow after the success toast.
            Activity.Finish();
        }

        private void _resetPsdViewModel_ResetPasswordFailed(string msg)
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;

            // Clearing the reference lets the user submit again after a failure.
            ToastUtils.ShowToastShort(Context, msg, true);
        }

        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var apiRequest = await App.GetApiRequest();
            // The view model exists only once this await completes, and the confirm handler calls
            // it without a check.
            _resetPsdViewModel = new ResetPasswordViewModel(apiRequest);
            _resetPsdViewModel.ResetPasswordFailed += _resetPsdViewModel_ResetPasswordFailed;
            _resetPsdViewModel.ResetPasswordSuccess += _resetPsdViewModel_ResetPasswordSuccess;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.reset_psd_step3, container, false);

            BindViewAndListener(view);

            return view;
        }

        private void BindViewAndListener(View view)
        {
            _psdEdit = view.FindViewById<EditText>(Resource.Id.psd_edit);
            _confirmView = view.FindViewById<Button>(Resource.Id.confirm_view);
            _clearView = view.FindViewById<ImageView>(Resource.Id.clear_view);

            _confirmView.Click += (sender, e) =>
            {
                if (_progressDialog == null)
                {
                    // The dialog is shown before the request, so a second tap in between finds it
                    // set and does nothing.
                    _progressDialog = ProgressDialog.Show(Context, "", "重置密码");
                    _resetPsdViewModel.SetNewPassword(OwnerActivity.PhoneUsed, _psdEdit.Text);
                }
            };



            _psdEdit.TextChanged += _psdEdit_TextChanged;
            _psdEdit.FocusChange += _psdEdit_FocusChange;

            _clearView.Click += (sender, e) =>
            {
                _psdEdit.Text = "";
            };

            var checkView = view.FindViewById<CheckBox>(Resource.Id.check_view);
            checkView.CheckedChange += ResetPsdStep3Fragment_CheckedChange;
        }

        private void _psdEdit_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus && _psdEdit.Text.Length > 0)
            {
                _clearView.Visibility = ViewStates.Visible;
            }
            else
            {
                _clearView.Visibility = ViewStates.Gone;
            }
        }

        private void _psdEdit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Five characters leave confirm disabled; six enable it.
            _confirmView.Enabled = _psdEdit.Length() >= 6;
            if (_psdEdit.Length() > 0)
            {
                if (_clearView.Visibility == ViewStates.Gone)
                {
                    _clearView.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                _clearView.Visibility = ViewStates.Gone;
            }
        }

        private void ResetPsdStep3Fragment_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {

                // Checked shows the password as plain text, and unchecked masks it again. The
                // input type and the transformation method are switched together in both cases.
                _psdEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;
                _psdEdit.TransformationMethod = HideReturnsTransformationMethod.Instance;
            }
            else
            {
                _psdEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
                _psdEdit.TransformationMethod = PasswordTransformationMethod.Instance;
            }
            // Puts the cursor back at the end of the text after the type change, then redraws the
            // field.
            _psdEdit.SetSelection(_psdEdit.Text.Length);
            _psdEdit.PostInvalidate();
        }
    }
}
