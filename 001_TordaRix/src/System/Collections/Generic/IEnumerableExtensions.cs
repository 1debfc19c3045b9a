/*
 * Null-tolerant emptiness tests and element helpers over any sequence, built on LINQ calls such as
 * Any, Count and ElementAt.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace System.Collections.Generic
{
	public static class IEnumerableExtensions
	{
		public static bool ContainsAll<T>(this IEnumerable<T> container, IEnumerable<T> elements)
		{
			if (elements == null)
				throw new ArgumentNullException("elements");

			var containsAll = true;
			// Stops at the first element not found. An empty elements sequence gives true. Count
			// and ElementAt are re-evaluated each pass, so a sequence without indexing is
			// enumerated many times.
			for (int i = 0; i < elements.Count() && containsAll; i++)
			{
				containsAll = container.Contains(elements.ElementAt(i));
			}
			return containsAll;
		}

		public static bool IsNullOrEmpty<T>(this IEnumerable<T> container)
		{
			return ((container == null) || !container.Any());
		}

		public static bool IsNotEmpty<T>(this IEnumerable<T> container)
		{
			return container != null && container.Any();
		}

		public static T LastOrDefault<T>(this IEnumerable<T> container)
		{
			// A null or empty sequence gives default(T) instead of throwing.
			if (container.IsNullOrEmpty())
			{
				return default(T);
			}
			return container.ElementAt(container.Count()-1);
		}

		public static IList<T> ListFromRemovedNullValues<T>(this IEnumerable<T> ienumerable) where T : class
		{
			if (ienumerable == null)
				throw new System.ArgumentNullException("ienumerable");

			// The nulls are removed from a new List built from the source, so the source sequence
			// is not changed.
			var list = new List<T>(ienumerable);
			list.RemoveNullValues();
			return list;
		}
	}
}
