/*
 * Registers with the Xamarin.Forms dependency service and forwards resource-key string lookups to
 * the _ helper, with optional format arguments.
 */
using Xamarin;
using Android.Content;
using Android.Content.PM;

[assembly: Xamarin.Forms.Dependency(typeof(TordaRix.Droid.LocalizableStringImplementation))]

namespace TordaRix.Droid
{
	public class LocalizableStringImplementation : ILocalizableString
	{
	    public string LocalizedString(string key)
	    {
	        return _.s(key);
	    }

	    public string LocalizedString(string key, params string[] args)
	    {
	        return _.sf(key, args);
	    }
	}
}
