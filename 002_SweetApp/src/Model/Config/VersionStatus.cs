/*
 * Outcome of a version check, serialized as the strings "0", "-1" and "-2", matching each member's
 * numeric value.
 */
using System.Runtime.Serialization;

namespace SweetApp.Model.Config
{
    [DataContract]
    public enum VersionStatus
    {
        [EnumMember(Value = "0")]
        OK = 0,
        [EnumMember(Value = "-1")]
        Acceptable = -1,
        [EnumMember(Value = "-2")]
        Rejected = -2
    }
}
