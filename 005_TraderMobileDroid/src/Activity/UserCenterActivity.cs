/*
 * Implements the account screens for three Android activities. UserCenterActivity checks login
 * through the auth view model and shows either the register/login row or a header with name,
 * gender and avatar. The header is filled by the user view model's "UserProfile" property-changed
 * event. UserCenterActivity launches child screens with request code 1 and rechecks status
 * whenever one returns Result.Ok. UserProfileActivity sends nickname and gender edits out with
 * REQUEST_EDIT, sends a picked image through a crop step and uploads the result, then reports Ok
 * from Finish if any child returned Ok. UserNameEditActivity receives the current nickname in an
 * extra and returns Ok after a successful update.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Com.Nostra13.Universalimageloader.Core;

using PortableCSharpLib.WebApi;

using TraderMobileDroid.Dialog;
using TraderMobileDroid.Utils;

using TraderMobilePortableLib.Auth.ViewModel;
using TraderMobilePortableLib.Auth.Interface;
using static TraderMobilePortableLib.DataType.EventHandlers;
using TraderMobilePortableLib.User.Interface;
using TraderMobilePortableLib.User.ViewModel;

using Obneria.TraderMobilePortableDataType;

namespace TraderMobileDroid.Activity
{
    /// <summary>
    /// 用户中心
    /// </summary>
    [Activity]
    public class UserCenterActivity : ActivityBase
    {
        /// <summary>
        /// Header views, looked up in BindViewAndEvent before any await in OnCreate, so they exist
        /// before any view-model callback can touch them.
        /// </summary>
        private ImageView _avatarView;
        private ImageView _genderView;
        private TextView _userNameView;

        /// <summary>
        /// Row holding the register and login buttons, shown only while no valid login is found.
        /// </summary>
        private LinearLayout _registerLoginView;


        /// <summary>
        /// Stays null until OnCreate's first await completes, so click handlers that use it must
        /// tolerate null.
        /// </summary>
        private IUserViewModel _userViewModel;
        /// <summary>
        /// Created after the user view model; InitUserStatus and the commission and avatar handlers
        /// depend on it.
        /// </summary>
        private IUserAuthViewModel _authViewModel;

        /// <summary>
        /// Oncreate
        /// </summary>
        /// <param name="bundle"></param>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.UserCenter);

            // Views and handlers are bound before the awaits below, so the screen is laid out and
            // clickable while the API request is still being obtained.
            BindViewAndEvent();//绑定事件

            //初始化userViewModel
            if (_userViewModel == null)
            {
                // The view model is created only after the await, so BindViewAndEvent has already
                // hooked clicks; a tap before this completes is ignored by those handlers.
                IApiRequest _apiRequset = await App.GetApiRequest();
                _userViewModel = new UserViewModel(_apiRequset);
            }
            // Subscriptions are made after the view model exists, whether it was just created or
            // already set.
            _userViewModel.OnAuthAccessDenied += _userViewModel_OnAuthAccessDenied;
            _userViewModel.OnGetUserProfileFailed += _userViewModel_OnGetUserProfileFailed;
            _userViewModel.OnPropertyChanged += _userViewModel_OnPropertyChanged;

            //初始化userAuthViewModel
            if (_authViewModel == null)
            {
                IApiRequest _apiRequset = await App.GetApiRequest();
                _authViewModel = new UserAuthViewModel(_apiRequset);
            }
            // Runs only after both view models are assigned, because InitUserStatus dereferences
            // each of them without a null check.
            InitUserStatus();
        }

        private void BindViewAndEvent()
        {
            _avatarView = FindViewById<ImageView>(Resource.Id.usercenter_header_icon);
            _genderView = FindViewById<ImageView>(Resource.Id.usercenter_header_gender);
            _registerLoginView = FindViewById<LinearLayout>(Resource.Id.usercenter_header_unlogin);
            _userNameView = FindViewById<TextView>(Resource.Id.usercenter_header_username);
            FindViewById(Resource.Id.title_left_btn).Click += (sender, e) =>
            {
                OnBackPressed();
            };

            //头像，个人设置
            _avatarView.Click += async (sender, e) =>
            {
                // The null check covers taps that arrive before OnCreate's awaits finish; if login
                // is not valid, the tap does nothing rather than opening the login screen.
                if (_authViewModel != null && await _authViewModel.CheckUserLoginAndValidateAsync())
                {
                    Intent intent = new Intent(this, typeof(UserProfileActivity));
                    StartActivityForResult(intent, 1);
                }
            };

            // All menu and header rows share one handler, which picks its action from the clicked
            // view's Id.
            FindViewById(Resource.Id.usercenter_mercenter).Click += UserCenterActivity_Click;
            FindViewById(Resource.Id.usercenter_settings).Click += UserCenterActivity_Click;
            FindViewById(Resource.Id.usercenter_feedback).Click += UserCenterActivity_Click;

            FindViewById(Resource.Id.usercenter_contact).Click += UserCenterActivity_Click;
            FindViewById(Resource.Id.usercenter_about).Click += UserCenterActivity_Click;

            FindViewById(Resource.Id.usercenter_header_register).Click += UserCenterActivity_Click;
            FindViewById(Resource.Id.usercenter_header_login).Click += UserCenterActivity_Click;

            FindViewById(Resource.Id.usercenter_contact).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Called from OnCreate and from OnActivityResult, so it also runs after login,
        /// registration or profile edits. It toggles between the logged-in header and the
        /// register/login row; it is async void, so callers do not wait for it.
        /// </summary>
        private async void InitUserStatus()
        {
            if (await _authViewModel.CheckUserLoginAndValidateAsync())
            {
                _genderView.Visibility = ViewStates.Visible;
                _userNameView.Visibility = ViewStates.Visible;
                _registerLoginView.Visibility = ViewStates.Gone;

                // The header text and images are filled later by _userViewModel_OnPropertyChanged
                // when the view model reports "UserProfile"; a failure surfaces through
                // OnGetUserProfileFailed as a toast.
                await _userViewModel.GetUserProfileAsync();
            }
            else
            {
                _genderView.Visibility = ViewStates.Gone;
                _userNameView.Visibility = ViewStates.Gone;
                _registerLoginView.Visibility = ViewStates.Visible;
                // Clears any avatar left from a previous login so the logged-out header shows the
                // default picture.
                _avatarView.SetImageResource(Resource.Drawable.defaultpic);
            }
        }

        /// <summary>
        /// The commission row needs a login check first; every other row only picks an activity to
        /// open.
        /// </summary>
        private async void UserCenterActivity_Click(object sender, EventArgs e)
        {
            if ((sender as View).Id == Resource.Id.usercenter_mercenter)
            {
                //我的佣金
                if (_authViewModel == null)
                    return;
                if (await _authViewModel.CheckUserLoginAndValidateAsync())
                {
                    // The ?. operator passes a null phone number when the profile has not been
                    // fetched yet, instead of throwing.
                    CheckOpenAccountActivity.LaunchActivity(this, _userViewModel.UserProfile?.PhoneNumber);
                }
                else
                {
                    // Not logged in: opens login with request code 1, so a successful login
                    // returns Ok and reruns InitUserStatus.
                    Intent intent = new Intent(this, typeof(LoginActivity));
                    StartActivityForResult(intent, 1);
                }
            }
            else
            {
                // One empty Intent is given its target class in the matching case below.
                Intent intent = new Intent();
                switch ((sender as View).Id)
                {
                    case Resource.Id.usercenter_header_register:
                        //登录/注册
                        intent.SetClass(this, typeof(RegisterActivity));
                        // Register, login and settings are started for a result, so an Ok return
                        // refreshes the header.
                        StartActivityForResult(intent, 1);
                        break;
                    case Resource.Id.usercenter_header_login:
                        intent.SetClass(this, typeof(LoginActivity));
                        StartActivityForResult(intent, 1);
                        break;
                    case Resource.Id.usercenter_settings:
                        //系统设置
                        intent.SetClass(this, typeof(SysSettingsActivity));
                        StartActivityForResult(intent, 1);
                        break;
                    case Resource.Id.usercenter_feedback:
                        //意见反馈
                        intent.SetClass(this, typeof(FeedbackActivity));
                        // Feedback, contact and about use StartActivity, so returning from them
                        // does not refresh the header.
                        StartActivity(intent);
                        break;
                    case Resource.Id.usercenter_contact:
                        //联系我们
                        intent.SetClass(this, typeof(ContactUsActivity));
                        StartActivity(intent);
                        break;
                    case Resource.Id.usercenter_about:
                        //关于
                        intent.SetClass(this, typeof(AboutActivity));
                        StartActivity(intent);
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Only the "UserProfile" change is handled; other property names are ignored. The profile
        /// is read from the view model rather than from value.
        /// </summary>
        private void _userViewModel_OnPropertyChanged(string propName, object value)
        {
            if (propName.Equals("UserProfile"))
            {
                UserProfile profile = _userViewModel.UserProfile;

                _userNameView.Text = profile.NickName;

                // Any gender other than Gender.Female, including null, shows the male icon.
                if (profile.Gender != null && profile.Gender == Gender.Female)
                    _genderView.SetImageResource(Resource.Drawable.female);
                else
                    _genderView.SetImageResource(Resource.Drawable.male);

                // Avatar is cached in memory and on disk; defaultpic is shown while loading, on a
                // failed load and when the URL is empty.
                ImageLoader.Instance.DisplayImage(profile.AvatarUrl, _avatarView, new DisplayImageOptions.Builder().CacheInMemory(true).CacheOnDisk(true)
                    .ShowImageOnLoading(Resource.Drawable.defaultpic).ShowImageOnFail(Resource.Drawable.defaultpic).ShowImageForEmptyUri(Resource.Drawable.defaultpic).Build());
            }
        }

        /// <summary>
        /// The view model's failure message is shown directly as a short toast.
        /// </summary>
        private void _userViewModel_OnGetUserProfileFailed(string msg)
        {
            ToastUtils.ShowToastShort(this, msg, true);
        }

        private void _userViewModel_OnAuthAccessDenied()
        {
        }

        /// <summary>
        /// OnActivityResult
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Every request code is treated alike; only Result.Ok triggers a refresh, so a
            // cancelled child leaves the header as it was.
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {
                InitUserStatus();
            }
        }
    }

    /// <summary>
    /// 昵称编辑
    /// </summary>
    [Activity]
    public class UserNameEditActivity : ActivityBase
    {
        /// <summary>
        /// Clear icon, name editor and the title-bar save button.
        /// </summary>
        private ImageView _clearView;
        private EditText _userNameView;
        private TextView _saveView;

        private IUserViewModel _userViewModel;
        /// <summary>
        /// Original nickname from the launching intent; the save button compares the edited text
        /// against it.
        /// </summary>
        private string _userName;

        /// <summary>
        /// Shown while an update is pending and cleared to null by both the success and the failure
        /// handlers.
        /// </summary>
        private ProgressDialog _progressDialog;

        /// <summary>
        /// The context must be an ActivityBase, because it is cast to one to start this screen for
        /// a result.
        /// </summary>
        public static void LaunchActivityForResult(Context context, string userName, int requestCode)
        {
            Intent intent = new Intent(context, typeof(UserNameEditActivity));
            // The "user_name" key must match the one read in OnCreate.
            intent.PutExtra("user_name", userName);
            
            ((Android.App.Activity)(context as ActivityBase)).StartActivityForResult(intent, requestCode);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.UserNameEdit);

            BindViewAndEvent();
            // _userName is read before Text is set, so the TextChanged event raised by that
            // assignment compares against the original name and leaves save disabled.
            _userName = this.Intent.GetStringExtra("user_name");

            _userNameView.Text = _userName;
            // Places the cursor after the last character of the pre-filled name.
            _userNameView.SetSelection(_userNameView.Length());

            //初始化userViewModel
            if (_userViewModel == null)
            {
                IApiRequest _apiRequset = await App.GetApiRequest();
                _userViewModel = new UserViewModel(_apiRequset);
            }
            // Update results arrive through these events, not through a return value from
            // UpdateNickNameAsync.
            _userViewModel.OnUpdateNickNameFailed += _userViewModel_OnUpdateNickNameFailed;
            _userViewModel.OnUpdateNickNameSuccess += _userViewModel_OnUpdateNickNameSuccess;
        }

        private void BindViewAndEvent()
        {
            _clearView = FindViewById<ImageView>(Resource.Id.usercenter_header_clear_icon);
            _userNameView = FindViewById<EditText>(Resource.Id.usercenter_header_username);
            _saveView = FindViewById<TextView>(Resource.Id.title_right_text);

            _clearView.Click += (sender, e) =>
            {
                // Clearing raises TextChanged, which hides this icon and disables save.
                _userNameView.Text = "";
            };

            _userNameView.TextChanged += _userNameView_TextChanged;
            _saveView.Click += (sender, e) =>
            {
                // The dialog is shown first; the update call is not awaited, and the success or
                // failure event dismisses the dialog.
                _progressDialog = ProgressDialog.Show(this, null, "更新昵称");
                _userViewModel.UpdateNickNameAsync(_userNameView.Text);
            };
            FindViewById(Resource.Id.title_left_text).Click += (sender, e) =>
            {
                OnBackPressed();
            };
        }

        /// <summary>
        /// With an original name of "Tom": text "Tom" leaves save disabled, "Tommy" enables it, and
        /// an empty field hides the clear icon and disables save.
        /// </summary>
        private void _userNameView_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (_userNameView.Length() > 0)
            {
                _clearView.Visibility = ViewStates.Visible;
            }
            else
            {
                _clearView.Visibility = ViewStates.Gone;
            }

            // String.Equals is ordinal and case-sensitive, so changing "Tom" to "tom" counts as an
            // edit and enables save.
            if (_userNameView.Length() > 0 && !_userNameView.Text.Equals(_userName))
            {
                _saveView.Enabled = true;
            }
            else
            {
                _saveView.Enabled = false;
            }
        }

        private void _userViewModel_OnUpdateNickNameSuccess()
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;

            ToastUtils.ShowToastShort(this, "昵称更新成功", true);

            // Returning Ok makes UserProfileActivity's REQUEST_EDIT branch fetch the profile
            // again.
            SetResult(Result.Ok);
            Finish();
        }

        private void _userViewModel_OnUpdateNickNameFailed(string msg)
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;

            // On failure the screen stays open with the edited text, so the user can retry.
            ToastUtils.ShowToastShort(this, msg, true);
        }
    }

    /// <summary>
    /// 个人资料
    /// </summary>
    [Activity]
    public class UserProfileActivity : ActivityBase
    {
        /// <summary>
        /// Album and camera results share one branch in OnActivityResult that forwards the image to
        /// the crop step.
        /// </summary>
        public const int REQUEST_ALBUM = 1;

        public const int REQUEST_CAMERA = 2;

        /// <summary>
        /// Shared by the nickname and gender editors; either Ok result is answered the same way, by
        /// fetching the profile again.
        /// </summary>
        public const int REQUEST_EDIT = 3;

        /// <summary>
        /// Result of the crop intent built in HandleCameraOrAlbumData.
        /// </summary>
        public const int REQUEST_CROP = 4;

        private ImageView _avatarView;
        private TextView _nickNameView;
        private TextView _accountView;
        private TextView _genderView;

        private IUserViewModel _userViewModel;

        private ProgressDialog _progressDialog;

        /// <summary>
        /// Set by any Ok child result; Finish then returns Ok, which makes UserCenterActivity
        /// refresh its header.
        /// </summary>
        private bool _profileEdited;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.UserProfile);

            BindViewAndEvent();

            //初始化userViewModel
            if (_userViewModel == null)
            {
                IApiRequest _apiRequset = await App.GetApiRequest();
                _userViewModel = new UserViewModel(_apiRequset);
            }

            _userViewModel.OnUpdateUserAvatarFailed += _userViewModel_OnUpdateUserAvatarFailed;
            _userViewModel.OnUpdateUserAvatarSuccess += _userViewModel_OnUpdateUserAvatarSuccess;
            _userViewModel.OnPropertyChanged += _userViewModel_OnPropertyChanged;

            // Unlike UserCenterActivity, the profile is fetched without a prior login check.
            await _userViewModel.GetUserProfileAsync();
        }

        private void BindViewAndEvent()
        {
            _avatarView = FindViewById<ImageView>(Resource.Id.usercenter_header_icon);
            _nickNameView = FindViewById<TextView>(Resource.Id.usercenter_header_username);
            _accountView = FindViewById<TextView>(Resource.Id.usercenter_account);
            _genderView = FindViewById<TextView>(Resource.Id.user_gender);

            FindViewById(Resource.Id.usercenter_avatar).Click += UserProfileActivity_Click;
            FindViewById(Resource.Id.usercenter_nickname).Click += UserProfileActivity_Click;
            FindViewById(Resource.Id.usercenter_gender).Click += UserProfileActivity_Click;

            FindViewById(Resource.Id.title_left_btn).Click += (sender, e) =>
            {
                OnBackPressed();
            };
        }

        private void UserProfileActivity_Click(object sender, EventArgs e)
        {
            switch ((sender as View).Id)
            {
                case Resource.Id.usercenter_avatar:
                    //头像选择Dialog
                    AvatarSelectorDialogFragment avatarSelectDialog = new AvatarSelectorDialogFragment();
                    // The fragment is shown through SupportFragmentManager under the tag
                    // "AvatarSelectorDialog".
                    avatarSelectDialog.Show(SupportFragmentManager, "AvatarSelectorDialog");
                    break;
                case Resource.Id.usercenter_nickname:
                    // A tap before GetUserProfileAsync completes is ignored.
                    if (_userViewModel?.UserProfile == null)
                        break;
                    UserNameEditActivity.LaunchActivityForResult(this, _userViewModel.UserProfile.NickName, REQUEST_EDIT);
                    break;
                case Resource.Id.usercenter_gender:
                    if (_userViewModel?.UserProfile == null)
                        break;
                    GenderEditActivity.LaunchActivityForResult(this, _userViewModel.UserProfile.Gender, REQUEST_EDIT);
                    break;
                default:
                    break;
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {
                // Any Ok result marks the profile as edited, even a crop result that carries no
                // Uri.
                _profileEdited = true;
                switch (requestCode)
                {
                    case REQUEST_ALBUM:
                    case REQUEST_CAMERA:
                        // A picked image is not uploaded yet; it is first sent to the crop step,
                        // whose result comes back here as REQUEST_CROP.
                        if (data != null && data.Data != null)
                        {
                            HandleCameraOrAlbumData(data.Data);
                        }
                        break;
                    case REQUEST_EDIT:
                        // Not awaited; the refreshed values reach the views through
                        // _userViewModel_OnPropertyChanged.
                        _userViewModel.GetUserProfileAsync();
                        break;
                    case REQUEST_CROP:
                        if (data != null && data.Data != null)
                        {
                            HandleCropedAvatar(data.Data);
                        }
                        break;
                }
            }
        }

        private void HandleCameraOrAlbumData(Android.Net.Uri uri)
        {
            // Requests a 1:1 crop scaled to 512×512 JPEG output, with scaling up allowed for
            // smaller images.
            Intent intent = new Intent("com.android.camera.action.CROP");
            intent.SetDataAndType(uri, "image/*");
            intent.PutExtra("crop", "true");
            intent.PutExtra("aspectX", 1);
            intent.PutExtra("aspectY", 1);
            intent.PutExtra("outputX", 512);
            intent.PutExtra("outputY", 512);
            intent.PutExtra("scale", true);
            intent.PutExtra("scaleUpIfNeeded", true);
            intent.PutExtra("outputFormat", Android.Graphics.Bitmap.CompressFormat.Jpeg.ToString());

            StartActivityForResult(intent, REQUEST_CROP);
        }

         /// <summary>
         /// Resolves the cropped Uri to a file path through MediaStore's Data column and decodes it
         /// into a bitmap. The bitmap is shown at once, then compressed to JPEG at quality 100 into
         /// a memory stream for upload.
         /// </summary>
         private async void HandleCropedAvatar(Android.Net.Uri uri)
        {
            Android.Graphics.Bitmap avatarBitmap = null;
            try
            {
                string[] proj = { MediaStore.Images.Media.InterfaceConsts.Data };
                // ManagedQuery returns a cursor whose lifecycle the activity manages.
                Android.Database.ICursor cursor = ManagedQuery(uri, proj, null, null, null);

                // GetColumnIndexOrThrow throws IllegalArgumentException when the Data column is
                // absent; the catch below turns that into a toast and no upload.
                int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                // With no rows, nothing is read and avatarBitmap stays null.
                if (cursor.MoveToFirst())
                    avatarBitmap = Android.Graphics.BitmapFactory.DecodeFile(cursor.GetString(columnIndex));
            }
            catch (Java.Lang.IllegalArgumentException)
            {
                ToastUtils.ShowToastShort(this, "头像处理错误", true);
            }
            if (avatarBitmap != null)
            {
                //显示头像
                _avatarView.SetImageBitmap(avatarBitmap);
                //弹出上传头像dialog
                _progressDialog = ProgressDialog.Show(this, null, "上传头像");
                //上传头像
                System.IO.Stream outStream = new System.IO.MemoryStream();
                avatarBitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, outStream);
                // Compress leaves the stream position at the end; rewinding lets the upload read
                // the image from its first byte.
                outStream.Seek(0, System.IO.SeekOrigin.Begin);

                // The upload outcome is reported through the OnUpdateUserAvatar events, which
                // dismiss the dialog.
                await _userViewModel.UpdateUserAvatarJPGAsync(outStream);
                // The stream is closed once the upload has finished with it.
                outStream.Close();
            }
        }

        /// <summary>
        /// Shows gender as text: "女" for Gender.Female, "男" for any other value, including null.
        /// </summary>
        private void _userViewModel_OnPropertyChanged(string propName, object value)
        {
            if (propName.Equals("UserProfile"))
            {
                UserProfile userProfile = _userViewModel.UserProfile;
                _nickNameView.Text = userProfile.NickName;
                _accountView.Text = userProfile.UserName;
                if (userProfile.Gender != null && userProfile.Gender == Gender.Female)
                    _genderView.Text = "女";
                else
                    _genderView.Text = "男";
                
                // No loading placeholder is set here; failures and empty URLs fall back to
                // defaultpic.
                ImageLoader.Instance.DisplayImage(userProfile.AvatarUrl,_avatarView, new DisplayImageOptions.Builder().CacheInMemory(true).CacheOnDisk(true)
                    .ShowImageOnFail(Resource.Drawable.defaultpic).ShowImageForEmptyUri(Resource.Drawable.defaultpic).Build());
            }
        }

        /// <summary>
        /// Refetches the profile so the views pick up the stored avatar URL.
        /// </summary>
        private void _userViewModel_OnUpdateUserAvatarSuccess()
        {
            _progressDialog?.Dismiss();
            ToastUtils.ShowToastShort(this, "更新头像成功", true);
            _userViewModel.GetUserProfileAsync();
        }

        private void _userViewModel_OnUpdateUserAvatarFailed(string msg)
        {
            _progressDialog?.Dismiss();
            ToastUtils.ShowToastShort(this, msg, true);
        }

        /// <summary>
        /// Overrides Finish so that any close routed through it reports Ok to the caller when a
        /// child screen returned Ok.
        /// </summary>
        public override void Finish()
        {
            if (_profileEdited)
            {
                SetResult(Result.Ok);
            }
            base.Finish();
        }
    }
}
