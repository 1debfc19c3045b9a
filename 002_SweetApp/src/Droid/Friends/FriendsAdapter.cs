/*
 * Supplies friend profiles to a sticky-header list, grouping rows under the uppercased first
 * letter of each friend's first name. A null array is always replaced by an empty one, so Count
 * and indexing never see null, and every assignment to Friends refreshes the list. Header and row
 * views reuse a recycled view of the matching type or create a new one.
 */
using System;
using Android.Views;
using Android.Widget;
using SweetApp.Model.Users;
using com.refractored.components.stickylistheaders;

namespace SweetApp.Droid.Friends
{
    public class FriendsAdapter : BaseAdapter<UserProfilePublic>, IStickyListHeadersAdapter
    {
        readonly Android.Content.Context _context;

        /// <summary>
        /// Backing array for Friends; it is never null once the constructor has run.
        /// </summary>
        UserProfilePublic[] _friends;
        public UserProfilePublic[] Friends
        {
            get
            {
                return _friends;
            }
            set
            {
                if (value == null)
                {
                    _friends = new UserProfilePublic[0];
                }
                else
                {
                    _friends = value;
                }
                NotifyDataSetChanged();
            }
        }

        public FriendsAdapter(Android.Content.Context context, UserProfilePublic[] friends)
        {
            _context = context;
            if (friends == null)
            {
                friends = new UserProfilePublic[0];
            }
            // Assigns through the property so the data-set-changed notification fires on
            // construction too.
            Friends = friends;
        }

        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            var itemView = (convertView as FriendsHeaderView) ?? new FriendsHeaderView(_context);
            // Appending a space keeps Substring(0, 1) valid for an empty or null first name: "ada"
            // gives "A", while "" gives " ", a blank header.
            var title = (_friends[position].User.FirstName + " ").Substring(0, 1).ToUpperInvariant();
            itemView.Bind(title);
            return itemView;
        }


        public long GetHeaderId(int position)
        {
            // Uses the character code of the same initial as the header id, so "Ada" and "alan"
            // both give 65 ('A') and share one header.
            return (_friends[position].User.FirstName + " ").Substring(0, 1).ToUpperInvariant()[0];
        }

        public override int Count
        {
            get
            {
                return _friends.Length;
            }
        }

        public override UserProfilePublic this[int position]
        {
            get
            {
                return _friends[position];
            }
        }

        #region implemented abstract members of BaseAdapter

        public override long GetItemId(int position)
        {
            // The row id is the profile's hash code.
            return this[position].GetHashCode();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var itemView = (convertView as FriendsItemView)
                           ?? new FriendsItemView(_context);
            itemView.BindWithItem(this[position]);
            return itemView;
        }
        #endregion
    }
}
