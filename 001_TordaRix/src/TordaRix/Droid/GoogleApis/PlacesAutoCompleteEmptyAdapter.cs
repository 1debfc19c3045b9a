/*
 * An adapter that always reports zero items, no views and a lazily created NoFilter, so an
 * autocomplete view bound to it shows no suggestions.
 */
using Android.Views;
using Android.Widget;

namespace TordaRix.Droid.GoogleApis
{
	public class PlacesAutoCompleteEmptyAdapter : BaseAdapter<object>, IFilterable
	{
		private NoFilter _filter;

		public override object this[int position]
		{
			get
			{
				return null;
			}
		}

		public override int Count
		{
			get
			{
				return 0;
			}
		}

		public override long GetItemId(int position)
		{
			return 0;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return null;
		}

		public Filter Filter
		{
			get
			{
				if (_filter == null)
					_filter = new NoFilter();

				return _filter;
			}
		}
	}
}
