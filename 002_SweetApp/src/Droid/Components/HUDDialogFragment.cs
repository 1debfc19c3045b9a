/*
 * Dialog fragment that shows a spinner, a message, or both. Message and Loading can be changed at
 * any time and take effect through Refresh. Until OnCreateView has inflated the layout, changes
 * are only stored and Refresh returns early; OnCreateView then applies them. Show adds the
 * fragment under a fixed tag.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace SweetApp.Droid.Components
{
    /// <summary>
    /// Head-up display: a spinner with a message while a call runs, or an error message that the user
    /// can close once Cancelable is set.
    /// </summary>
    public class HUDDialogFragment : DialogFragment
    {
        /// <summary>
        /// The tag under which Show adds the fragment to the manager.
        /// </summary>
        private static readonly string TAG = "X:" + typeof(HUDDialogFragment).Name;

        private ProgressBar _progressBar;
        private TextView _textView;

        private string _message;
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                Refresh();
            }
        }

        private bool _loading;
        public bool Loading
        {
            get
            {
                return _loading;
            }
            set
            {
                _loading = value;
                Refresh();
            }
        }

        /// <summary>
        /// Android re-creates fragments through the parameterless constructor, which gives a
        /// spinner with no text.
        /// </summary>
        public HUDDialogFragment() : this(null, true)
        {
        }

        public HUDDialogFragment(string message, bool loading = true)
        {
            _message = message;
            _loading = loading;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.hud_fragment, container, false);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.hud_progressbar);
            _textView = view.FindViewById<TextView>(Resource.Id.hud_textview);
            Refresh();
            return view;
        }

        public void Show(FragmentManager manager)
        {
            Show(manager, TAG);
        }

        private void Refresh()
        {
            // _textView is null until OnCreateView runs, so this also guards the use of
            // _progressBar below.
            if (_textView == null)
            {
                return;
            }

            _progressBar.Visibility = Loading ? ViewStates.Visible : ViewStates.Gone;
            _textView.Text = Message;
            // Example: Loading false with Message "Error" hides the spinner and shows only the
            // text, while a null or empty Message hides the text.
            _textView.Visibility = string.IsNullOrEmpty(Message) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
