/*
 * First step of a password reset: collects a phone number, enables Next only at exactly eleven
 * characters, and hands the number to the owning ResetPsdActivity. A clear button appears while
 * the field has text, and after a focus change it shows only while the field is also focused.
 */
namespace TraderMobileDroid.Fragment
{
    using Android.OS;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using TraderMobileDroid.Activity;

    public class ResetPsdStep1Fragment : FragmentBase
    {
        private EditText _phoneEdit;
        private Button _nextView;
        private ImageView _clearView;

        /// <summary>
        /// Must be set by the activity before Next is tapped, because the click handler calls it
        /// without a check.
        /// </summary>
        public ResetPsdActivity OwnerActivity { private get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.reset_psd_step1, container, false);

            BindViewAndListener(view);

            return view;
        }

        private void BindViewAndListener(View view)
        {
            _phoneEdit = view.FindViewById<EditText>(Resource.Id.phoneEdit);
            _nextView = view.FindViewById<Button>(Resource.Id.next_view);
            _clearView = view.FindViewById<ImageView>(Resource.Id.clear_view);

            _phoneEdit.TextChanged += _phoneEdit_TextChanged;
            _phoneEdit.FocusChange += _phoneEdit_FocusChange;

            _clearView.Click += (sender, e) =>
            {
                _phoneEdit.Text = "";
            };

            _nextView.Click += (sender, e) =>
            {
                OwnerActivity.GoToVerififation(_phoneEdit.Text);
            };

        }

        private void _phoneEdit_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus && _phoneEdit.Text.Length > 0)
            {
                _clearView.Visibility = ViewStates.Visible;
            }
            else
            {
                _clearView.Visibility = ViewStates.Gone;
            }
        }

        private void _phoneEdit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Exactly 11 characters enable Next; 10 or 12 leave it disabled.
            _nextView.Enabled = _phoneEdit.Length() == 11;

            if (_phoneEdit.Length() > 0)
            {
                // This only shows the button; hiding it on focus loss is left to the focus
                // handler.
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
    }
}
