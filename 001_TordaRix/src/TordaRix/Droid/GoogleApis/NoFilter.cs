/*
 * A filter whose filtering yields an empty result and whose publishing does nothing, so any
 * adapter using it gets no suggestions.
 */
using Android.Widget;


namespace TordaRix.Droid.GoogleApis
{
	public class NoFilter : Filter
	{
		protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
		{
			return new FilterResults();
		}

		protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
		{
		}
	}
}
