/*
 * Extension helpers that connect a TimelineAdapter's item events to navigation and moderation,
 * whether the adapter lives in an Activity or in a Fragment. Each public overload passes one
 * sender and null for the other. The private versions send intents through StartActivity or
 * StartActivityForResult, which use the fragment when there is one. Click handlers record
 * CurrentSelectedIndex before launching, and OnActivityResult later reads it to choose which row
 * to reload and then resets it to -1. A long press stores the completion and item on an
 * ILongPressContainer, offers report/block or delete, and the web-service outcome is reported back
 * through that completion.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using SweetApp.Api;
using SweetApp.Droid.Components;
using SweetApp.Droid.Eval;
using SweetApp.Droid.NewSweet;
using SweetApp.Droid.SweetDetails;
using SweetApp.Model.Contents;
using SweetApp.Model.Users;
using SweetApp.UI;
using SweetApp.UI.Timeline;

namespace SweetApp.Droid.Timeline
{
	public static class TimelineAdapterHelper
	{
		public static void SetCommonBehavior(this TimelineAdapter adapter, Context context, Fragment fragmentSender, TimelineAdapter.LongPressCompletion completion)
		{
			SetCommonBehavior(adapter, context, null, fragmentSender, completion);
		}

		public static void SetCommonBehavior(this TimelineAdapter adapter, Context context, Activity activitySender, TimelineAdapter.LongPressCompletion completion)
		{
			SetCommonBehavior(adapter, context, activitySender, null, completion);
		}

		static void SetCommonBehavior(this TimelineAdapter adapter, Context context
		                              , Activity activitySender, Fragment fragmentSender, TimelineAdapter.LongPressCompletion completion)
		{
			// Only SweetParent items react. CanEvaluate decides between opening EvalActivity and
			// showing a toast, and a missing MyMark is passed as its type's default value.
			adapter.NotationClick += (object sender, AdapterItemClickEventArgs<ITimelineItem> e) => {
				if (e.Item is Model.Sweets.SweetParent parent)
				{
					if (parent.CanEvaluate)
					{
						adapter.CurrentSelectedIndex = e.Position;
						var intent = EvalActivity.CreateIntent(context, parent.ID, parent.MyMark.GetValueOrDefault());
						StartActivityForResult(intent, Constants.EvalRequestCode, activitySender, fragmentSender);
					}
					else
					{
						var toast = Toast.MakeText(context, Resource.String.must_participate_to_mark, ToastLength.Short);
						toast.Show();
					}
				}
			};
			adapter.AnswersClick += (object sender, AdapterItemClickEventArgs<ITimelineItem> e) => {
				if (e.Item is Model.Sweets.SweetParent parent)
				{
					adapter.CurrentSelectedIndex = e.Position;
					// With no messages yet, the user goes straight to writing the first answer to
					// this parent. Otherwise the user opens the thread details. Both paths keep
					// the row index so the matching result can reload that row.
					if (parent.MessagesNumber == 0)
					{
						var intent = NewSweetActivity.CreateIntent(context, parent.ID, null, Model.Sweets.SweetType.Text);
						StartActivityForResult(intent, Constants.NewSweetRequestCode, activitySender, fragmentSender);
					}
					else
					{
						//Message details
						var intent = SweetDetailsActivity.CreateIntent(context, parent.ID);
						StartActivityForResult(intent, Constants.SweetDetailsRequestCode, activitySender, fragmentSender);
					}
				}
			};
			adapter.DetailsClick += (object sender, AdapterItemClickEventArgs<ITimelineItem> e) => {
				HandleDetailsClick(e.Item, context, activitySender, fragmentSender);
			};
			adapter.BoostClick += (object sender, AdapterItemClickEventArgs<ITimelineItem> e) => {
				if (e.Item is UserProfilePublic otherProfile)
				{
					adapter.CurrentSelectedIndex = e.Position;
					// A boost is a new sweet with sweet ID 0, aimed at the tapped public profile.
					// Only UserProfilePublic items react.
					var intent = NewSweetActivity.CreateIntent(context, 0, otherProfile, Model.Sweets.SweetType.Text);
					StartActivityForResult(intent, Constants.NewSweetRequestCode, activitySender, fragmentSender);
				}
			};
			adapter.LongPress += (object sender, AdapterItemClickEventArgs<ITimelineItem> e) => {
				// The index is recorded for every long press, even when HandleLongPress shows no
				// dialog for the item.
				adapter.CurrentSelectedIndex = e.Position;
				HandleLongPress(e.Item, context, activitySender, fragmentSender, adapter, completion);
			};
		}

		/// <summary>
		/// A null intent is ignored. The fragment is used when present so the launch goes through
		/// it, otherwise the activity is used. One of the two senders must be non-null.
		/// </summary>
		static void StartActivity(Intent intent, Activity activitySender, Fragment fragmentSender)
		{
			if (intent != null)
			{
				if (fragmentSender != null)
				{
					fragmentSender.StartActivity(intent);
				}
				else
				{
					activitySender.StartActivity(intent);
				}
			}
		}

		/// <summary>
		/// Launching through the fragment makes the result arrive in the fragment's
		/// OnActivityResult rather than only the activity's.
		/// </summary>
		static void StartActivityForResult(Intent intent, int requestCode, Activity activitySender, Fragment fragmentSender)
		{
			if (intent != null)
			{
				if (fragmentSender != null)
				{
					fragmentSender.StartActivityForResult(intent, requestCode);
				}
				else
				{
					activitySender.StartActivityForResult(intent, requestCode);
				}
			}
		}

		/// <summary>
		/// Example: with an Eval result of Ok, sweet ID 7 and row 3 holding a SweetParent, the
		/// result is 3. With sweet ID 0 it is -1. An unknown request code or a non-Ok result
		/// returns -2 and leaves CurrentSelectedIndex as it was.
		/// </summary>
		public static int OnActivityResult(this TimelineAdapter adapter, Activity activity, int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			//-2 = not available
			//-1 = failed/reset
			//Else = request to reload
			var reloadResult = -2;
			if (requestCode == Constants.EvalRequestCode)
			{
				//Respond to EvalActivity
				if (resultCode == Result.Ok)
				{
					reloadResult = -1;
					//Reload test item
					if (data.Extras.GetInt(Constants.EvalExtraSweetId) != 0)
					{
						// This indexes Items with CurrentSelectedIndex, so the index that
						// NotationClick stored must still point into the list.
						if (adapter.Items[adapter.CurrentSelectedIndex] is Model.Sweets.SweetParent parent)
						{
							reloadResult = adapter.CurrentSelectedIndex;
						}
					}
					adapter.CurrentSelectedIndex = -1;
				}
			}
			else if (requestCode == Constants.NewSweetRequestCode)
			{
				//Respond to NewSweetActivity
				if (resultCode == Result.Ok)
				{
					var hasNewSweet = data.Extras.GetBoolean(Constants.NewSweetExtraHasNewSweet);
					// A negative index means the sweet was not started from a row, so a success
					// view is shown and -1 asks for a full reload. Otherwise the selected row
					// index is returned. If nothing was created and the index is already -1, the
					// result is still -1.
					if (hasNewSweet && adapter.CurrentSelectedIndex < 0)
					{
						// New sweet.
						SuccessViewManager.ShowRandomView(activity);
						reloadResult = -1;
					}
					else
					{
						//New Answer or Boost
						reloadResult = adapter.CurrentSelectedIndex;
					}
					adapter.CurrentSelectedIndex = -1;
				}
			}
			else if (requestCode == Constants.SweetDetailsRequestCode)
			{
				//Respond to SweetDetailsActivity
				if (resultCode == Result.Ok)
				{
					//Always reload (so that the latest answers will display on the card view).
					reloadResult = -1;
					// -1 is the fallback, and it is narrowed to the row index only when a sweet ID
					// comes back and the row still holds a SweetParent.
					if (data.Extras.GetInt(Constants.SweetDetailsExtraSweetId) != 0)
					{
						if (adapter.Items[adapter.CurrentSelectedIndex] is Model.Sweets.SweetParent parent)
						{
							reloadResult = adapter.CurrentSelectedIndex;
						}
					}
					adapter.CurrentSelectedIndex = -1;
				}
			}
			return reloadResult;
		}

		public static void HandleDetailsClick(ITimelineItem item, Context context, Fragment fragmentSender)
		{
			HandleDetailsClick(item, context, null, fragmentSender);
		}

		public static void HandleDetailsClick(ITimelineItem item, Context context, Activity activitySender)
		{
			HandleDetailsClick(item, context, activitySender, null);
		}

		static void HandleDetailsClick(ITimelineItem item, Context context
			, Activity activitySender, Fragment fragmentSender)
		{
			Intent intent = null;
			// Link content opens its content string as a URI in an ACTION_VIEW intent. Other types
			// open a dedicated viewer. A type whose content does not match its class, or any
			// unlisted type, leaves the intent null, so nothing starts.
			switch (item.TimelineType)
			{
				case TimelineItemType.Link:
					intent = new Intent(Intent.ActionView);
					intent.SetData(Android.Net.Uri.Parse(item.Content.GetContent()));
					break;
				case TimelineItemType.Photo:
					if (item.Content is ContentPhoto photo)
					{
						intent = ImageActivity.CreateIntent(context, photo.ImageURL);
					}
					break;
				case TimelineItemType.Gif:
					if (item.Content is ContentGif gif)
					{
						intent = GifActivity.CreateIntent(context, gif.Id);
					}
					break;
				case TimelineItemType.Text:
					if (item.Content is ContentText text)
					{
						intent = TextActivity.CreateIntent(context, text.Text);
					}
					break;
			}
			StartActivity(intent, activitySender, fragmentSender);
		}

		public static void HandleLongPress(ITimelineItem item, Context context, Fragment fragmentSender, ILongPressContainer container, TimelineAdapter.LongPressCompletion completion)
		{
			HandleLongPress(item, context, null, fragmentSender, container, completion);
		}

		public static void HandleLongPress(ITimelineItem item, Context context, Activity activitySender, ILongPressContainer container, TimelineAdapter.LongPressCompletion completion)
		{
			HandleLongPress(item, context, activitySender, null, container, completion);
		}

		static void HandleLongPress(ITimelineItem item, Context context
									, Activity activitySender, Fragment fragmentSender, ILongPressContainer container, TimelineAdapter.LongPressCompletion completion)
		{
			// Web-service calls need an Activity to show their progress HUD, so a fragment caller
			// lends its host activity.
			if (activitySender == null)
			{
				activitySender = fragmentSender.Activity;
			}
			// Reportable items offer report or block. Otherwise only the current user's own items
			// offer delete. Any other item gets no dialog, and its completion is never called.
			if (item.CanBeReported)
			{
				// The completion and item are stored on the container because the dialog buttons
				// run later and read them back from there.
				container.CurrentLongPressCompletion = completion;
				container.CurrentItem = item;

				var builder = new AlertDialog.Builder(new ContextThemeWrapper(context, Resource.Style.MyDialogTheme));
				builder.SetMessage(Resource.String.test_content_by_timeline_item_notion);
				builder.SetNeutralButton(Resource.String.cancel, (negSender, negE) => {
					CancelLongPress(container);
				});
				builder.SetPositiveButton(Resource.String.report, (posSender, posE) => {
					Report(activitySender, container).Forget();
				});
				builder.SetNegativeButton(Resource.String.block, (negSender, negE) => {
					Block(activitySender, container).Forget();
				});
				builder.Show();
			}
			else if (item.Applicant.Equals(CurrentUserManager.Instance.CurrentUser))
			{
				container.CurrentLongPressCompletion = completion;
				container.CurrentItem = item;

				var builder = new AlertDialog.Builder(new ContextThemeWrapper(context, Resource.Style.MyDialogTheme));
				builder.SetMessage(Resource.String.test_content_by_timeline_item_notion);
				builder.SetNeutralButton(Resource.String.cancel, (negSender, negE) => {
					CancelLongPress(container);
				});
				builder.SetPositiveButton(Resource.String.delete, (posSender, posE) => {
					DeleteSweet(activitySender, container).Forget();
				});
				builder.Show();
			}
		}

		/// <summary>
		/// Cancelling reports false through the stored completion, if there is one.
		/// </summary>
		static void CancelLongPress(ILongPressContainer container)
		{
			if (container.CurrentLongPressCompletion != null)
			{
				container.CurrentLongPressCompletion(false);
			}
		}

		/// <summary>
		/// Runs the action under a forced-loading HUD that shows errors and dismisses itself. On
		/// success the completion gets true after the action finishes, and on failure it gets
		/// false.
		/// </summary>
		static async System.Threading.Tasks.Task ProcessWSCall(Activity activity, ILongPressContainer container
		                                                       , ApiHelper.WSCallAction action)
		{
			var success = await ApiHelper.ProcessWSCall(activity, ApiHelper.HudShowOption.Show 
			                                            | ApiHelper.HudShowOption.ForceLoading
			                                            | ApiHelper.HudShowOption.ShowError | ApiHelper.HudShowOption.Dismiss, "", async (client) => {
				                                            await action(client);
				                                            if (container.CurrentLongPressCompletion != null)
				                                            {
					                                            container.CurrentLongPressCompletion(true);
				                                            }
			                                            }, async (ex, message) => {
				                                            if (container.CurrentLongPressCompletion != null)
				                                            {
					                                            container.CurrentLongPressCompletion(false);
				                                            }
				                                            await System.Threading.Tasks.TasksHelper.SuccessTask;
			                                            });

		}

		static async System.Threading.Tasks.Task Block(Activity activity, ILongPressContainer container)
		{
			await ProcessWSCall(activity, container, async (client) => {
				// The block is posted for the item's author, then connections, friends, the
				// timeline (reset) and the user's own sweets are refreshed one after another, so
				// every list drops the blocked user's content.
				await client.PostBlockAsync(container.CurrentItem.Applicant.User.ID);
				await CurrentUserManager.Instance.UpdateConnectionsAsync();
				await CurrentUserManager.Instance.UpdateFriendsAsync();
				await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);
				await CurrentUserManager.Instance.UpdateMySweetsAsync();
			});
		}

		static async System.Threading.Tasks.Task Report(Activity activity, ILongPressContainer container)
		{
			await ProcessWSCall(activity, container, async (client) => {
				// Only Sweet items are reported. For any other item the action does nothing, yet
				// the completion still receives true.
				if (container.CurrentItem is Model.Sweets.Sweet sweet)
				{
					await client.PostReportAsync(sweet.ID);
					await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);
					await CurrentUserManager.Instance.UpdateMySweetsAsync();
				}
			});
		}

		static async System.Threading.Tasks.Task DeleteSweet(Activity activity, ILongPressContainer container)
		{
			await ProcessWSCall(activity, container, async (client) => {
				// As in Report, an item that is not a Sweet is skipped but still counts as a
				// success for the completion.
				if (container.CurrentItem is Model.Sweets.Sweet sweet)
				{
					await client.PostDeleteSweetAsync(sweet.ID);
					await CurrentUserManager.Instance.UpdateBaseTimelineAsync(CurrentUserManager.UpdateTimelineMode.Reset);
					await CurrentUserManager.Instance.UpdateMySweetsAsync();
				}
			});
		}
	}
}
