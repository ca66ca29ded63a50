/*
 * Drives the sign-in screen. OnCreate binds the widgets, builds a login view model over the API
 * request and an accounts file in the data directory, then asks it for previously used accounts,
 * which arrive through AccountsProperty into _usedAccounts. Text and focus handlers keep the clear
 * icons and the login button in step with the two fields. A login click shows a progress dialog
 * and hands both fields to the view model, whose success and failure events close the dialog on
 * the UI thread. Success here, or an Ok result from the registration screen, finishes this
 * activity with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using TraderMobileDroid.Adapter;
using TraderMobileDroid.Model;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Auth.Interface;
using TraderMobilePortableLib.Auth.ViewModel;
using static TraderMobilePortableLib.DataType.EventHandlers;
using Action = System.Action;

namespace TraderMobileDroid.Activity
{
    /// <summary>
    /// AdjustNothing keeps the window from resizing or panning when the soft keyboard appears, so
    /// the layout stays fixed under it.
    /// </summary>
    [ActivityAttribute(WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class LoginActivity : ActivityBase
    {
        /// <summary>
        /// Starts the screen with StartActivity, so unlike StartActivityForResult the Ok result set
        /// on success is not delivered back to this caller.
        /// </summary>
        public static void LaunchActivity(Context context)
        {
            Intent intent = new Intent(context, typeof(LoginActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Accounts offered in the drop-down, filled from AccountsProperty and shrunk by deletions
        /// in the popup; its indices must match the adapter's list because the popup callbacks
        /// index it by position.
        /// </summary>
        List<string> _usedAccounts = new List<string>();
        EditText _accountEdit, _psdEdit;
        ImageView _clearAccountView, _clearPsdView;
        CheckBox _showMoreAccountView;
        Button _loginView;
        /// <summary>
        /// Doubles as an in-progress flag: it is non-null while a login request is outstanding and
        /// reset to null by both result handlers.
        /// </summary>
        ProgressDialog _progressDialog;
        IUserLoginViewModel _loginViewModel;

        /// <summary>
        /// async void so the API request object can be awaited; views are bound before the await,
        /// and the view model is only built if it is still null.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MyLayout);
            BindViewAndListeners();
            FileOperationDroid operation = FileOperationDroid.Instance(this);
            if (_loginViewModel == null)
            {
                _loginViewModel = new UserLoginViewModel(await App.GetApiRequest(), operation, operation.GetDataFileDirectory() + "/accounts");
            }
            // Handlers are attached before GetAccounts so any AccountsProperty event it raises
            // reaches _loginViewModel_AccountsProperty.
            _loginViewModel.AccountsProperty += _loginViewModel_AccountsProperty;
            _loginViewModel.LoginFailed += _loginViewModel_LoginFailed;
            _loginViewModel.LoginSuccess += _loginViewModel_LoginSuccess;
            _loginViewModel.GetAccounts();
        }

        private void _loginViewModel_LoginSuccess()
        {
            // Runs on the UI thread so the dialog can be dismissed and the activity finished
            // whichever thread raised LoginSuccess; Result.Ok lets the starting activity see that
            // login completed.
            RunOnUiThread(() =>
            {
                _progressDialog?.Dismiss();
                _progressDialog = null;
                SetResult(Result.Ok);
                Finish();
            });
        }

        private void _loginViewModel_LoginFailed(string msg)
        {
            // Clearing the dialog reference as well as dismissing it lets LoginView_Click accept
            // the next attempt.
            RunOnUiThread(() =>
            {
                _progressDialog?.Dismiss();
                _progressDialog = null;
                ToastUtils.ShowToastShort(this, msg, true);
            });
        }

        private void _loginViewModel_AccountsProperty(string propName, object value)
        {
            // Only a non-empty List<string> is taken, and propName is not inspected; its items are
            // appended to _usedAccounts rather than replacing earlier entries.
            if (value is List<string> list && list.Count > 0)
            {
                _usedAccounts.AddRange(list);
            }
        }

        void BindViewAndListeners()
        {
            _accountEdit = FindViewById<EditText>(Resource.Id.accountEdit);
            _psdEdit = FindViewById<EditText>(Resource.Id.psdEdit);
            _clearAccountView = FindViewById<ImageView>(Resource.Id.clearAccountText);
            _clearPsdView = FindViewById<ImageView>(Resource.Id.clearPsdText);
            _showMoreAccountView = FindViewById<CheckBox>(Resource.Id.showMoreAccountCheckbox);
            _loginView = FindViewById<Button>(Resource.Id.loginText);

            //更多账号checkbox
            _showMoreAccountView.CheckedChange += _showMoreAccount_CheckedChange;            
            //清空账号密码
            _clearAccountView.Click += ClearText_Click;
            // Both clear icons share one handler, which tells them apart by comparing the sender.
            _clearPsdView.Click += ClearText_Click;
            //登录按钮
            _loginView.Click += LoginView_Click;
            //账号密码输入框
            _accountEdit.TextChanged += _accountEdit_TextChanged;
            _accountEdit.FocusChange += _accountEdit_FocusChange;
            _psdEdit.TextChanged += _psdEdit_TextChanged;
            _psdEdit.FocusChange += _psdEdit_FocusChange;

            //重置密码
            FindViewById(Resource.Id.resetPasswordText).Click += (sender, e) =>
            {
                ResetPsdActivity.LaunchActivity(this);
            };
            //注册
            var registerView = FindViewById<TextView>(Resource.Id.registerTxt);
            // The register label comes from a string resource holding HTML, rendered as formatted
            // text.
            registerView.TextFormatted = Html.FromHtml(GetString(Resource.String.register));
            registerView.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(RegisterActivity));
                // Request code 1 is not checked in OnActivityResult; any Ok result from
                // registration finishes this screen.
                StartActivityForResult(intent, 1);
            };
            //显示或隐藏密码
            FindViewById<CheckBox>(Resource.Id.psdVisibilityCheckbox).CheckedChange += PsdVisibility_CheckedChange;
            //返回
            FindViewById(Resource.Id.back).Click += (sender, e) => { OnBackPressed(); };
        }

        void ClearText_Click(object sender, EventArgs e)
        {
            // Emptying a field also fires its TextChanged handler, which disables the login
            // button; the clicked icon is then hidden directly.
            if (sender == _clearAccountView)
            {
                _accountEdit.Text = "";
            }
            else
            {
                _psdEdit.Text = "";
            }
            (sender as View).Visibility = ViewStates.Gone;
        }

        void LoginView_Click(object sender,EventArgs e)
        {
            if (_progressDialog == null)
            {
                // The dialog is created before the call and acts as a guard: taps while it exists
                // are ignored, so a second login cannot start until a result handler resets it.
                _progressDialog = ProgressDialog.Show(this, "", "登陆");
                _loginViewModel.UserLogin(_accountEdit.Text, _psdEdit.Text);             
            }
        }

        void PsdVisibility_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
                // Checked shows plain text through the visible-password variation plus
                // HideReturnsTransformationMethod; unchecked restores masking with
                // PasswordTransformationMethod. Both InputType and TransformationMethod are set so
                // the masking follows the checkbox.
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
            // PostInvalidate queues a redraw so the new transformation is displayed.
            _psdEdit.PostInvalidate();
        }

        void _showMoreAccount_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Only the checked state opens the popup; unchecking, including the one done by
            // DismissEvent, does nothing here.
            if (e.IsChecked)
            {
                View view = LayoutInflater.From(this).Inflate(Resource.Layout.account_listview, null);
                // The popup is as wide as the account field and focusable; the empty
                // BitmapDrawable background goes with OutsideTouchable so a touch outside closes
                // it.
                PopupWindow popupWindow = new PopupWindow(view, _accountEdit.Width, ViewGroup.LayoutParams.WrapContent, true);
                popupWindow.OutsideTouchable = true;
                popupWindow.SetBackgroundDrawable(new BitmapDrawable());
                ListView listView = view.FindViewById<ListView>(Resource.Id.accountListView);
                // The adapter gets the entries of _usedAccounts, so both lists share indices,
                // which the selection and deletion callbacks rely on.
                AccountListAdapter adapter = new AccountListAdapter(this);
                adapter.Accounts.AddRange(_usedAccounts);
                adapter.OnAccountSelected = (pos, account) =>
                {
                    _accountEdit.Text = _usedAccounts[pos];
                    popupWindow.Dismiss();
                };
                // Deletion removes the account from the view model's store and from _usedAccounts,
                // then refills the adapter from _usedAccounts; deleting position 1 of [a, b, c]
                // leaves [a, c] in both lists. The popup closes once no account remains.
                adapter.OnAccountDeleted = (pos) =>
                {
                    _loginViewModel.RemoveAccount(_usedAccounts[pos]);
                    _usedAccounts.RemoveAt(pos);
                    adapter.Accounts.Clear();
                    adapter.Accounts.AddRange(_usedAccounts);
                    adapter.NotifyDataSetChanged();
                    if (adapter.Accounts.Count == 0)
                    {
                        popupWindow.Dismiss();
                    }
                };
                listView.Adapter = adapter;
                // Unchecking on dismiss lets the next check open a fresh popup, whether it closed
                // by selection, deletion or an outside touch.
                popupWindow.DismissEvent += delegate (object sender2, EventArgs e2) {
                    _showMoreAccountView.Checked = false;
                };
                // Anchored below the account field with a 1-pixel vertical offset.
                popupWindow.ShowAsDropDown(_accountEdit, 0, 1);
            }
        }

        void _psdEdit_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // The password clear icon shows only while the field is focused and not empty, so
            // moving focus away hides it.
            if(e.HasFocus && _psdEdit.Text.Length>0)
            {
                _clearPsdView.Visibility = ViewStates.Visible;
            }else
            {
                _clearPsdView.Visibility = ViewStates.Gone;
            }
        }

        void _accountEdit_FocusChange(object sender, View.FocusChangeEventArgs e)
        {            
            if (e.HasFocus && _accountEdit.Text.Length > 0)
            {
                _clearAccountView.Visibility = ViewStates.Visible;
            }
            else
            {
                _clearAccountView.Visibility = ViewStates.Gone;
            }
        }

        void _psdEdit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The button state is re-evaluated on every edit, then the clear icon follows the text
            // length: visible once anything is typed, hidden when empty.
            DetermineLoginButtonStatus();

            //显示或隐藏清除密码按钮
            if(_psdEdit.Length()>0)
            {
                if(_clearPsdView.Visibility==ViewStates.Gone)
                {
                    _clearPsdView.Visibility = ViewStates.Visible;
                }
            }else
            {
                _clearPsdView.Visibility = ViewStates.Gone;
            }
        }

        void _accountEdit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern as the password field: button state first, then the clear icon shown
            // for any text and hidden when empty.
            DetermineLoginButtonStatus();
            //显示或隐藏清除账号按钮
            if (_accountEdit.Length() > 0)
            {
                if (_clearAccountView.Visibility == ViewStates.Gone)
                {
                    _clearAccountView.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                _clearAccountView.Visibility = ViewStates.Gone;
            }
        }

        void DetermineLoginButtonStatus()
        {
            // Enabled only when the account is exactly 11 characters and the password at least 6:
            // an 11-character account with a 5-character password stays disabled, and a
            // 12-character account disables it again.
            if (_accountEdit.Length() == 11 && _psdEdit.Length() >= 6)
            {
                _loginView.Enabled = true;
            }
            else
            {
                _loginView.Enabled = false;
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Reached when RegisterActivity returns; it sets Ok only after its automatic login
            // succeeds, so this screen then closes with Ok too, passing the result on to whoever
            // started it.
            if (resultCode == Result.Ok)
            {
                SetResult(Result.Ok);
                Finish();
            }
        }
    }
}
