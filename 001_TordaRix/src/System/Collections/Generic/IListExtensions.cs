/*
 * List-style bulk operations for any IList<T>. Where a method checks for List<T>, it uses
 * List<T>'s own bulk method; other lists fall back to per-item Add or Insert calls. Argument
 * checks run before any change, so a null list or null items throws ArgumentNullException and
 * leaves the list untouched.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace System.Collections.Generic
{
	public static class IListExtensions
	{
		public static void AddRange<T>(this IList<T> ilist, IEnumerable<T> items)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");
			if (items == null)
				throw new System.ArgumentNullException("items");

			var list = ilist as List<T>;
			if (list != null)
			{
				list.AddRange(items);
			}
			else
			{
				foreach (var item in items)
					ilist.Add(item);
			}
		}

		public static void InsertRange<T>(this IList<T> ilist, int index, IEnumerable<T> items)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");
			if (items == null)
				throw new System.ArgumentNullException("items");
			// An index equal to Count is allowed and appends at the end; a negative index is not
			// checked here and is left to Insert.
			if (index > ilist.Count)
				throw new System.ArgumentOutOfRangeException("index");

			var list = ilist as List<T>;
			if (list != null)
			{
				list.InsertRange(index, items);
			}
			else
			{
				// The position moves forward after each insert, so the items keep their order:
				// inserting [a,b] at 1 into [x,y] gives [x,a,b,y].
				int i = index;
				foreach (var item in items)
				{
					ilist.Insert(i, item);
					i++;
				}
			}
		}

		public static void InsertRangeUnique<T>(this IList<T> ilist, int index, IEnumerable<T> items)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");
			if (items == null)
				throw new System.ArgumentNullException("items");
			if (index > ilist.Count)
				throw new System.ArgumentOutOfRangeException("index");

			var i = index;
			foreach (var item in items)
			{
				// Items already in the list, including ones inserted earlier in this same call,
				// are skipped and do not advance the position. Each Contains call scans the whole
				// list.
				if (!ilist.Contains(item))
				{
					ilist.Insert(i, item);
					i++;
				}
			}
		}

		public static void AddRangeWithValue<T>(this IList<T> ilist, T value, int size)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");

			// A size of zero or less adds nothing.
			for (int i = 0; i < size; i++)
			{
				ilist.Add(value);
			}
		}

		public static void ClearFrom<T>(this IList<T> ilist, int fromIndex)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");

			// Index 0 clears the list in one call.
			if (fromIndex == 0)
			{
				ilist.Clear();
				return;
			}

			// Removing at the same index repeatedly works because later items shift down:
			// [a,b,c,d] from 2 removes c, then d. An index at or past Count removes nothing.
			while (ilist.Count > fromIndex)
			{
				ilist.RemoveAt(fromIndex);
			}
		}

		public static void RemoveNullValues<T>(this IList<T> ilist) where T : class
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");

			// Walks backwards so that each removal shifts only elements already visited.
			for (var i = ilist.Count - 1; i >= 0; i--)
			{
				var element = ilist[i];
				if (element == null)
				{
					ilist.RemoveAt(i);
				}
			}
		}

		public static T[] ToArray<T> (this IList<T> ilist)
		{
			if (ilist == null)
				throw new System.ArgumentNullException("ilist");

			var list = ilist as List<T>;
			if (list != null)
			{
				return list.ToArray();
			}

			// Other lists are copied with CopyTo into a new array sized to Count.
			var array = new T[ilist.Count];
			ilist.CopyTo(array, 0);
			return array;
		}
	}
}
