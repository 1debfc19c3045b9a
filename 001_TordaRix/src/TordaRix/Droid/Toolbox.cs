/*
 * Holds the shared Android context; Init must run before the helpers that read it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace TordaRix.Droid
{
	public static class Toolbox
	{
		public static Context Context;
		public static void Init(Context context)
		{
			Context = context;
		}
	}
}
