/*
 * Represents the signed-in user's own profile: the private user record plus per-event notification
 * switches and a first-run flag. It serves as the Django user, with both username and email taken
 * from the nested user's email. Cloning, comparing and diffing follow the same scheme as the
 * public profile. GetDifference gives the changes keyed by their JSON names.
 */
using TordaRix.Django;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SweetApp.Model.Users
{
	[DataContract]
    public class UserProfilePrivate : UserProfilePublic, IDjangoUser, IEquatable<UserProfilePrivate>
    {
		#region DataMembers

		internal const string NotificationReceivedDataMemberName = "notification_sweet_received";
		internal const string NotificationAnsweredDataMemberName = "notification_answered";
		internal const string NotificationEvaluatedDataMemberName = "notification_evaled";
		internal const string NotificationFollowedAnswerDataMemberName = "notification_follow_answered";
		internal const string NotificationFollowedEvaluatedDataMemberName = "notification_follow_evaled";
		internal const string NotificationConnectionAskedDataMemberName = "notification_connection_asked";
		internal const string NotificationLiliEnabledDataMemberName = "notification_lili_enabled";
		internal const string NotificationNASChangedDataMemberName = "notification_nas_changed";
		internal const string FirstLoopValidatedDataMemberName = "first_loop_validated";

		#endregion

		#region DjangoUser properties
		/// <summary>
		/// Username and Email both read User.Email, so the login name is the address. Each throws
		/// if User is null.
		/// </summary>
		[JsonIgnore]
		public string Username
		{
			get
			{
				return User.Email;
			}
		}

		[JsonIgnore]
		public string Email
		{
			get
			{
				return User.Email;
			}
		}

        #endregion
        
		#region properties

        /// <summary>
        /// Hides the base User under the same "user" JSON name. The getter returns null whenever
        /// the stored base user is not a UserPrivate.
        /// </summary>
        [JsonProperty("user")]
        public new UserPrivate User
        {
            get
            {
                return base.User as UserPrivate;
            }
			set
			{
                base.User = value;
			}
        }
		
        [JsonProperty(NotificationReceivedDataMemberName)]
		public bool NotificationReceived { get; set; }

		[JsonProperty(NotificationAnsweredDataMemberName)]
		public bool NotificationAnswered { get; set; }

		[JsonProperty(NotificationEvaluatedDataMemberName)]
		public bool NotificationEvaluated { get; set; }

		[JsonProperty(NotificationFollowedAnswerDataMemberName)]
		public bool NotificationFollowedAnswer { get; set; }

		[JsonProperty(NotificationFollowedEvaluatedDataMemberName)]
		public bool NotificationFollowedEvaluated { get; set; }

		[JsonProperty(NotificationConnectionAskedDataMemberName)]
		public bool NotificationConnectionAsked { get; set; }

        [JsonProperty(NotificationLiliEnabledDataMemberName)]
		public bool NotificationLiliEnabled { get; set; }

		[JsonProperty(NotificationNASChangedDataMemberName)]
		public bool NotificationNASChanged { get; set; }

        [JsonProperty(FirstLoopValidatedDataMemberName)]
		public bool FirstLoopValidated { get; set; }

		#endregion

		#region constructors

        public UserProfilePrivate()
		{

		}

        /// <summary>
        /// Copies the nine flags after base(other) has copied the public profile fields.
        /// </summary>
        public UserProfilePrivate(UserProfilePrivate other) : base(other)
		{			
			NotificationReceived = other.NotificationReceived;
			NotificationAnswered = other.NotificationAnswered;
			NotificationEvaluated = other.NotificationEvaluated;
			NotificationFollowedAnswer = other.NotificationFollowedAnswer;
			NotificationFollowedEvaluated = other.NotificationFollowedEvaluated;
			NotificationConnectionAsked = other.NotificationConnectionAsked;
			NotificationLiliEnabled = other.NotificationLiliEnabled;
			NotificationNASChanged = other.NotificationNASChanged;
            FirstLoopValidated = other.FirstLoopValidated;
        }


		#endregion

        #region settings

        /// <summary>
        /// Turns on all eight notification switches. FirstLoopValidated is left unchanged.
        /// </summary>
        public void GrantAllSettingsNotifs()
        {
            NotificationReceived = true;
            NotificationAnswered = true;
            NotificationEvaluated = true;
            NotificationFollowedAnswer = true;
			NotificationFollowedEvaluated = true;
			NotificationConnectionAsked = true;
			NotificationNASChanged = true;
			NotificationLiliEnabled = true;
        }

        #endregion


        #region first loop

        /// <summary>
        /// True when the first-run flow is still needed: the flag is unset, there is no private
        /// user, or either name is blank. For example, a validated profile with an empty LastName
        /// still returns true.
        /// </summary>
        public bool NeedFirstLoop()
        {
			return !FirstLoopValidated || User == null || User.FirstName.IsNullOrWhiteSpace() || User.LastName.IsNullOrWhiteSpace();
        }


        #endregion
        
        #region IEquality

        /// <summary>
        /// Defers entirely to the public-profile comparison, so differing notification flags do not
        /// make two profiles unequal.
        /// </summary>
        public bool Equals(UserProfilePrivate other)
        {
			return base.Equals(other);
		}
        #endregion

		#region IUpdateable

		/// <summary>
		/// Only another UserProfilePrivate is accepted; any other IDjangoUser, or null, throws
		/// NotSupportedException. The result adds, for each flag that differs, other's value under
		/// its JSON name to the base differences. For example, if only NotificationLiliEnabled goes
		/// from false to true, the base entries gain "notification_lili_enabled" = true.
		/// </summary>
		public IDictionary<string, object> GetDifference(IDjangoUser other)
		{
			UserProfilePrivate userProfilePrivateOther = other as UserProfilePrivate;
			if (userProfilePrivateOther != null)
			{
				IDictionary<string, object> dico = base.GetDifference(userProfilePrivateOther);
                
				if (NotificationReceived != userProfilePrivateOther.NotificationReceived)
					dico[NotificationReceivedDataMemberName] = userProfilePrivateOther.NotificationReceived;

				if (NotificationAnswered != userProfilePrivateOther.NotificationAnswered)
					dico[NotificationAnsweredDataMemberName] = userProfilePrivateOther.NotificationAnswered;

				if (NotificationEvaluated != userProfilePrivateOther.NotificationEvaluated)
					dico[NotificationEvaluatedDataMemberName] = userProfilePrivateOther.NotificationEvaluated;

				if (NotificationFollowedAnswer != userProfilePrivateOther.NotificationFollowedAnswer)
					dico[NotificationFollowedAnswerDataMemberName] = userProfilePrivateOther.NotificationFollowedAnswer;

				if (NotificationFollowedEvaluated != userProfilePrivateOther.NotificationFollowedEvaluated)
					dico[NotificationFollowedEvaluatedDataMemberName] = userProfilePrivateOther.NotificationFollowedEvaluated;

				if (NotificationConnectionAsked != userProfilePrivateOther.NotificationConnectionAsked)
					dico[NotificationConnectionAskedDataMemberName] = userProfilePrivateOther.NotificationConnectionAsked;

				if (NotificationLiliEnabled != userProfilePrivateOther.NotificationLiliEnabled)
					dico[NotificationLiliEnabledDataMemberName] = userProfilePrivateOther.NotificationLiliEnabled;

				if (NotificationNASChanged != userProfilePrivateOther.NotificationNASChanged)
					dico[NotificationNASChangedDataMemberName] = userProfilePrivateOther.NotificationNASChanged;
				                
                if (FirstLoopValidated != userProfilePrivateOther.FirstLoopValidated)
                    dico[FirstLoopValidatedDataMemberName] = userProfilePrivateOther.FirstLoopValidated;

				return dico;
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Delegates to UserPrivate.GetDifference, so User must not be null, and only the nested
		/// user's fields, email included, are compared.
		/// </summary>
		public IDictionary<string, object> GetUserDifference(UserPrivate user)
        {
			return User.GetDifference(user); 
		}

		#endregion

		#region ICloneable

        /// <summary>
        /// Clones through the private user's own Clone, which keeps the email.
        /// </summary>
        protected override object GetUserClone()
        {
			return User.Clone();
		}

		public override object Clone()
        {
            return new UserProfilePrivate(this);
        }

		#endregion
    }
}
