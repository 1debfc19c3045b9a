using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Animation;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using Newtonsoft.Json;
using SweetApp.Api;
using SweetApp.Droid.Components;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	/// <summary>
	/// Regular timeline card. The constructor looks up every child view and wires clicks on the
	/// mark, answers and content areas to events. These events carry the row's current
	/// AdapterPosition and Item, read at click time so a recycled holder reports its present item.
	/// Refresh, working from the base class's Item and IsPair, fills the header, the optional
	/// buttons block and the marks. It then replaces the content area with a fresh content view
	/// from TimelineItemHelper and awaits its binding.
	/// </summary>
	public class TimelineViewHolder : TimelineBaseViewHolder
	{
		CardView _cardView;

		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> AnswersClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> NotationClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> DetailsClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> LongPress;

		ITimelineContentViewHolder _mainContentViewHolder;
		TintImageView _clipImageView;
		ViewGroup _mainContentView;
		TintCircleImageView _avatarImageView;
		TintTextView _nameTextView;
		TintTextView _dateTextView;
		TintCircleImageView _visibilityImageView;
		View _separator;
		View _buttonsView;

		ViewGroup _myMarkLayout;
		ViewGroup _answersLayout;

		NotationView _myMarkNotationView;
		TintTextView _myMarkTextView;

		ViewGroup _globalMarkLayout;
		NotationView _globalMarkNotationView;

		TintTextView _answersTextView;
		TintImageView _answersImageView;

		ProgressBar _progressBar;

		public TimelineViewHolder(Context context, View itemView) : base(context, itemView)
		{
			_cardView = itemView.FindViewById<CardView>(Resource.Id.cardView);

			_clipImageView = itemView.FindViewById<TintImageView>(Resource.Id.clipImageView);

			_avatarImageView = itemView.FindViewById<TintCircleImageView>(Resource.Id.recipientAvatarImageView);

			_nameTextView = itemView.FindViewById<TintTextView>(Resource.Id.nameTextView);
			_dateTextView = itemView.FindViewById<TintTextView>(Resource.Id.hourTextView);

			_visibilityImageView = itemView.FindViewById<TintCircleImageView>(Resource.Id.visibilityAvatarImageView);

			_mainContentView = itemView.FindViewById<ViewGroup>(Resource.Id.mainContentView);

			_separator = itemView.FindViewById<View>(Resource.Id.separator);

			_buttonsView = itemView.FindViewById<View>(Resource.Id.buttonsView);


			_myMarkLayout = itemView.FindViewById<ViewGroup>(Resource.Id.myMarkLayout);
			_myMarkNotationView = itemView.FindViewById<NotationView>(Resource.Id.myMarkNotationView);
			_myMarkTextView = itemView.FindViewById<TintTextView>(Resource.Id.myMarkTextView);

			_globalMarkLayout = itemView.FindViewById<ViewGroup>(Resource.Id.globalMarkLayout);
			_globalMarkNotationView = itemView.FindViewById<NotationView>(Resource.Id.globalMarkNotationView);

			_answersLayout = itemView.FindViewById<ViewGroup>(Resource.Id.answersLayout);
			_answersTextView = itemView.FindViewById<TintTextView>(Resource.Id.answersTextView);
			_answersImageView = itemView.FindViewById<TintImageView>(Resource.Id.answersImageView);

			_progressBar = itemView.FindViewById<ProgressBar>(Resource.Id.progressBar);

			_globalMarkNotationView.Click += (sender, e) =>
			{
			};

			_myMarkLayout.Click += (sender, e) => NotationClick?.Invoke(sender, new AdapterItemClickEventArgs<ITimelineItem>(AdapterPosition, Item));

			_answersLayout.Click += (sender, e) => AnswersClick?.Invoke(sender, new AdapterItemClickEventArgs<ITimelineItem>(AdapterPosition, Item));

			_mainContentView.Click += (sender, e) => DetailsClick?.Invoke(sender, new AdapterItemClickEventArgs<ITimelineItem>(AdapterPosition, Item));

			// A long click on the content raises LongPress, which the adapter relays to its owner.
			_mainContentView.LongClick += (sender, e) => LongPress?.Invoke(sender, new AdapterItemClickEventArgs<ITimelineItem>(AdapterPosition, Item));
		}


		/// <summary>
		/// The progress bar stays visible until all steps, including the awaited content binding,
		/// are done; the finally block hides it even after an exception, which is only logged.
		/// </summary>
		public async override Task Refresh()
		{
			_progressBar.Visibility = ViewStates.Visible;

			try
			{

				_nameTextView.Text = Item.Applicant.FullName;
				// The avatar load is not awaited, so the text fields fill in without waiting for
				// the image.
				BitmapHelper.SetImageUrlAsync(_avatarImageView, Context, Resource.Drawable.user_square, Resource.Color.colorGrey, Item.Applicant.AvatarUrl).Forget();

				// Short time format; for an item from another day a second line adds day,
				// abbreviated month and year.
				_dateTextView.Text = Item.DateOffset.LocalDateTime.ToString("t");
				if (!DateTime.Now.Date.Equals(Item.DateOffset.LocalDateTime.Date))
					_dateTextView.Text += "\n" + Item.DateOffset.LocalDateTime.ToString("dd MMM yyyy");

				// The recipient avatar appears only when the item asks for it and has a recipient;
				// otherwise it is Gone and takes no space.
				if (Item.ShowVisibility && Item.TimelineRecipient != null)
				{
					_visibilityImageView.Visibility = ViewStates.Visible;
					IRecipientItemExtensions.SetRecipientImageUrlAsync(_visibilityImageView, Context, Resource.Drawable.user_square, Resource.Color.colorGrey, Item.TimelineRecipient).Forget();
				}
				else
				{
					_visibilityImageView.Visibility = ViewStates.Gone;
				}

				// The adapter passes true for even positions, so the clip image is mirrored
				// horizontally on odd rows, e.g. row 3 gets ScaleX -1.
				_clipImageView.ScaleX = IsPair ? 1 : -1;

				// Without buttons the separator, buttons row and global mark are all hidden, and
				// the marks and answer count are not updated.
				if (Item.ShowButtons)
				{
					_separator.Visibility = ViewStates.Visible;
					_buttonsView.Visibility = ViewStates.Visible;
					_globalMarkLayout.Visibility = ViewStates.Visible;

					_myMarkNotationView.UpdateWithProgress(Item.MyMark, _myMarkTextView);
					_globalMarkNotationView.UpdateWithProgress(Item.GlobalMark, null, true);


					_answersTextView.Text = Item.GetMessagesNumber().ToString();

					// Zero answers shows a grey count with the answers icon unselected; any answer
					// turns the count violet and selects the icon.
					if (Item.GetMessagesNumber() == 0)
					{
						_answersTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorGrey, Context.Theme));
						_answersImageView.Selected = false;
					}
					else
					{
						_answersTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorViolet, Context.Theme));
						_answersImageView.Selected = true;
					}

					//#### STATUT ENABLED
					if (Item.CanAnswer)
					{
						_answersLayout.Enabled = true;
						_answersLayout.Alpha = 1;

						_nameTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorGrey, Context.Theme));
						_dateTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorGrey, Context.Theme));
					}
					else
					{
						_answersLayout.Enabled = false;
						_answersLayout.Alpha = 0.5F;

						_nameTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorViolet, Context.Theme));
						_dateTextView.SetTextColor(Context.Resources.GetColorStateListCompat(Resource.Color.colorViolet, Context.Theme));
					}

					//#### SCORE ENABLED

					_myMarkLayout.Enabled = Item.CanEvaluate;
					_myMarkLayout.Alpha = Item.CanEvaluate ? 1 : 0.5F;

				}
				else
				{
					_separator.Visibility = ViewStates.Gone;
					_buttonsView.Visibility = ViewStates.Gone;
					_globalMarkLayout.Visibility = ViewStates.Gone;
				}


				//#### CONTENT 
				if (_mainContentViewHolder != null)
				{
					_mainContentViewHolder.View.RemoveFromParent();
				}


				// Null for item types with no content view; the content area then stays empty.
				_mainContentViewHolder = Item.GetTimelineContentView(Context);
				if (_mainContentViewHolder != null)
				{
					var px = Context.Resources.GetDimension(Resource.Dimension.margin);

					if (Item.ShowButtons)
					{
						_separator.Visibility = ViewStates.Visible;
						_buttonsView.Visibility = ViewStates.Visible;
						_globalMarkLayout.Visibility = ViewStates.Visible;
					}
					else
					{
						_separator.Visibility = ViewStates.Gone;
						_buttonsView.Visibility = ViewStates.Gone;
						_globalMarkLayout.Visibility = ViewStates.Gone;
					}

					_mainContentView.AddView(_mainContentViewHolder.View);

					// The cast assumes the content area sits in a RelativeLayout; its height is
					// set to wrap the newly added content.
					var layoutParams = _mainContentView.LayoutParameters as RelativeLayout.LayoutParams;

					layoutParams.Height = LinearLayout.LayoutParams.WrapContent;



					// Awaited so the progress bar covers content loading, such as the emoji image
					// download.
					await _mainContentViewHolder.BindAsync(Item, Item.ShowAdditionalAction);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
			}
			finally
			{
				_progressBar.Visibility = ViewStates.Gone;
			}



		}
	}
}
