/*
 * Full-screen, untitled progress dialog with a title and a progress bar. Title and ProgressMax are
 * stored and applied at once if the views exist, otherwise in OnCreate. Progress writes straight
 * to the bar, so OnCreate must have run first. Back presses are ignored, so only the owner can
 * close the dialog, by dismissing it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    public class ResettingDialog : Dialog
    {
        #region Private members

        private TextView _titleView;
        private ProgressBar _progressBar;
        private string _title;
        private int _progressMax;
         
        #endregion

        #region Public members

        public ResettingDialog(Context context) : base(context)
        {

        }

        #endregion

        #region Properties

        public string Title
        {
            set
            {
                _title = value;
                if (_titleView != null)
                {
                    _titleView.Text = _title;
                }
            }
        }

        public int ProgressMax
        {
            set
            {
                _progressMax = value;
                if (_progressBar != null)
                {
                    _progressBar.Max = _progressMax;
                }
            }
        }

        public int Progress
        {
            set
            {
                _progressBar.Progress = value;
            }
        }

        #endregion

        #region Override methods
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The window feature is requested before SetContentView, which Android requires.
            RequestWindowFeature((int)WindowFeatures.NoTitle);

            Window.Attributes = new WindowManagerLayoutParams
            {
                Width = ViewGroup.LayoutParams.FillParent,
                Height = ViewGroup.LayoutParams.FillParent
            };
            Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            SetContentView(GlobalInformation.IS_TABLET ? Resource.Layout.resetting_dialog : Resource.Layout.resetting_dialog_phone);

            _titleView = FindViewById<TextView>(Resource.Id.dialog_title);
            _titleView.Typeface = GlobalInformation.REGULAR_FONT;
            // Applies a title set before the dialog was created, because the setter could not
            // reach the view then.
            _titleView.Text = _title;
            _progressBar = FindViewById<ProgressBar>(Resource.Id.progress_bar);
            // Applies a maximum set before the dialog was shown; ResetActionDialog sets it to 100.
            _progressBar.Max = _progressMax;
        }

        /// <summary>
        /// Not calling the base keeps the back key from cancelling the dialog while a reset runs.
        /// </summary>
        public override void OnBackPressed()
        {
            //do nothing
        }

        #endregion
    }
}
