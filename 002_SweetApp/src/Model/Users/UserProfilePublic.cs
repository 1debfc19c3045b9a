/*
 * Defines the public user model. It covers a profile (the user's ID and names, avatar,
 * need-a-sweet date, level and robot flag), the user record itself, a relationship between two
 * profiles, and an ordered list of profiles. Profiles and groups both act as recipient items when
 * composing a sweet. A profile also acts as a timeline entry dated by its need-a-sweet date.
 * Equality rests on numeric IDs: profiles compare by User.ID and groups member by member in order.
 * The GetDifference methods build maps from JSON key names to the other object's changed values.
 */
using SweetApp.Model.Contents;
using SweetApp.Model.Sweets;
using SweetApp.UI.Recipient;
using SweetApp.UI.Timeline;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Xamarin.Forms;

namespace SweetApp.Model.Users
{
    /// <summary>
    /// With DataContract present, Newtonsoft serializes only opted-in members, so the JsonProperty
    /// attributes decide which properties appear. Computed members such as FullName and the
    /// interface properties stay out of the JSON.
    /// </summary>
    [DataContract, SuppressMessage("ReSharper", "InconsistentNaming")]
    public class UserProfilePublic : IEquatable<UserProfilePublic>, ICloneable, IRecipientItem, ITimelineItem
    {
        internal const string UserDataMemberName = "user";
        internal const string PhotoDataMemberName = "photo";
        internal const string LastDateNeedASweetDataMemberName = "need_a_sweet";
        internal const string SweetLevelDataMemberName = "sweet_level";
        internal const string IsRobotDataMemberName = "is_robot";

        /// <summary>
        /// Occurs on User updated.
        /// </summary>
		public event EventHandler<EventArgs> Updated;

        #region Properties

        [JsonProperty(UserDataMemberName)]
        public virtual UserPublic User { get; set; }

        /// <summary>
        /// A null avatar URL is left out of the JSON rather than written as null.
        /// </summary>
        [JsonProperty(PhotoDataMemberName, NullValueHandling = NullValueHandling.Ignore)]
        public string AvatarUrl { get; set; }

        [JsonProperty(LastDateNeedASweetDataMemberName)]
        public Nullable<DateTimeOffset> LastDateOffsetNeedASweet { get; set; }


        [JsonIgnore]
        public Nullable<DateTime> LastLocalDateNeedASweet
        {
            get
            {
                // Converts the stored offset to local time, and stays null when no need-a-sweet
                // date is set.
                return LastDateOffsetNeedASweet == null ? (DateTime?)null : LastDateOffsetNeedASweet.Value.LocalDateTime;
            }
        }

        [JsonProperty(SweetLevelDataMemberName)]
        public int SweetLevel { get; set; }

        [JsonProperty(IsRobotDataMemberName)]
        public bool IsRobot { get; set; }
        #endregion

        public string FullName
        {
            get
            {
                return $"{User.FirstName} {User.LastName}";
            }
        }

        /// <summary>
        /// True whenever a need-a-sweet date is present, whatever its value.
        /// </summary>
        public bool NAS
        {
            get
            {
                return LastDateOffsetNeedASweet != null;
            }
        }

        public UserProfilePublic()
        {
        }
        /// <summary>
        /// The user record is copied through the virtual GetUserClone, so subclasses can supply
        /// their own user copy.
        /// </summary>
        public UserProfilePublic(UserProfilePublic other)
        {
            User = (UserPublic)other.GetUserClone();
            AvatarUrl = other.AvatarUrl;
            LastDateOffsetNeedASweet = other.LastDateOffsetNeedASweet;
            SweetLevel = other.SweetLevel;
            IsRobot = other.IsRobot;
        }

        /// <summary>
        /// Profiles are equal when their User.ID values match. Both User properties must be set;
        /// avatar, level and robot flag are ignored.
        /// </summary>
        public bool Equals(UserProfilePublic other)
        {
            if (other == null)
                return false;

            return User.ID.Equals(other.User.ID);
        }

