/*
 * Reads paging state from a result set. The next and previous links decide whether more pages
 * exist, and the page number comes from the page query value in those links, falling back to 1.
 */
using System;
using System.Text.RegularExpressions;

namespace TordaRix.Django
{
    public static class DjangoResultSetExtensions
    {
        public const int DefaultPageIndex = 1;

        /// <summary>
        /// The pattern is unanchored, so it takes the first "page=" followed by digits anywhere in
        /// the URI, including inside a longer key such as per_page.
        /// </summary>
        static readonly Regex ExtractPageIndexRegex = new Regex("page=(\\d+)", RegexOptions.Compiled);

        public static bool HasNextPage<T>(this DjangoResultSet<T> resultSet)
        {
            if (resultSet != null && resultSet.NextPageUrl != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null result set, or one with no next link, returns 1. Only HasNextPage tells that case
        /// apart from a real link to page 1.
        /// </summary>
        public static int GetNextPageIndex<T>(this DjangoResultSet<T> resultSet)
        {
            if (resultSet.HasNextPage())
            {
                return ExtractPageIndex(resultSet.NextPageUrl);
            }
            else
            {
                return DefaultPageIndex;
            }
        }

        public static bool HasPreviousPage<T>(this DjangoResultSet<T> resultSet)
        {
            if (resultSet != null && resultSet.PreviousPageUrl != null)
            {
                return true;
            }

            return false;
        }

        public static int GetPreviousPageIndex<T>(this DjangoResultSet<T> resultSet)
        {
            if (resultSet.HasPreviousPage())
            {
                return ExtractPageIndex(resultSet.PreviousPageUrl);
            }
            else
            {
                return DefaultPageIndex;
            }
        }

        /// <summary>
        /// For example, ".../items/?page=4&amp;limit=20" gives 4, and a link with no page value
        /// gives 1. A run of digits beyond the int range makes int.Parse throw OverflowException.
        /// </summary>
        private static int ExtractPageIndex(Uri url)
        {
            int pageIndex = DefaultPageIndex;

            if (url != null)
            {
                var match = ExtractPageIndexRegex.Match(url.AbsoluteUri);
                if (match.Success)
                {
                    pageIndex = int.Parse(match.Groups[1].Value);
                }
            }

            return pageIndex;
        }
    }
}
