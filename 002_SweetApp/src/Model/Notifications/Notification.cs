/*
 * Models a server notification read from JSON (id, type, dates, sender, optional sweet and extra
 * info) and turns it into a localized text line. Dates arrive as offsets and are exposed again as
 * local times. Identity rests on ID alone. The extension class turns one notification or a
 * sequence back into JSON through Json.NET.
 */
using Newtonsoft.Json;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using System;
using System.Runtime.Serialization;
using TordaRix;
using Xamarin.Forms;

namespace SweetApp.Model.Notifications
{
	[DataContract]
	public class Notification : IEquatable<Notification>, ICloneable
	{
		#region DataMembers

		internal const string IdDataMemberName = "id";
		internal const string TypeDataMemberName = "type";
		internal const string CreatedDateDataMemberName = "create_date";
		internal const string AckDateDataMemberName = "ack_date";
		internal const string UserProfileSenderDataMemberName = "user_profile_sender";
		internal const string SweetDataMemberName = "sweet";
		internal const string AdditionalInfoDataMemberName = "additional_info";       

		#endregion

		#region Fields
		[JsonProperty(IdDataMemberName)]
		public int ID { get; set; }

		[JsonProperty(TypeDataMemberName)]
		public NotificationType Type { get; set; }

		[JsonProperty(CreatedDateDataMemberName)]
		public DateTimeOffset CreatedDateOffset { get; set; }

		/// <summary>
		/// JsonIgnore keeps this derived local time out of serialized output, so only the offset is
		/// written.
		/// </summary>
		[JsonIgnore]
		public DateTime CreatedLocalDate
		{
			get
			{
				return CreatedDateOffset.LocalDateTime;
			}
		}

		[JsonProperty(AckDateDataMemberName)]
		public DateTimeOffset? AckDateOffset { get; set; }

		[JsonIgnore]
		public DateTime? AckLocalDate
		{
			get
			{
				// Stays null while the notification has not been acknowledged.
				return AckDateOffset?.LocalDateTime;
			}
		}

		[JsonProperty(UserProfileSenderDataMemberName)]
		public UserProfilePublic Sender { get; set; }

		/// <summary>
		/// NullValueHandling.Ignore leaves this property out of written JSON when it is null, so a
		/// missing sweet never produces an explicit null field.
		/// </summary>
		[JsonProperty(SweetDataMemberName, NullValueHandling = NullValueHandling.Ignore)]
		public SweetParent Sweet { get; set; }

		[JsonProperty(AdditionalInfoDataMemberName, NullValueHandling = NullValueHandling.Ignore)]
		public string AdditionalInfo { get; set; }

		#endregion

		#region Constructors

		protected Notification() { }

		/// <summary>
		/// A shallow copy: Sender and Sweet are reference-typed, so the clone shares those objects
		/// with the original.
		/// </summary>
		protected Notification(Notification other)
		{
			ID = other.ID;
			Type = other.Type;
			CreatedDateOffset = other.CreatedDateOffset;
			AckDateOffset = other.AckDateOffset;
			Sender = other.Sender;
			Sweet = other.Sweet;
			AdditionalInfo = other.AdditionalInfo;
		}

		#endregion

		#region IEquality

		/// <summary>
		/// Only ID is compared. Two notifications with the same ID but different type or dates
		/// count as equal.
		/// </summary>
		public bool Equals(Notification other)
		{
			if (other != null)
				return ID.Equals(other.ID);

			return false;
		}

		#endregion

		#region ICloneable

		public virtual object Clone()
		{
			return new Notification(this);
		}
		#endregion
        
		#region description

		/// <summary>
		/// Looks up a format through the ILocalizableString service and fills in the sender's full
		/// name. Sender must be non-null for every case except Lili. Any type not listed here gives
		/// an empty string.
		/// </summary>
		public string Description
		{
			get
			{
				string description = string.Empty;
				switch (Type)
				{
					case NotificationType.Answer:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_answer_text_format", Sender.FullName);
						break;
					case NotificationType.Evaluation:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_eval_text_format", Sender.FullName);
						break;
					case NotificationType.FollowEval:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_follow_eval_text_format", Sender.FullName);
						break;
					case NotificationType.FollowAnswer:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_follow_answer_text_format", Sender.FullName);
						break;
					case NotificationType.SweetReceived:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_sweet_received_text_format", Sender.FullName);
						break;
					case NotificationType.Lili:
						description = DependencyService.Get<ILocalizableString>().LocalizedString(
						 "notification_lili_text");
						break;
					// AdditionalInfo decides on or off when bool.TryParse accepts it. For example,
					// "False" gives the nas_off text. When it is null or not a boolean, the
					// sender's current NAS flag is used instead.
					case NotificationType.NASChanged:
						bool isOn;
						if (!bool.TryParse(AdditionalInfo, out isOn))
							isOn = Sender.NAS;
						
						if (isOn)
							description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_nas_on", Sender.FullName);
						else
							description = DependencyService.Get<ILocalizableString>().LocalizedString(
						"notification_nas_off", Sender.FullName);
						
						break;
				}

				return description;
			}
		}
		#endregion
	}
    #region extensions

	public static class NotificationExtensions
	{
		public static string Serialize(this Notification notification)
		{
			return JsonConvert.SerializeObject(notification);
		}

		public static string Serialize(this System.Collections.Generic.IEnumerable<Notification> notifications)
		{
			return JsonConvert.SerializeObject(notifications);
		}
	}

	#endregion
}
