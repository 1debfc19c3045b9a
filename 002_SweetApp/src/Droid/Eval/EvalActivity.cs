/*
 * Lets the user choose a mark for one sweet on a NotationView and sends it to the server.
 * CreateIntent puts the sweet ID and a starting progress into the intent extras, and OnCreate
 * reads them back. OnCreate then wires the view so that each progress change rewrites the
 * percentage and state labels. The OK button sends the view's current progress through PostNote,
 * which posts the mark, fetches the sweet again, stores it in CurrentUserManager and returns its
 * ID as the activity result. Cancel goes back without setting a result here.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using TordaRix.Droid.UI;
using System.Threading.Tasks;
using TordaRix.Django;
using SweetApp.Api;
using SweetApp.Model.Sweets;
using SweetApp.Droid.Components;
using TordaRix.Droid;

namespace SweetApp.Droid.Eval
{
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class EvalActivity : Activity
	{
		#region Properties

		/// <summary>
		/// Becomes -1 when the extras lack the ID, and stays 0 when there are no extras at all.
		/// </summary>
		int SweetID { get; set; }

		TintTextView _stateTextView;

		NotationView _notationView;
		TintTextView _progressTextView;
		TintButton _cancelButton;
		TintButton _okButton;

		#endregion

		#region Creation

		public static Intent CreateIntent(Context context, int sweetId, int progress)
        {
			var intent = new Intent(context, typeof(EvalActivity));
			intent.PutExtra(Constants.EvalExtraProgress, progress);
			intent.PutExtra(Constants.EvalExtraSweetId, sweetId);
			return intent;
		}

        #endregion

		#region Life cycle

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

            // Defaults to 0 when no extras exist, so the view starts empty and the label shows the
            // lowest band.
            int progress = 0;
            var extras = Intent.Extras;
            if (extras != null)
            {
                progress = extras.GetInt(Constants.EvalExtraProgress, 0);
                SweetID = extras.GetInt(Constants.EvalExtraSweetId, -1);
            }

			SetContentView(Resource.Layout.eval);

			_stateTextView = FindViewById<TintTextView>(Resource.Id.Text_State);
			_stateTextView.Typeface = Fonts.BelloPro;

			_notationView = FindViewById<NotationView>(Resource.Id.View_NotationView);
			_notationView.Enabled = true;
			// Keeps both labels in step with every progress change the view reports.
			_notationView.ProgressDidChanged += (sender, e) => UpdatePercentLabel(e.NewProgress);

			_progressTextView = FindViewById<TintTextView>(Resource.Id.text_Progress);

			_cancelButton = FindViewById<TintButton>(Resource.Id.Button_Cancel);
			_cancelButton.Click += (sender, e) => OnBackPressed();

			_okButton = FindViewById<TintButton>(Resource.Id.Button_Ok);
			// The mark sent is whatever the view holds at click time, and the returned task is not
			// awaited.
			_okButton.Click += (sender, e) => PostNote(_notationView.Progress).Forget();

            _notationView.Progress = progress;

			// The label is refreshed explicitly so the first text matches the starting progress.
			UpdatePercentLabel(_notationView.Progress);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Picks a state string by band: under 15, under 40, up to 60, up to 85, up to 100. For
		/// example, 40 gets eval_60, 15 gets eval_40 and 85 gets eval_85.
		/// </summary>
		void UpdatePercentLabel(int note)
		{
            int textId = 0;
			if (note < 15)
				textId = Resource.String.eval_15;
			else if(note < 40)
				textId = Resource.String.eval_40;
			else if (note <= 60)
				textId = Resource.String.eval_60;
			else if(note <= 85)
				textId = Resource.String.eval_85;
			else if(note <= 100)
				textId = Resource.String.eval_100;
			
			RunOnUiThread(() =>
			{
				// Formats the note as a plain integer, so 72 becomes "72" inside the text_percent
				// format.
				_progressTextView.Text = _.sf(Resource.String.text_percent, note.ToString("D"));
				_stateTextView.Text = _.s(textId);
			});
        }

        /// <summary>
        /// Both requests run inside one ProcessWSCall, and newSweet is read only when that call
        /// reports success.
        /// </summary>
        async Task PostNote(int note)
        {
			SweetParent newSweet = null;
			var result = await ApiHelper.ProcessWSCall(this, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
			{
				await client.PostNoteAsync(SweetID, note);
				newSweet = await client.GetSweetParent(SweetID);
			});
            // On failure the activity stays open, so the user can try again.
            if(result)
            {
				CurrentUserManager.Instance.UpdateSweet(newSweet);

				var intent = new Intent();
                // The caller gets the sweet's ID under the same extra key that was used to launch
                // this screen.
                intent.PutExtra(Constants.EvalExtraSweetId, newSweet.ID);
                SetResult(Result.Ok, intent);
                Finish();
            }
        }

		#endregion
	}
}
