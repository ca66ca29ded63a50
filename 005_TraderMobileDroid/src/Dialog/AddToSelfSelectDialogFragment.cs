/*
 * Shows a dialog for choosing which self-select lists contain one symbol, which is passed in
 * through the fragment arguments. OnCreate reads the symbol and the shared product meta. InitView
 * binds the list and pre-checks each position whose list already holds the symbol. The OK handler
 * then adds or removes the symbol to match the checked state. While the view exists, the dialog
 * refreshes its adapter on every self-select change, so a list made from the nested new-list
 * dialog shows up without reopening this one.
 */
namespace TraderMobileDroid.Dialog
{
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Views;
    using TraderMobileDroid.Adapter;
    using TraderMobileDroid.Utils;
    using Android.Support.V4.App;
    using TraderMobilePortableLib.ProductMeta.Model;
    using TraderMobilePortableLib.ProductMeta.Interface;
    using Android.Widget;
    using static TraderMobilePortableLib.DataType.EventHandlers;

    /// <summary>
    /// 行情加入自选的DialogFragment
    /// </summary>
    class AddToSelfSelectDialogFragment : DialogFragmentBase
    {
        private const string SYMBOL_NAME = "symbol_name";

        private ListView _selfSelectListView;
        private View _newSelfSelect;
        private TextView _okView;

        private string _symbolName;

        private IProductMeta _iProductMeta;

        private AddToSelfSelectListAdapter _adapter;
        private TextView _cancelView;

        /// <summary>
        /// Stores the symbol in the arguments bundle, so OnCreate can read it again when the
        /// framework recreates the fragment.
        /// </summary>
        internal static AddToSelfSelectDialogFragment NewInstance(string symbol)
        {
            var fragment = new AddToSelfSelectDialogFragment();

            var arg = new Bundle();
            arg.PutString(SYMBOL_NAME, symbol);
            fragment.Arguments = arg;

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _symbolName = Arguments.GetString(SYMBOL_NAME);

            _iProductMeta = TraderMobilePortableLib.ProductMeta.Model.ProductMeta.Instance;

            // The style is set here, before the dialog is built, and it removes the dialog's title
            // area.
            SetStyle(DialogFragment.StyleNoTitle, 0);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.add_to_self_selected_dialog, container, false);
            InitView(view);
            SetupListener();
            // Subscribed after InitView, so the handler always finds _adapter set. OnDestroyView
            // removes it, which pairs one subscription with each created view.
            _iProductMeta.OnSelfSelectChanged += _iProductMeta_OnSelfSelectChanged;
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The window exists only once the dialog is started. A transparent background leaves
            // the inflated layout to draw the visible frame.
            if (Dialog != null && Dialog.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _iProductMeta.OnSelfSelectChanged -= _iProductMeta_OnSelfSelectChanged;
        }

        /// <summary>
        /// 监听IProductMeta自选改变
        /// </summary>
        /// <param name="sender"></param>
        private void _iProductMeta_OnSelfSelectChanged(object sender)
        {
            _adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// 监听自选列表和创建自选选项
        /// </summary>
        private void SetupListener()
        {
            _okView.Click += (sender, e) =>
            {
                // CheckedItemPositions has entries only for positions whose checked state was set.
                // A position that was pre-checked and then unchecked stays in it with false, and
                // that drives the removal branch below. Positions never touched are absent and
                // left as they are.
                var checkItems = _selfSelectListView.CheckedItemPositions;
                for (int i = 0; i < checkItems.Size(); i++)
                {
                    if (checkItems.ValueAt(i))
                    {
                        // The list position is used directly as the self-select id, the same way
                        // InitView pre-checks positions.
                        var selfSelectId = checkItems.KeyAt(i);
                        if (!_iProductMeta.ContainsSymbol(selfSelectId, _symbolName))
                        {
                            // symbol未自选,加入自选名单中
                            _iProductMeta.AddSymbol(selfSelectId, _symbolName);
                        }
                    }
                    else
                    {
                        var selfSelectId = checkItems.KeyAt(i);
                        if (_iProductMeta.ContainsSymbol(selfSelectId, _symbolName))
                        {
                            // symbol已自选,移除
                            _iProductMeta.RemoveSymbols(selfSelectId, new[] { _iProductMeta.GetSymbolIndexByName(selfSelectId, _symbolName) });
                        }
                    }
                }

                Dismiss();
                ToastUtils.ShowToastShort(Context, "自选添加成功", true);
            };

            _cancelView.Click += (sender, e) =>
            {
                Dismiss();
            };

            _newSelfSelect.Click += (sender, e) =>
            {
                // With three or more lists, the click only shows the limit hint and no new-list
                // dialog opens.
                if (_iProductMeta.SelfSelectCurrentCount >= 3)
                {
                    ToastUtils.ShowToastShort(Context, Context.GetString(Resource.String.self_select_max_hint), true);
                    return;
                }
                NewSelfSelectDialogFragment.NewInstance().Show(Activity.SupportFragmentManager, "new_self_select");
            };
        }

        private void InitView(View view)
        {
            _selfSelectListView = view.FindViewById<ListView>(Resource.Id.selfSelectListView);
            _okView = view.FindViewById<TextView>(Resource.Id.okView);
            _cancelView = view.FindViewById<TextView>(Resource.Id.cancelView);
            _newSelfSelect = view.FindViewById(Resource.Id.newSelfSelect);

            // 选择恢复
            _selfSelectListView.ChoiceMode = ChoiceMode.Multiple;

            _adapter = new AddToSelfSelectListAdapter(Activity, _symbolName);
            _selfSelectListView.Adapter = _adapter;

            // For each position i, the item is checked when list i already contains the symbol.
            for (int i = 0; i < _adapter.Count; i++)
            {
                if (_iProductMeta.ContainsSymbol(i, _symbolName))
                {
                    _selfSelectListView.SetItemChecked(i, true);
                }
            }
        }
    }
}
