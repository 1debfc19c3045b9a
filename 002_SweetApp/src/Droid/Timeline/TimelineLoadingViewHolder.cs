/*
 * Recycler view holder for the timeline's loading row. It keeps the Context it was given and looks
 * up the row's progress bar once, when it is constructed.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using Java.Lang;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using Newtonsoft.Json.Linq;
using SweetApp.Api;
using SweetApp.Model.Users;
using SweetApp.UI.Timeline;
using Exception = System.Exception;

namespace SweetApp.Droid.Timeline
{
	public class TimelineLoadingViewHolder : RecyclerView.ViewHolder
	{
		public TimelineLoadingViewHolder(Context context, View itemView) : base(itemView)
		{
			Context = context;
			_progressBar = itemView.FindViewById<ProgressBar>(Resource.Id.timeline_item_progressbar);
		}

		public Context Context { get; set; }

		ProgressBar _progressBar;
	}
}
