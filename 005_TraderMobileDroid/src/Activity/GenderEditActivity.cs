/*
 * Lets the user switch their stored gender between male and female. The caller passes the current
 * gender, which preselects one option through its Activated state. Save becomes usable only when
 * the other option is chosen. A Save tap shows a progress dialog and asks the user view model to
 * update. Success shows a toast, returns Result.Ok to the caller and closes the screen; failure
 * shows the message and stays open.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using TraderMobileDroid.Constant;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using TraderMobilePortableLib.User.Interface;
using TraderMobilePortableLib.User.ViewModel;
using Obneria.TraderMobilePortableDataType;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobileDroid.Utils;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity]
    public class GenderEditActivity: ActivityBase
    {
        /// <summary>
        /// Maps the nullable gender to an extra string: Female gives "female", while Male and null
        /// both give "male". The context must be an ActivityBase, since the result request is made
        /// through that cast.
        /// </summary>
        public static void LaunchActivityForResult(Context context, Gender? gender, int requestCode)
        {
            Intent intent = new Intent(context, typeof(GenderEditActivity));
            intent.PutExtra("gender", gender == Gender.Female ? "female" : "male");
            (context as ActivityBase).StartActivityForResult(intent, requestCode);
        }

        private TextView _maleView;
        private TextView _femaleView;
        private TextView _saveView;

        private IUserViewModel _userViewModel;
        /// <summary>
        /// Initial gender from the launch extra, "female" or "male"; the click handlers compare
        /// against it to decide whether Save is enabled.
        /// </summary>
        private string _userGender;
        

        private ProgressDialog _progressDialog;

        protected async override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GenderEditActivity);
            BindViewAndEvent();
            _userGender = Intent.GetStringExtra("gender");
            // LaunchActivityForResult always sets this extra; any value other than "female"
            // preselects male.
            if (_userGender.Equals("female"))
            {
                _femaleView.Activated = true;
            }
            else
            {
                _maleView.Activated = true;
            }
            // Created after the views are bound, so a Save tap before the request resolves finds
            // it null and does nothing.
            _userViewModel = new UserViewModel(await App.GetApiRequest());

            _userViewModel.OnUpdateUserGenderFailed += _userViewModel_OnUpdateUserGenderFailed;
            _userViewModel.OnUpdateUserGenderSuccess += _userViewModel_OnUpdateUserGenderSuccess;
        }

        
        private void BindViewAndEvent()
        {
            _maleView = FindViewById<TextView>(Resource.Id.male);
            _femaleView = FindViewById<TextView>(Resource.Id.female);
            _saveView = FindViewById<TextView>(Resource.Id.save);

            _maleView.Click += (sender, e) =>
            {
                // Activated is the only selection state; the Save handler reads
                // _maleView.Activated to choose the gender it sends.
                _maleView.Activated = true;
                _femaleView.Activated = false;
                //以下情况保存按钮点击可用
                //1.男性，初始值女性
                //2.女性，初始值男性
                if (_userGender.Equals("female"))
                {
                    _saveView.Enabled = true;
                }
                else
                {
                    _saveView.Enabled = false;
                }
            };

            _femaleView.Click += (sender, e) =>
            {
                _maleView.Activated = false;
                _femaleView.Activated = true;
                //以下情况保存按钮点击可用
                //1.男性，初始值女性
                //2.女性，初始值男性
                if (_userGender.Equals("male"))
                {
                    _saveView.Enabled = true;
                }
                else
                {
                    _saveView.Enabled = false;
                }
            };

            _saveView.Click += (sender, e) =>
            {
                // Guarding on the dialog blocks a second update while one is pending.
                if (_progressDialog == null && _userViewModel != null)
                {
                    _progressDialog = ProgressDialog.Show(this, null, "更新性别");
                    _userViewModel.UpdateUserGenderAsync(_maleView.Activated ?
                        Gender.Male : Gender.Female);
                }
            };
            
            FindViewById(Resource.Id.back).Click += (sender, e) => {
                OnBackPressed();
            };
        }

        private void _userViewModel_OnUpdateUserGenderSuccess()
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;
            ToastUtils.ShowToastShort(this, "资料更新成功");
            // Result.Ok tells the launching activity, under its request code, that the gender
            // changed.
            SetResult(Result.Ok);
            Finish();
        }

        private void _userViewModel_OnUpdateUserGenderFailed(string msg)
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;
            ToastUtils.ShowToastShort(this, msg);
        }
    }
}
