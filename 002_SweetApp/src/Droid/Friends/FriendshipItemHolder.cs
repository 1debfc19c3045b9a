/*
 * Row holder for a friend request. The constructor finds the avatar and name views and wires the
 * row tap and the answer button once; Bind then sets the item that those taps report. Click and
 * Answer are public delegate fields that the owning adapter assigns, and each invocation carries
 * the holder's current adapter position and bound item.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Model.Users;

namespace SweetApp.Droid.Friends
{
    /// <summary>
    /// A friend request row: the applicant's avatar and name, and a button to answer the request.
    /// </summary>
    public class FriendshipItemHolder : RecyclerView.ViewHolder
    {
        public EventHandler<AdapterItemClickEventArgs<UserProfileRelationship>> Click;
        public EventHandler<AdapterItemClickEventArgs<UserProfileRelationship>> Answer;

        public Context Context { get; set; }

        private UserProfileRelationship _item;
        private TintCircleImageView _avatarImageView;
        private TintTextView _nameTextView;

        public FriendshipItemHolder(Context context, View itemView) : base(itemView)
        {
            Context = context;
            _avatarImageView = itemView.FindViewById<TintCircleImageView>(Resource.Id.friendship_item_avatar_imageview);
            _nameTextView = itemView.FindViewById<TintTextView>(Resource.Id.friendship_item_name_textview);

            // The item is read at tap time, not when the handler is wired, so a recycled holder
            // reports the item from its latest Bind; before any Bind it reports null.
            ItemView.Click += (sender, e) =>
            {
                Click?.Invoke(sender, new AdapterItemClickEventArgs<UserProfileRelationship>(AdapterPosition, _item));
            };
            itemView.FindViewById<TintButton>(Resource.Id.friendship_item_answer_button).Click += (sender, e) =>
            {
                Answer?.Invoke(sender, new AdapterItemClickEventArgs<UserProfileRelationship>(AdapterPosition, _item));
            };
        }

        public void Bind(UserProfileRelationship item)
        {
            _item = item;
            _nameTextView.Text = item.Applicant.FullName;
            // The avatar load is started without being awaited, and gets a placeholder drawable
            // and a background color resource along with the applicant's avatar URL.
            BitmapHelper.SetImageUrlAsync(_avatarImageView, Context, Resource.Drawable.UserAvatarPlaceholder, Resource.Color.app_color_background_grad_1, item.Applicant.AvatarUrl).Forget();
        }
    }
}
