/*
 * Bridges the notification flags of a UserProfilePrivate and the toggle rows of the notification
 * settings screen. GetNotificationItems copies each flag into a NotificationSettingsItem, and
 * Update writes one item's IsActive back to the matching flag, so edits to the items reach the
 * profile only after Update is called for each changed item.
 */
using System;

using SweetApp.Model.Notifications;
using SweetApp.Model.Users;

using TordaRix;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SweetApp.UI.Settings 
{
	public class NotificationSettingsItem
	{		
		public NotificationType Type 
		{
			get;
			private set;
		}

		public string NameKey 
		{
			get;
			private set;
		}

		/// <summary>
		/// Only a copy of the profile flag; setting it changes nothing on the user until Update
		/// runs.
		/// </summary>
		public bool IsActive {
			get;
			set;
		}

		public NotificationSettingsItem (NotificationType type, string nameKey)
		{
			this.Type = type;
			this.NameKey = nameKey;
		}

		public string Name 
		{
			get 
			{
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(this.NameKey);
			}
		}
	}

	public static class UserProfilePrivateNotificationsExtensions
	{
		/// <summary>
		/// Builds eight items in a fixed order, one per NotificationType handled here; user must
		/// not be null. For example, with NotificationAnswered true the second item, Answer, starts
		/// active.
		/// </summary>
		public static IList<NotificationSettingsItem> GetNotificationItems (this UserProfilePrivate user)
		{
			var notifications = new List<NotificationSettingsItem>();

			notifications.Add (new NotificationSettingsItem (NotificationType.SweetReceived, "sweet_received_notif") {
				IsActive = user.NotificationReceived
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.Answer, "sweet_answered_notif") {
				IsActive = user.NotificationAnswered
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.FollowAnswer, "sweet_followed_answer_notif") {
				IsActive = user.NotificationFollowedAnswer
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.Evaluation, "sweet_evaluated_notif") {
				IsActive = user.NotificationEvaluated
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.FollowEval, "sweet_followed_evaluated_notif") {
				IsActive = user.NotificationFollowedEvaluated
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.ConnectionRequest, "sweet_connection_asked_notif") {
				IsActive = user.NotificationConnectionAsked
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.Lili, "sweet_lili_enabled_notif") {
				IsActive = user.NotificationLiliEnabled
			});

			notifications.Add (new NotificationSettingsItem (NotificationType.NASChanged, "nas_changed_notif") {
				IsActive = user.NotificationNASChanged
			});

			return notifications;
		}

		/// <summary>
		/// Matches on item.Type; a type with no case below is ignored, so a new notification type
		/// needs a case here and an entry in GetNotificationItems. Turning the Answer item off and
		/// passing it here sets NotificationAnswered to false.
		/// </summary>
		public static void Update (this UserProfilePrivate user, NotificationSettingsItem item)
		{
			switch (item.Type) {
			case NotificationType.SweetReceived:
				user.NotificationReceived = item.IsActive;
				break;
			
			case NotificationType.Answer:
				user.NotificationAnswered = item.IsActive;
				break;
			
			case NotificationType.FollowAnswer:
				user.NotificationFollowedAnswer = item.IsActive;
				break;
			
			case NotificationType.Evaluation:
				user.NotificationEvaluated = item.IsActive;
				break;
			
			case NotificationType.FollowEval:
				user.NotificationFollowedEvaluated = item.IsActive;
				break;
			
			case NotificationType.ConnectionRequest:
				user.NotificationConnectionAsked = item.IsActive;
				break;
			
			case NotificationType.Lili:
				user.NotificationLiliEnabled = item.IsActive;
				break;
			
			case NotificationType.NASChanged:
				user.NotificationNASChanged = item.IsActive;
				break;
			}
		}
	}
}
