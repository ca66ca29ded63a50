/*
 * Shows a dialog pinned to the bottom of the screen that offers three choices: pick an image from
 * the gallery, take a photo, or cancel. Both image choices are launched through the hosting
 * activity's StartActivityForResult, with code 1 for the gallery and code 2 for the camera, so the
 * activity receives the picked or captured image. When the camera permission is still missing, the
 * dialog stays open while the permission is requested, and OnRequestPermissionsResult then closes
 * it and starts the camera only if the permission was granted.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Provider;
using Android.Runtime;

namespace TraderMobileDroid.Dialog
{
    /// <summary>
    /// 选择头像对话框片段
    /// </summary>
    public class AvatarSelectorDialogFragment : DialogFragmentBase
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // SetStyle must run here, before the dialog is built, for the no-title style and theme
            // to take effect.
            SetStyle(DialogFragmentStyle.NoTitle, Resource.Style.AvatarSelectorDialogFragment);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dialog_avatar_selector, container, false);
            BindViewAndEvent(view);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The dialog window exists by OnStart, so its size and position can be adjusted here.
            var lp = Dialog.Window.Attributes;
            lp.Width = ViewGroup.LayoutParams.MatchParent;
            lp.Height = ViewGroup.LayoutParams.WrapContent;
            // HorizontalMargin is a fraction of the screen width, so this turns 10dp into that
            // fraction; with density 3 and a width of 1080px, 30/1080 ≈ 0.028.
            lp.HorizontalMargin = this.Activity.Resources.DisplayMetrics.Density * 10f / this.Activity.Resources.DisplayMetrics.WidthPixels;
            // The changed attributes only take effect once they are assigned back to the window.
            Dialog.Window.Attributes = lp;
            Dialog.Window.SetGravity(GravityFlags.Bottom);
        }

        /// <summary>
        /// 初始化并绑定视图与事件
        /// </summary>
        /// <param name="view">根布局视图</param>
        private void BindViewAndEvent(View view)
        {
            // 点击从图库选择
            view.FindViewById(Resource.Id.select_picture_from_gallery).Click +=
                delegate {
                    this.Dismiss();
                    Intent intent = new Intent(Intent.ActionPick);
                    intent.SetType("image/*");
                    // The result goes to the activity under code 1. This is the same number the
                    // permission request uses, but the two results arrive through different
                    // callbacks.
                    Activity.StartActivityForResult(intent, 1);
                };

            // 点击拍照获取
            view.FindViewById(Resource.Id.select_picture_from_camera).Click +=
                delegate {
                    // Runtime permissions apply only from API 23, so older devices go straight to
                    // the camera.
                    if (((int)Build.VERSION.SdkInt) >= 23 &&
                        ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.Camera) != Permission.Granted)
                    {
                        // Asked through this fragment, which stays until the answer, so that
                        // OnRequestPermissionsResult below receives it.
                        RequestPermissions(new string[] { Android.Manifest.Permission.Camera },
                                           1);
                    } else
                    {
                        this.Dismiss();
                        StartCamera();
                    }
                };

            // 点击取消
            view.FindViewById(Resource.Id.cancel).Click +=
                delegate {
                    this.Dismiss();
                };
        }

        /// <summary>
        /// 启动相机并拍照(由于版本兼容问题，直接获取bitmap会报bounds为空，需要借助临时文件完成)
        /// </summary>
        private void StartCamera()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            Activity.StartActivityForResult(intent,
                                            2);
        }

        /// <summary>
        /// 请求第三方权限的返回处理
        /// </summary>
        /// <param name="requestCode">请求码</param>
        /// <param name="permissions">请求的权限列表</param>
        /// <param name="grantResults">结果集</param>
        public override void OnRequestPermissionsResult(int requestCode,
                                                        string[] permissions,
                                                        [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case 1:
                    // The dialog is closed whatever the answer was.
                    this.Dismiss();
                    // An empty result array is skipped rather than indexed.
                    if (grantResults.Length != 0 && grantResults[0].Equals(Permission.Granted))
                    {
                        StartCamera();
                    }
                    break;
            }
        }
    }
}
