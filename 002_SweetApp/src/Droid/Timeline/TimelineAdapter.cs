/*
 * Feeds timeline items to a RecyclerView and relays the row view holders' click, mark, answers,
 * boost and long-press events to its own public handlers. With endless loading on, it attaches a
 * scroll listener to the list and forwards the listener's load-more request, with itself as
 * sender. When fewer items are held than the server's total, it adds one loading cell after the
 * last item. It also keeps the long-press selection (index, item and completion callback) for the
 * long-press flow.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	public class TimelineAdapter : RecyclerView.Adapter, ILongPressContainer
	{
		/// <summary>
		/// View type values: regular rows use 0, the loading cell uses -1, and NAS rows use their
		/// TimelineItemType value cast to int.
		/// </summary>
		const int SWEET_ITEM = 0;
		const int LOAD_ITEM = -1;

		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> AnswersClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> NotationClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> DetailsClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> BoostClick;
		public EventHandler<AdapterItemClickEventArgs<ITimelineItem>> LongPress;
		public EventHandler<EndlessRecyclerViewScrollListener.EndlessRecyclerViewEventArgs> NeedLoadMore;

		EndlessRecyclerViewScrollListener _scrollListener;
		bool _endlessScrolling;

		Context Context { get; set; }

		/// <summary>
		/// Never null after construction: the Items setter turns null into an empty array.
		/// </summary>
		ITimelineItem[] _items;
		public ITimelineItem[] Items
		{
			get => _items;
			set
			{
				if (value == null)
					_items = new ITimelineItem[] { };
				else
					_items = value;

				// Every assignment redraws the whole list, including the loading cell decision.
				NotifyDataSetChanged();
			}
		}

		public TimelineAdapter(Context context, RecyclerView recyclerView, bool endlessLoading, ITimelineItem[] items = null)
		{
			Context = context;
			Items = items;
			_endlessScrolling = endlessLoading;
			if (_endlessScrolling)
			{
				// The adapter constructor reads the layout manager, so the RecyclerView must
				// already have one set.
				_scrollListener = new EndlessRecyclerViewScrollListener(recyclerView.GetLayoutManager());
				_scrollListener.NeedLoadMore += (sender, e) => NeedLoadMore?.Invoke(this, e);

				recyclerView.AddOnScrollListener(_scrollListener);
			}
		}

		// The loading cell comes after the last item, while more items are on the server.
		bool _isLoadingPosition(int position) => _endlessScrolling && position == Items.Length && Items.Length < CurrentUserManager.Instance.GetTotalNumberOfTimelineItems();

		/// <summary>
		/// Only usable when endless loading was requested, since the scroll listener is created
		/// only then; it lets a reset timeline trigger load-more again from the top.
		/// </summary>
		public void ResetEndlessScrollingState()
		{
			_scrollListener.ResetState();
		}

		public override int GetItemViewType(int position)
		{
			// The loading check runs first because position Items.Length has no item to index.
			if (_isLoadingPosition(position))
				return LOAD_ITEM;

			var item = Items[position];

			switch (item.TimelineType)
			{
				case TimelineItemType.NAS:
					return (int)TimelineItemType.NAS;
				default:
					return SWEET_ITEM;

			}


		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// NAS rows relay only boost clicks; regular rows relay answers, notation, details and
			// long-press.
			if (viewType == (int)TimelineItemType.NAS)
			{
				var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_timeline_nas, parent, false);
				var holder = new TimelineNASViewHolder(Context, itemView);

				holder.BoostClick += (sender, e) => BoostClick?.Invoke(sender, e);

				return holder;
			}
			if (viewType == SWEET_ITEM)
			{
				var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_timeline, parent, false);
				var holder = new TimelineViewHolder(Context, itemView);

				holder.AnswersClick += (sender, e) => AnswersClick?.Invoke(sender, e);

				holder.NotationClick += (sender, e) => NotationClick?.Invoke(sender, e);

				holder.DetailsClick += (sender, e) => DetailsClick?.Invoke(sender, e);

				holder.LongPress += (sender, e) => LongPress?.Invoke(sender, e);

				return holder;
			}
			else
			{
				// Any other view type, which means -1, gets the spinner cell.
				var loadingView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_timeline_loading, parent, false);

				return new TimelineLoadingViewHolder(Context, loadingView);
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// The loading cell has no data to bind.
			if (!_isLoadingPosition(position))
			{
				var item = Items[position];


				// Both row holders must derive from TimelineBaseViewHolder; the even/odd flag lets
				// rows alternate their look, e.g. position 4 passes true, position 5 false.
				var viewHolder = holder as TimelineBaseViewHolder;



				viewHolder.Bind(item, position % 2 == 0);
			}
		}

		public override int ItemCount
		{
			get
			{
				if (Items == null)
					return 0;

				// With 10 items and a server total of 25, the count is 11; once all 25 are loaded
				// it is 25.
				return Items.Length + (_isLoadingPosition(Items.Length) ? 1 : 0);
			}
		}






		#region ILongPressContainer
		public LongPressCompletion CurrentLongPressCompletion { get; set; }

		// -1: no card selected (a new sweet), so a result reloads the list.
		public int CurrentSelectedIndex { get; set; } = -1;
		public ITimelineItem CurrentItem
		{
			// Requires a valid CurrentSelectedIndex; at -1 this indexing throws.
			get => Items[CurrentSelectedIndex];
			// Picks the first item equal to the value; if none matches, the index stays unchanged.
			set
			{
				for (int i = 0; i < Items.Length; i++)
				{
					if (Items[i].Equals(value))
					{
						CurrentSelectedIndex = i;
						return;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Called when a long-press action ends; true asks the owner to reload the timeline.
		/// </summary>
		public delegate void LongPressCompletion(bool needReload);

	}
}
