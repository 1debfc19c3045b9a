/*
 * Reads the Description attribute text of an FCMDeviceType value and keeps the shared timeline
 * page size and preference key names.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace SweetApp
{
    public static class FCMDeviceTypeExtensions
    {
        public static string ToDescriptionString(this FCMDeviceType val)
        {
            // Reflection finds the enum member's field by its name and reads its Description
            // attributes, ignoring inherited ones; a member without one yields an empty string.
            var attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.IsNotEmpty())
                return attributes[0].Description;
            return string.Empty;
        }
    }
    public static class Constants
    {
        public const int TimelinePageSize = 20;

        public static readonly string IntroShownPrefKey = "IntroShown";
        public static readonly string TimelineHidePublicPrefKey = "HidePublicSweets";
        public static readonly string NotifPermissionsWasShownOrCanceledPrefKey = "NotifPermWasShownOrCanceled";
    }
}
