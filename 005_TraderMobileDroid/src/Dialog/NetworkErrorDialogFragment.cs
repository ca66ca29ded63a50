/*
 * Shows a no-title network-error dialog that cannot be cancelled by an outside tap or the back
 * key, with exit, network-settings and retry actions. Each action dismisses the dialog and reports
 * a RETURN_CODE value to OnDialogDismiss, and exit then shuts the app down. The settings action
 * opens the wireless settings screen. It dismisses only when that screen returns to this
 * fragment's OnActivityResult, so the owner is told after the user comes back.
 */
using Android.OS;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Widget;
using Android.Content.PM;

using Android.Runtime;
using PortableCSharpLib.WebApi;
using static TraderMobileDroid.Utils.EventHandlers;
using TraderMobileDroid.Utils;

namespace TraderMobileDroid.Dialog
{
    /// <summary>
    /// 联网失败时弹出提示框
    /// </summary>
    class NetworkErrorDialogFragment : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// 对话框消失时返回退出选项
        /// </summary>
        public const int RETURN_CODE_EXIT = 1;
        /// <summary>
        /// 对话框消失时返回网络设置选项
        /// </summary>
        public const int RETURN_CODE_CONFIGURE_NETWORK = 2;
        /// <summary>
        /// 对话框消失时返回重试选项
        /// </summary>
        public const int RETURN_CODE_RETRY = 3;

        // 跳转到 Wifi 设置
        private const int REQUEST_CODE_CONFIGURE_NETWORK = 1;

        private TextView _configureNetworkView;
        private TextView _exitView;
        private TextView _retryView;


        /// <summary>
        /// 对话框消失时触发的自定义事件
        /// </summary>
        internal NetworkErrorDialogDismissEventHandler OnDialogDismiss;


        /// <summary>
        /// 使用当前类创建对话框实例
        /// </summary>
        internal static NetworkErrorDialogFragment NewInstance()
        {
            return new NetworkErrorDialogFragment();
        }


        /// <summary>
        /// SetStyle takes effect only when called before the dialog is built, so it is done here in
        /// OnCreate together with Cancelable.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // 设置对话框样式及主题
            // 第二个参数是覆盖默认的 android 主题的，第0个不覆盖
            SetStyle(DialogFragmentStyle.NoTitle, 0);
            // 不允许点击 Dialog 范围外取消 Dialog（无法取消）
            Cancelable = false;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // 必须添加到其父布局容器
            // false 表示为实例化的布局直接添加到容器时不需要再次添加得到容器了
            View view = inflater.Inflate(Resource.Layout.fragment_dialog_network_error, container, false);
            // InitView must run before SetupListener, which attaches handlers to the fields
            // InitView fills.
            InitView(view);
            SetupListener();
            return view;
        }


        private void InitView(View view)
        {
            _exitView = view.FindViewById<TextView>(Resource.Id.no_network_dialog_exit);
            _configureNetworkView = view.FindViewById<TextView>(Resource.Id.no_network_dialog_configure_net);
            _retryView = view.FindViewById<TextView>(Resource.Id.no_network_dialog_retry);
        }


        private void SetupListener()
        {
            _exitView.Click += (obj, e) =>
            {
                Dismiss();
                // The owner is told about the exit before App.ExitApp runs.
                FireDialogDismissEvent(RETURN_CODE_EXIT);
                App.ExitApp();
            };

            _configureNetworkView.Click += (obj, e) =>
            {
                Intent intent = new Intent(Android.Provider.Settings.ActionWirelessSettings);
                // Started from the fragment so the result comes back to this fragment's
                // OnActivityResult under REQUEST_CODE_CONFIGURE_NETWORK. The dialog stays up
                // meanwhile.
                this.StartActivityForResult(intent, REQUEST_CODE_CONFIGURE_NETWORK);
            };

            _retryView.Click += (obj, e) =>
            {
                Dismiss();
                FireDialogDismissEvent(RETURN_CODE_RETRY);
            };
        }


        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            switch (requestCode)
            {
                // The result code is not checked: coming back from the settings screen always
                // dismisses and reports RETURN_CODE_CONFIGURE_NETWORK. Other request codes are
                // ignored.
                case REQUEST_CODE_CONFIGURE_NETWORK:
                    Dismiss();
                    FireDialogDismissEvent(RETURN_CODE_CONFIGURE_NETWORK);
                    break;
            }
        }


        /// <summary>
        /// 触发对话框消失为的自定义事件
        /// </summary>
        /// <param name="returnCode">对话框消失原因</param>
        private void FireDialogDismissEvent(int returnCode)
        {
            // 判断 OnDialogDismiss 是否有绑定事件
            if (OnDialogDismiss != null)
            {
                // 触发网络失败对话框消失事件
                OnDialogDismiss(this, returnCode);
            }
        }
    }
}
