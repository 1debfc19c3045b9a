/*
 * Shows a text string passed in the extras inside a single TintTextView.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.SweetDetails
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class TextActivity : Activity
	{
		#region Properties

		string Text { get; set; }

		TintTextView _textView;

		#endregion

		#region Creation

		public static Intent CreateIntent(Context context, string text)
		{
			var intent = new Intent(context, typeof(TextActivity));
			intent.PutExtra(Constants.TextExtraText, text);
			return intent;
		}

		#endregion

		#region Life cycle

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var extras = Intent.Extras;
			if (extras != null)
			{
				// Null when there are no extras or the key is missing, in which case the view
				// shows nothing.
				Text = extras.GetString(Constants.TextExtraText);
			}

			SetContentView(Resource.Layout.text_detail);

			_textView = FindViewById<TintTextView>(Resource.Id.TextView_Content);
			_textView.Text = Text;
		}

		#endregion
	}
}
