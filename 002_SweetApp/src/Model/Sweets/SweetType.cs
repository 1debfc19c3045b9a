using System.ComponentModel;
using System.Runtime.Serialization;

namespace SweetApp.Model.Sweets
{
    /// <summary>
    /// The type of the sweet depending of his content
    /// </summary>
    [DataContract]
    public enum SweetType
    {
        /// <summary>
        /// No type chosen yet
        /// </summary>
        None = 0,

        /// <summary>
        /// Represents the sweet of type gif
        /// </summary>
        [Description("gif")]
        [EnumMember(Value = "1")]
        Gif = 1,

        /// <summary>
        /// Represents the sweet of type photo
        /// </summary>
        [Description("photo")]
        [EnumMember(Value = "2")]
        Photo = 2,

        /// <summary>
        /// Represents the sweet of type link
        /// </summary>
        [Description("link")]
        [EnumMember(Value = "3")]
        Link = 3,

        /// <summary>
        /// Represents the sweet of type emoji
        /// </summary>
        [Description("emoji")]
        [EnumMember(Value = "4")]
        Emoji = 4,

        /// <summary>
        /// Represents the sweet of type quote
        /// </summary>
        [Description("quote")]
        [EnumMember(Value = "5")]
        Quote = 5,

        /// <summary>
        /// Represents the sweet of type text
        /// </summary>
        [Description("text")]
        [EnumMember(Value = "6")]
        Text = 6
    }
}