        /// <summary>
        /// Lists what changed from this profile to other, keyed by JSON names and holding other's
        /// values. For example, level 2 here and 3 there gives sweet_level = 3. Name changes are
        /// nested under user, and the avatar is not compared.
        /// </summary>
        public IDictionary<string, Object> GetDifference(UserProfilePublic other)
        {
            var dictionary = new Dictionary<string, Object>();

            var userDictionary = this.GetUserDifference(other.User);
            if (userDictionary.Count > 0)
                dictionary[UserDataMemberName] = userDictionary;

            // Lifted nullable comparison: two missing dates count as equal, and a date removed on
            // other's side maps to null.
            if (LastDateOffsetNeedASweet != other.LastDateOffsetNeedASweet)
                dictionary[LastDateNeedASweetDataMemberName] = other.LastDateOffsetNeedASweet;

            if (this.SweetLevel != other.SweetLevel)
                dictionary[SweetLevelDataMemberName] = other.SweetLevel;

            if (this.IsRobot != other.IsRobot)
                dictionary[IsRobotDataMemberName] = other.IsRobot;

            return dictionary;
        }

        public IDictionary<string, Object> GetUserDifference(UserPublic user)
        {
            return this.User.GetDifference(user);
        }

        /// <summary>
        /// Virtual hook used by the copy constructor.
        /// </summary>
        protected virtual object GetUserClone()
        {
            return this.User.Clone();
        }

        #region ICloneable implementation

        public virtual Object Clone()
        {
            return new UserProfilePublic(this);
        }

        #endregion

        #region IListRecipient implementation (edit a new sweet)

        /// <summary>
        /// On the recipient list, a single profile shows its full name and avatar.
        /// </summary>
        public string RecipientTitle
        {
            get
            {
                return FullName;
            }
        }

        public string RecipientDetails
        {
            get
            {
                // The localization key is built from Visibility, which for a profile is always
                // Private, plus a _details suffix.
                return DependencyService.Get<TordaRix.ILocalizableString>().LocalizedString(Visibility.ToDescriptionKeyString() + "_details");
            }
        }

        public string ImageDescription
        {
            get
            {
                return this.AvatarUrl;
            }
        }

        public bool IsLocal
        {
            get
            {
                return false;
            }
        }

        public SweetVisibility Visibility
        {
            get
            {
                return SweetVisibility.Private;
            }
        }

        /// <summary>
        /// Wraps this profile in a new one-member group on each read, so recipient comparison
        /// treats a profile like a group of one.
        /// </summary>
        public UserProfilePublicGroup Recipients
        {
            get
            {
                return new UserProfilePublicGroup(this);
            }
        }

