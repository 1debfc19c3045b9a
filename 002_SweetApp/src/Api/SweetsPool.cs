/*
 * Keeps one SweetParent per ID: a sweet with a new ID is stored, otherwise it is merged into the
 * stored one, and the stored instance is returned, so ID lookups yield the objects that updates
 * refreshed.
 */
using SweetApp.Model.Sweets;
using System.Collections.Generic;

namespace SweetApp.Api
{
    internal class SweetsPool
    {
        private readonly IDictionary<int, SweetParent> _sweetsDict = new Dictionary<int, SweetParent>();

        public SweetParent UpdateSweet(SweetParent sweet)
        {
            // A stored null entry counts as absent and is overwritten.
            if (_sweetsDict.TryGetValue(sweet.ID, out SweetParent oldSweet)
                && oldSweet != null)
            {
                if (sweet == oldSweet)
                {
                    return sweet;
                }

                // Merges into the stored object so earlier holders see the new values; the
                // incoming one is not stored.
                oldSweet.Update(sweet);

                return oldSweet;
            }
            else
            {
                _sweetsDict[sweet.ID] = sweet;
                return sweet;
            }
        }

        public IEnumerable<SweetParent> UpdateSweets(IEnumerable<SweetParent> sweets)
        {
            var result = new List<SweetParent>();

            foreach (var sweet in sweets)
            {
                result.Add(UpdateSweet(sweet));
            }

            return result;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an ID never stored.
        /// </summary>
        public SweetParent GetSweet(int SweetID) => _sweetsDict[SweetID];

        public IList<SweetParent> GetSweetsFromIDs(IEnumerable<int> sweetsID)
        {
            var sweets = new List<SweetParent>();

            // Ids not loaded yet (null) give no sweets.
            foreach (var sweetID in sweetsID ?? new int[0])
            {
                sweets.Add(GetSweet(sweetID));
            }

            return sweets;
        }
    }
}
