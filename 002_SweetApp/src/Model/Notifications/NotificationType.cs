/*
 * Kinds of notification, numbered 1 to 8; data contract serialization writes and reads each one as
 * its number in string form, such as "5" for SweetReceived or "8" for NASChanged.
 */
using System.Runtime.Serialization;

namespace SweetApp.Model.Notifications
{
    [DataContract]
    public enum NotificationType
    {
        [EnumMember(Value = "1")]
        Answer = 1,

        [EnumMember(Value = "2")]
        Evaluation = 2,

        [EnumMember(Value = "3")]
        FollowAnswer = 3,

        [EnumMember(Value = "4")]
        FollowEval = 4,

        [EnumMember(Value = "5")]
        SweetReceived = 5,

        [EnumMember(Value = "6")]
        ConnectionRequest = 6,

        [EnumMember(Value = "7")]
        Lili = 7,

        [EnumMember(Value = "8")]
        NASChanged = 8
    }
}
