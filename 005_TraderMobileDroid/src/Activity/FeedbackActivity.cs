/*
 * Collects a feedback message and contact details and submits them through a feedback view model.
 * The Save button is enabled only while both fields have text. A tap submits only when no
 * submission is running and the view model exists. A progress dialog marks the submission in
 * flight. The view model's success event closes the screen after a toast, and its failure event
 * shows the returned message and leaves the input for another try.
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
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.Advice.ViewModel;
using TraderMobilePortableLib.Advice.Interface;
using Android.Animation;
using Android.Text;
using Android.Text.Style;

namespace TraderMobileDroid.Activity
{
    [Android.App.Activity]
    public class FeedbackActivity: ActivityBase
    {
        /// <summary>
        /// Raises the commit outcome events handled below; they are subscribed once, in OnCreate.
        /// </summary>
        private IFeedbackViewModel _feedbackViewModel;
        /// <summary>
        /// Non-null exactly while a commit is pending; both outcome handlers dismiss and clear it
        /// so a later Save tap can submit again.
        /// </summary>
        private ProgressDialog _progressDialog;

        private EditText _contentView;
        private EditText _contactInfoView;
        private TextView _saveView;
        
        /// <summary>
        /// The views are bound before the await. The view model is only created after the API
        /// request resolves, so a Save tap before that point is ignored.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FeedbackActivity);
            BindViewAndEvent();
            _feedbackViewModel = new FeedbackViewModel(await App.GetApiRequest());
            _feedbackViewModel.OnCommitFeedbackFailed += _feedbackViewModel_OnCommitFeedbackFailed;
            _feedbackViewModel.OnCommitFeedbackSuccess += _feedbackViewModel_OnCommitFeedbackSuccess;
        }

        private void _feedbackViewModel_OnCommitFeedbackSuccess()
        {
            // The null-conditional dismissal keeps this handler harmless if no dialog is showing.
            _progressDialog?.Dismiss();
            _progressDialog = null;
            ToastUtils.ShowToastShort(this, "提交建议成功");
            Finish();
        }

        private void _feedbackViewModel_OnCommitFeedbackFailed(string msg)
        {
            _progressDialog?.Dismiss();
            _progressDialog = null;
            ToastUtils.ShowToastShort(this, msg);
        }

        private void BindViewAndEvent()
        {
            _contentView = FindViewById<EditText>(Resource.Id.content);
            _contactInfoView = FindViewById<EditText>(Resource.Id.contact_info);
            _saveView = FindViewById<TextView>(Resource.Id.save);

            FindViewById(Resource.Id.back).Click += (sender, e) => {
                OnBackPressed();
            };
            
            TextView phoneView = FindViewById<TextView>(Resource.Id.phone_text);
            var text = this.Resources.GetString(Resource.String.phone_text);
            phoneView.Text = text;

            _contentView.TextChanged += EditText_TextChanged;
            _contactInfoView.TextChanged += EditText_TextChanged;
            // A tap while a dialog is up is dropped, so double taps cannot send the same feedback
            // twice.
            _saveView.Click += (sender, e) => {
                if (_progressDialog == null && _feedbackViewModel != null)
                {
                    _progressDialog = ProgressDialog.Show(this, null, "提交反馈");
                    // The call's task is not awaited here; the outcome arrives only through the
                    // two events subscribed in OnCreate.
                    _feedbackViewModel.CommitFeedbackAsync(_contentView.Text, _contactInfoView.Text);
                }
            };
        }

        private void EditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Length counts any characters, so whitespace alone enables Save; emptying either
            // field disables it again.
            if (_contentView.Length() > 0 && _contactInfoView.Length() > 0)
            {
                _saveView.Enabled = true;
            }
            else
            {
                _saveView.Enabled = false;
            }
        }

        /// <summary>
        /// Clickable text span that starts a call to its number with the CALL action and draws in
        /// the selected_red color without underline.
        /// </summary>
        private class PhoneSpan : ClickableSpan
        {
            FeedbackActivity _activity;
            string _tel;

            public PhoneSpan(FeedbackActivity activity, string tel)
            {
                _activity = activity;
                _tel = tel;
            }

            public override void OnClick(View widget)
            {
                Intent intent = new Intent();
                intent.SetAction("android.intent.action.CALL");
                intent.SetData(Android.Net.Uri.Parse("tel:" + _tel));
                _activity.StartActivity(intent);
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                base.UpdateDrawState(ds);
                // Runs after the base styling so these color and underline settings override the
                // default link look.
                ds.Color = _activity.Resources.GetColor(Resource.Color.selected_red);
                ds.UnderlineText = false;
            }
        }
    }

}
