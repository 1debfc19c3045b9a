using SweetApp.Api;
using SweetApp.Model.Users;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics.CodeAnalysis;
using TordaRix.Newtonsoft.Converters;

namespace SweetApp.Model.Sweets
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public abstract class BaseSweet : IEquatable<BaseSweet>, IJsonSerializableObject
    {
        internal const string IdDataMemberName = "id";
        internal const string UserProfileApplicantDataMemberName = "user_profile_applicant";
        internal const string UserProfileApplicantIdDataMemberName = "user_profile_applicant_id";
        internal const string ParentSweetIDDataMemberName = "parent_sweet_id";
        internal const string DateDataMemberName = "date";

        /// <summary>
        /// Occurs on Sweet updated.
        /// </summary>
        public event EventHandler<EventArgs> Updated;

        #region Properties
        /// <summary>
        /// Sweet identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Int32 ID { get; private set; }

        /// <summary>
        /// Profile sender.
        /// </summary>
        /// <value>The user profile applicant.</value>
        public UserProfilePublic Applicant { get; set; }

        /// <summary>
        /// ID of the parent sweet.
        /// </summary>
        /// <value>The parent sweet identifier.</value>
        public Int32? ParentID { get; set; }

        /// <summary>
        /// Date of emission.
        /// </summary>
        /// <value>The date.</value>
        public DateTimeOffset DateOffset { get; set; }

        /// <summary>
        /// Gets the local date.
        /// </summary>
        /// <value>The local date.</value>
        public DateTime LocalDate
        {
            get
            {
                return DateOffset.LocalDateTime;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SweetApp.Model.Sweets.BaseSweet"/> class.
        /// </summary>
        protected BaseSweet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SweetApp.Model.Sweets.BaseSweet"/> class.
        /// </summary>
        /// <param name="other">BaseSweet to copy.</param>
        protected BaseSweet(BaseSweet other)
        {
            ID = other.ID;
            Applicant = other.Applicant;
            ParentID = other.ParentID;
            DateOffset = other.DateOffset;
        }
        #endregion

        #region Implicit functions

        /// <summary>
        /// Update this sweet with an another sweet.
        /// </summary>
        /// <param name="other">Sweet to compare.</param>
        public void Update(BaseSweet other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            if (this.ID != other.ID)
            {
                throw new InvalidOperationException("IDs does not match");
            }
            Applicant = other.Applicant;
            ParentID = other.ParentID;
            DateOffset = other.DateOffset;

            Updated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Determines whether both sweet are the same or not.
        /// </summary>
        /// <param name="other">Other.</param>
        public bool Equals(BaseSweet other)
        {
            if (other != null)
                return ID.Equals(other.ID);
            return false;
        }
        #endregion

        #region IJsonSerializableObject implementation

        public virtual JObject Serialize(JsonSerializer serializer)
        {
            var jObject = new JObject();
            jObject.Add(IdDataMemberName, ID);
            jObject.Add(UserProfileApplicantDataMemberName, JObject.FromObject(Applicant));

            if (ParentID != null)
            {
                jObject.Add(new JProperty(ParentSweetIDDataMemberName, ParentID));
            }
            jObject.Add(new JProperty(DateDataMemberName, DateOffset));
            return jObject;
        }

        public virtual void Populate(JObject jObject, JsonSerializer serializer)
        {
            ID = jObject[IdDataMemberName].Value<Int32>();
            //Applicant
            Applicant = jObject[UserProfileApplicantDataMemberName]?.ToObject<UserProfilePublic>(serializer);
            if (Applicant == null)
            {
                var applicantID = jObject[UserProfileApplicantIdDataMemberName].ValueOrDefault<int?>();
                var me = CurrentUserManager.Instance.CurrentUser;
                if (applicantID != null && applicantID.Value == me.User.ID)
                {
                    Applicant = me;
                }
                else
                {
                    System.Console.WriteLine("There is not User Applicant !");
                    throw new JsonException("There is not User Applicant !");
                }
            }

            //ParentID
            ParentID = jObject[ParentSweetIDDataMemberName].ValueOrDefault<int?>();

            //Date
            DateOffset = jObject[DateDataMemberName].Value<DateTimeOffset>();
        }
        #endregion
    }
}
