/*
 * Edits one self-select category, whose index arrives as an intent extra. A multi-choice list
 * shows the category's symbols through SelfSelectListAdapter. Two buttons remove either the
 * checked symbols or the whole category through the shared ProductMeta instance, each after a
 * confirmation dialog, and the done view simply closes the screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using TraderMobileDroid.Adapter;
using TraderMobilePortableLib.ProductMeta.Model;
using TraderMobileDroid.Utils;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    class SelfSelectEditActivity : ActivityBase
    {
        /// <summary>
        /// Extra key shared by GotoActivity and OnCreate.
        /// </summary>
        private static readonly string CATEGORY_INDEX = "category_index";
        private Android.Views.View _doneView;
        private ListView _listView;
        private Android.Views.View _deleteSelectedSymbolsView;
        private int _categoryIndex;
        private SelfSelectListAdapter _selfSelectAdapter;
        private TraderMobilePortableLib.ProductMeta.Interface.IProductMeta _iProductMeta = ProductMeta.Instance;
        private Android.Views.View _deleteSelfSelectView;

        public static void GotoActivity(Context source, int categoryIndex)
        {
            var intent = new Intent(source, typeof(SelfSelectEditActivity));
            intent.PutExtra(CATEGORY_INDEX, categoryIndex);
            source.StartActivity(intent);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SelfSelectEdit);

            _iProductMeta = ProductMeta.Instance;
            // A missing extra falls back to category 0.
            _categoryIndex = Intent.GetIntExtra(CATEGORY_INDEX, 0);

            initView();
            setupListener();
        }

        private void initView()
        {
            _doneView = FindViewById(Resource.Id.nav_up);
            _deleteSelectedSymbolsView = FindViewById(Resource.Id.self_select_delete_symbol);
            _deleteSelfSelectView = FindViewById(Resource.Id.self_select_delete_select);
            _listView = FindViewById<ListView>(Resource.Id.self_select_edit_list);
            // Multiple choice lets CheckedItemPositions record each row the user ticks.
            _listView.ChoiceMode = ChoiceMode.Multiple;
            _selfSelectAdapter = new SelfSelectListAdapter(this, _listView, _categoryIndex);
            _listView.Adapter = _selfSelectAdapter;
        }

        private void setupListener()
        {
            _doneView.Click += (sender, e) => { Finish(); };
            _deleteSelfSelectView.Click += (sender, e) =>
            {//选择删除自选分类
                var builder = new AlertDialog.Builder(this);
                builder.SetMessage(Resource.String.self_select_list_edit_delete_select_info);
                builder.SetNegativeButton(Resource.String.cancel, (s, ev) =>
                {
                    (s as AlertDialog).Dismiss();
                });
                builder.SetPositiveButton(Resource.String.confirm, (s, ev) =>
                {
                    // The category is removed at once and the screen closes, since the category it
                    // was editing is gone.
                    _iProductMeta.RemoveSelfSelect(_categoryIndex);
                    Finish();
                });
                builder.Create().Show();
            };

            _deleteSelectedSymbolsView.Click += (sender, e) =>
            {//选择删除产品
                var positions = _listView.CheckedItemPositions;
                // Shows a short toast and returns when nothing is checked, so no dialog opens.
                if (positions == null || _listView.CheckedItemCount == 0)
                {
                    TraderMobileDroid.Utils.ToastUtils.ShowToastShort(this, Resource.String.self_select_list_edit_no_select, true);
                    return;
                }

                var builder = new AlertDialog.Builder(this);
                builder.SetMessage(Resource.String.self_select_list_edit_delete_select_symbols_info);
                builder.SetNegativeButton(Resource.String.cancel, (s, ev) =>
                {
                    (s as AlertDialog).Dismiss();
                });
                builder.SetPositiveButton(Resource.String.confirm, (s, ev) =>
                {
                    // CheckedItemPositions can hold false entries for rows that were unchecked, so
                    // only true entries are collected; for example, keys 1 and 4 with values true
                    // and false yield [1].
                    List<int> willRemoveList = new List<int>();
                    bool needUpdate = false;
                    for (int i = 0; i < positions.Size(); i++)
                    {
                        if (positions.ValueAt(i))
                        {
                            willRemoveList.Add(positions.KeyAt(i));
                            needUpdate = true;
                        }
                    }
                    // Checks are cleared before the symbols are removed, so no checked state stays
                    // on positions that will now hold other rows.
                    foreach (var position in willRemoveList)
                    {
                        _listView.SetItemChecked(position, false);
                    }

                    if (needUpdate)
                    {
                        // Positions are passed in ascending key order, as the SparseBooleanArray
                        // stores them, and the adapter is then told to redraw from the changed
                        // data.
                        _iProductMeta.RemoveSymbols(_categoryIndex, willRemoveList.ToArray());
                        _selfSelectAdapter.NotifyDataSetChanged();
                        
                    }
                });
                builder.Create().Show();
            };
        }

    }
}
