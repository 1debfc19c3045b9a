using System.ComponentModel;

namespace SweetApp
{
    /// <summary>
    /// The models of device.
    /// </summary>
    public enum FCMDeviceType
    {
        /// <summary>
        /// The apple device.
        /// </summary>
        [Description("ios")]
        iOS = 0,

        /// <summary>
        /// The Android one.
        /// </summary>
        [Description("android")]
        Android = 1,

        /// <summary>
        /// The web platform.
        /// </summary>
        [Description("web")]
        Web = 2
    }
}
