/*
 * Asks for a name and creates a new self-select category in the shared ProductMeta instance. OK
 * rejects an empty name with a toast, otherwise calls AddSelfSelect and dismisses on success. A
 * duplicate name or a full category list raises an exception that is shown as a toast, and the
 * dialog stays open so the name can be changed. Cancel just dismisses.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.App;

using Android.Widget;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.Exception;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace TraderMobileDroid.Dialog
{
    /// <summary>
    /// 新建自选分类的对话框
    /// </summary>
    public class NewSelfSelectDialogFragment : DialogFragmentBase
    {
        private IProductMeta _iProductMeta;
        private EditText _categoryNameEditView;
        private View _okView;
        private View _cancelView;

        internal static NewSelfSelectDialogFragment NewInstance()
        {
            return new NewSelfSelectDialogFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set in OnCreate, which runs before OnCreateView wires the click handlers that use
            // it.
            _iProductMeta = TraderMobilePortableLib.ProductMeta.Model.ProductMeta.Instance;
            SetStyle(DialogFragmentStyle.NoTitle, 0);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dialog_new_self_select_category, container, false);
            InitView(view);
            SetupListener();
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null && Dialog.Window != null)
            {
                // A transparent window background lets the layout's own background show instead of
                // the default dialog frame.
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
        }


        private void SetupListener()
        {
            _okView.Click += delegate
            {
                string categoryName = _categoryNameEditView.EditableText.ToString();
                if (string.IsNullOrEmpty(categoryName))
                {
                    ToastUtils.ShowToastLong(Activity, Resource.String.msg_self_select_category_name_is_empty, true);
                    return;
                }

                try
                {
                    _iProductMeta.AddSelfSelect(categoryName);
                    // Dismiss is reached only after AddSelfSelect returns. When it throws, the
                    // success toast and Dismiss are skipped.
                    ToastUtils.ShowToastShort(Activity, Resource.String.msg_add_self_selcet_category_success, true);
                    Dismiss();
                }
                catch (DuplicationNameException)
                {
                    ToastUtils.ShowToastLong(Activity, Resource.String.msg_category_name_duplicate, true);
                }
                catch (ExceedTheLimitException)
                {
                    ToastUtils.ShowToastLong(Activity, Resource.String.msg_self_select_category_is_exceed_the_limit, true);
                }
            };

            _cancelView.Click += delegate
            {
                Dismiss();
            };
        }

        /// <summary>
        /// Looks up the name field and both buttons. OnCreateView calls this before SetupListener,
        /// which needs all three set.
        /// </summary>
        private void InitView(View view)
        {
            _categoryNameEditView = view.FindViewById<EditText>(Resource.Id.self_select_category_name);
            _okView = view.FindViewById(Resource.Id.new_self_select_ok);
            _cancelView = view.FindViewById(Resource.Id.cancel);
        }
    }
}