        /// <summary>
        /// Determines whether both RecipientItem are the same or not.
        /// </summary>
        /// <param name="other">Other.</param>
        public bool Equals(IRecipientItem other)
        {
            // Another profile compares by User.ID. Any other recipient item matches only when its
            // Recipients list holds exactly one profile equal to this one.
            var list1 = this.Recipients;

            if (other != null)
            {
                if (other is UserProfilePublic user)
                {
                    return this.Equals(user);
                }
                var list2 = other.Recipients;
                if (list2 != null)
                {
                    if (list1.Count == list2.Count)
                    {
                        for (int i = 0; i < list1.Count; i++)
                        {
                            var item1 = list1[i];
                            var item2 = list2[i];
                            if (item1.Equals(item2) == false)
                                return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region ITimelineItem implementation (for NAS)

        /// <summary>
        /// Timeline view of the profile as a need-a-sweet entry, where the profile is its own
        /// applicant.
        /// </summary>
        public UserProfilePublic Applicant
        {
            get
            {
                return this;
            }
        }

        public DateTimeOffset DateOffset {
            get
            {
                // Without a need-a-sweet date this gives default(DateTimeOffset) rather than null.
                return this.LastDateOffsetNeedASweet.GetValueOrDefault();
            }
        }

        public TimelineItemType TimelineType
        {
            get
            {
                return TimelineItemType.NAS;
            }
        }

        public IContent Content
        {
            get
            {
                return null;
            }
        }

        public string Annotation
        {
            get
            {
                return null;
            }
        }

        public bool CanEvaluate
        {
            get
            {
                return false;
            }
        }

        public bool CanAnswer
        {
            get
            {
                return false;
            }
        }

        public bool CanBeReported
        {
            get
            {
                return false;
            }
        }

        public bool ShowButtons
        {
            get
            {
                return false;
            }
        }

        public decimal? GlobalMark
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public int? MyMark
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public int? NbMarks
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool ShowVisibility
        {
            get
            {
                return true;
            }
        }

        public IRecipientItem TimelineRecipient
        {
            get
            {
                return VisibilityItem.Internal;
            }
        }

        public int GetMessagesNumber()
        {
            throw new NotImplementedException();
        }

        public bool ShowAdditionalAction
        {
            get
            {
                return false;
            }
        }
        #endregion
    }



    public static class UserProfilePublicExtensions
    {
        /// <summary>
        /// Both overloads use JsonConvert's default settings, so the output follows the profile's
        /// JsonProperty names and the DataContract opt-in rule.
        /// </summary>
        public static string Serialize(this UserProfilePublic user)
        {
            return JsonConvert.SerializeObject(user);
        }

        public static string Serialize(this IEnumerable<UserProfilePublic> users)
        {
            return JsonConvert.SerializeObject(users);
        }
    }

    /// <summary>
    /// Minimal user record. Equality goes by ID, and copying duplicates the ID and both names.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class UserPublic : IEquatable<UserPublic>, ICloneable
    {
        internal const string IdDataMemberName = "id";
        internal const string FirstNameDataMemberName = "first_name";
        internal const string LastNameDataMemberName = "last_name";

        #region Properties

        /// <summary>
        /// The private setter is filled either by Newtonsoft through the JsonProperty attribute or
        /// by the copy constructor.
        /// </summary>
        [JsonProperty(IdDataMemberName)]
        public int ID { get; private set; }

        [JsonProperty(FirstNameDataMemberName)]
        public string FirstName { get; set; }

        [JsonProperty(LastNameDataMemberName)]
        public string LastName { get; set; }

        #endregion

        public UserPublic()
        {

        }
        public UserPublic(UserPublic other)
        {
            ID = other.ID;
            FirstName = other.FirstName;
            LastName = other.LastName;
        }

        public bool Equals(UserPublic other)
        {
            if (other != null)
                return ID.Equals(other.ID);
            return false;
        }

        /// <summary>
        /// Compares names with ordinal string.Equals (two nulls count as equal) and maps each
        /// changed key to other's value; ID is not compared. For example, first names x and y give
        /// first_name = y.
        /// </summary>
        public IDictionary<string, Object> GetDifference(Object other)
        {
            if (other is UserPublic)
            {
                var user = other as UserPublic;
                var dictionary = new Dictionary<string, Object>();

                if (string.Equals(this.FirstName, user.FirstName) == false)
                    dictionary[FirstNameDataMemberName] = user.FirstName;

                if (string.Equals(this.LastName, user.LastName) == false)
                    dictionary[LastNameDataMemberName] = user.LastName;

                return dictionary;
            }
            throw new NotImplementedException();
        }

        #region ICloneable implementation

        public virtual Object Clone()
        {
            return new UserPublic(this);
        }

        #endregion

    }



    /// <summary>
    /// Links an applicant profile to a receiver profile with the request date; equality goes by the
    /// relationship Id.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class UserProfileRelationship : IEquatable<UserProfileRelationship>, ICloneable
    {
        internal const string IdDataMemberName = "id";
        internal const string ApplicantDataMemberName = "user_profile_applicant";
        internal const string ReceiverDataMemberName = "user_profile_receiver";
        internal const string RequestedDateDataMemberName = "requested_date";

        #region Properties
        [JsonProperty(IdDataMemberName)]
        public int Id { get; private set; }

        [JsonProperty(ApplicantDataMemberName)]
        public UserProfilePublic Applicant { get; set; }

        [JsonProperty(ReceiverDataMemberName)]
        public UserProfilePublic Receiver { get; set; }

        [JsonProperty(RequestedDateDataMemberName)]
        public DateTimeOffset RequestedDateOffset { get; set; }


        [JsonIgnore]
        public DateTime RequestedLocalDate
        {
            get
            {
                return RequestedDateOffset.LocalDateTime;
            }
        }
        #endregion

        #region Constructors 

        public UserProfileRelationship()
        {
        }

        public UserProfileRelationship(UserProfileRelationship other)
        {
            Id = other.Id;

            // Both profiles are cloned, so the copy doesn't share them with the original; a null
            // side stays null.
            Applicant = other.Applicant?.Clone() as UserProfilePublic;
            Receiver = other.Receiver?.Clone() as UserProfilePublic;
            RequestedDateOffset = other.RequestedDateOffset;
        }

        #endregion

        #region IEquatable implementation

        public bool Equals(UserProfileRelationship other)
        {
            if (other != null)
                return this.Id.Equals(other.Id);
            return false;
        }

        #endregion

        #region ICloneable

        public virtual Object Clone()
        {
            return new UserProfileRelationship(this);
        }
        #endregion
    }



    /// <summary>
    /// List of <see cref="UserProfilePublic"/> components.
    /// </summary>
    [DataContract, SuppressMessage("ReSharper", "InconsistentNaming")]
    public class UserProfilePublicGroup : List<UserProfilePublic>, IRecipientItem, IEquatable<IRecipientItem>
    {
        #region Constructors

        public UserProfilePublicGroup()
        {
        }

        /// <summary>
        /// Group of one, as built for a private sweet with no receivers or for a single profile's
        /// Recipients.
        /// </summary>
        public UserProfilePublicGroup(UserProfilePublic user)
        {
            this.Add(user);
        }

        public UserProfilePublicGroup(IEnumerable<UserProfilePublic> users) : base(users)
        {
        }

        #endregion

        #region IListRecipient implementation

        /// <summary>
        /// A one-member group shows that member's title. Any other size, including an empty group,
        /// shows the localized group title.
        /// </summary>
        public string RecipientTitle
        {
            get
            {
                if (this.Recipients.Count == 1)
                {
                    return this.Recipients[0].RecipientTitle;
                }
                else
                {
                    return DependencyService.Get<TordaRix.ILocalizableString>().LocalizedString("group_title");
                }
            }
        }

        public string RecipientDetails
        {
            get
            {
                if (this.Recipients.Count == 1)
                {
                    return this.Recipients[0].RecipientDetails;
                }
                else
                {
                    return DependencyService.Get<TordaRix.ILocalizableString>().LocalizedString("group_details");
                }
            }
        }

        public string ImageDescription
        {
            get
            {
                if (this.Recipients.Count == 1)
                {
                    return this.Recipients[0].ImageDescription;
                }
                else
                {
                    return "visibility_group";
                }
            }
        }

        /// <summary>
        /// False only for exactly one member; empty and multi-member groups report true.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                if (this.Recipients.Count == 1)
                {
                    return false;
                }
                return true;
            }
        }

        public SweetVisibility Visibility
        {
            get
            {
                return SweetVisibility.Private;
            }
        }

        public UserProfilePublicGroup Recipients
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Determines whether both RecipientItem are the same or not.
        /// </summary>
        /// <param name="other">Other.</param>
        public bool Equals(IRecipientItem other)
        {
            // Compares member by member by User.ID, in order: [A, B] equals [A, B] but not [B, A].
            // A lone profile matches a one-member group holding it.
            var list1 = this.Recipients;

            if (other != null)
            {
                var list2 = other.Recipients;
                if (list2 != null)
                {
                    if (list1.Count == list2.Count)
                    {
                        for (int i = 0; i < list1.Count; i++)
                        {
                            var item1 = list1[i];
                            var item2 = list2[i];
                            if (item1.Equals(item2) == false)
                                return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }

    public static class UserProfilePublicGroupExtensions
    {
        /// <summary>
        /// Being a list, the group serializes as a JSON array of profiles using JsonConvert's
        /// defaults.
        /// </summary>
        public static string Serialize(this UserProfilePublicGroup users)
        {
            return JsonConvert.SerializeObject(users);
        }
    }
}
