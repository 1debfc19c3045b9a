/*
 * Holds one user's numeric evaluation of a sweet and maps it to JSON through Newtonsoft attributes
 * rather than custom code. Equality goes by evaluation ID only. Copying is shallow: a copy shares
 * the same Sweet and UserProfile instances.
 */
using SweetApp.Model.Users;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using SweetApp.Api;

namespace SweetApp.Model.Sweets
{
    [DataContract, SuppressMessage("ReSharper", "InconsistentNaming")]
    public class SweetEvaluation : IEquatable<SweetEvaluation>, ICloneable
    {
        internal const String IdDataMemberName = "id";
        internal const String SweetDataMemberName = "sweet";
        internal const String UserProfileDataMemberName = "user_profile";
        internal const String ValueDataMemberName = "value";

        #region Properties

        /// <summary>
        /// The JsonProperty attribute lets Newtonsoft set this private setter during
        /// deserialization; apart from that, ID is set only by the copy constructor.
        /// </summary>
        [JsonProperty(IdDataMemberName)]
        public Int32 ID { get; private set; }

        [JsonProperty(SweetDataMemberName)]
        public Sweet Sweet { get; set; }

        [JsonProperty(UserProfileDataMemberName)]
        public UserProfilePrivate UserProfile { get; set; }

        [JsonProperty(ValueDataMemberName)]
        public Int32 Value { get; set; }
        #endregion

        #region Constructors

        public SweetEvaluation()
        {
        }

        public SweetEvaluation(SweetEvaluation other)
        {
            ID = other.ID;
            Sweet = other.Sweet;
            UserProfile = other.UserProfile;
            Value = other.Value;
        }
        #endregion

        #region IEquatable implementation

        /// <summary>
        /// Two evaluations are equal when their IDs match, whatever their values or sweets.
        /// </summary>
        public bool Equals(SweetEvaluation other)
        {
            if (other != null)
                return this.ID.Equals(other.ID);
            return false;
        }
        #endregion

        #region ICloneable

        public virtual Object Clone()
        {
            return new SweetEvaluation(this);
        }
        #endregion
    }
}
