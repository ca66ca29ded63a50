/*
 * Backs a list of account names, each row showing a name and a delete icon. Rows are inflated once
 * and reused through a holder kept in the row's Tag. Each bind writes the current position into
 * the Tag of both child views, and the click handlers read it back. A name tap raises
 * OnAccountSelected with the index and name; a delete tap raises OnAccountDeleted with the index.
 * The adapter only reports taps: changing Accounts and refreshing the list is left to the owner.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Database;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace TraderMobileDroid.Adapter
{
    public class AccountListAdapter : BaseAdapter
    {
        Context _context;
        /// <summary>
        /// Count and GetView read this list directly, so after the owner changes it the list needs
        /// NotifyDataSetChanged to show the new rows.
        /// </summary>
        public List<string> Accounts = new List<string>();

        public Action<int, string> OnAccountSelected;
        public Action<int> OnAccountDeleted;

        public AccountListAdapter(Context context)
        {
            _context = context;
        }

        public override int Count
        {
            get
            {
                return Accounts.Count;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return Accounts[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            AccountHolder holder;
            if (convertView == null)
            {
                convertView = LayoutInflater.From(_context).Inflate(Resource.Layout.item_accounts, parent, false);
                holder = new AccountHolder();
                convertView.Tag = holder;
                holder.AccountView = convertView.FindViewById<TextView>(Resource.Id.account);
                holder.DeleteView = convertView.FindViewById<ImageView>(Resource.Id.delete);
            }
            else
            {
                holder = convertView.Tag as AccountHolder;
            }
            // A recycled row may now show a different account, so the position is rewritten on
            // every bind. Removing the handler before adding it keeps a reused view from firing
            // the same handler twice.
            holder.DeleteView.Tag = position;
            holder.DeleteView.Click -= DeleteView_Click;
            holder.DeleteView.Click += DeleteView_Click;

            holder.AccountView.Tag = position;
            holder.AccountView.Click -= AccountView_Click;
            holder.AccountView.Click += AccountView_Click;

            holder.AccountView.Text = Accounts[position];

            return convertView;
        }

        private void AccountView_Click(object sender, EventArgs e)
        {
            var tag = (int)(sender as View).Tag;
            OnAccountSelected?.Invoke(tag, Accounts[tag]);
        }

        private void DeleteView_Click(object sender, EventArgs e)
        {
            var tag = (int)(sender as View).Tag;

            OnAccountDeleted?.Invoke(tag);
        }

        private class AccountHolder : Java.Lang.Object
        {
            internal TextView AccountView;
            internal ImageView DeleteView;
        }
    }
}
