// Stand-in for Plugin.CurrentActivity (the code imports the namespace only).
namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity { }
}
