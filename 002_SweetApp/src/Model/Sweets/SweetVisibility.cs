using System.ComponentModel;
using System.Runtime.Serialization;

namespace SweetApp.Model.Sweets
{
    /// <summary>
    /// Information about which people can see the sweet.
    /// </summary>
    [DataContract]
    public enum SweetVisibility
    {
        /// <summary>
        /// Everyone can see the sweet.
        /// </summary>
        [Description("public")]
        [EnumMember(Value = "1")]
        Public = 1,

        /// <summary>
        /// Only people connected to the user can see the sweet.
        /// </summary>
        [Description("internal")]
        [EnumMember(Value = "2")]
        Internal = 2,

        /// <summary>
        /// Only people explicitly designated can see the sweet.
        /// </summary>
        [Description("private")]
        [EnumMember(Value = "3")]
        Private = 3
    }
}
