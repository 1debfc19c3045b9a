/*
 * Reads the platform status bar height, in pixels, from a framework dimension resource.
 */
namespace Android.Content
{
    public static class ContextExtensions
    {
        public static int GetStatusBarHeight(this Context context)
        {
            var result = 0;
            var resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            // An id of zero means the resource was not found, so 0 is returned.
            if (resourceId > 0)
            {
                result = context.Resources.GetDimensionPixelSize(resourceId);
            }

            return result;
        }
    }
}
