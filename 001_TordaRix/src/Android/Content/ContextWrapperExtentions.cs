/*
 * Typed wrapper over GetSystemService that yields null when the service is missing or of another
 * type.
 */
namespace Android.Content
{
    public static class ContextWrapperExtentions
    {
        public static T GetSystemService<T>(this ContextWrapper context, string name)
            where T : class
        {
            return context.GetSystemService(name) as T;
        }
    }
}
