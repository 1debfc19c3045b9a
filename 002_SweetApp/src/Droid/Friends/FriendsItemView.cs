/*
 * Renders one friend row: a round avatar, the person's full name and an indicator icon shown only
 * for NAS users. The constructors only inflate the layout and look up the child views. The row
 * shows data once BindWithItem is called, and because the same view can be bound again, every
 * field is overwritten on each bind.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using TordaRix.Droid;
using TordaRix.Droid.UI;

using SweetApp.Model.Users;
using SweetApp.Api;
using Android.Content.Res;
using Android.Graphics.Drawables;
using System.Threading.Tasks;

namespace SweetApp.Droid.Friends
{
    public class FriendsItemView : LinearLayout
    {
        private UserProfilePublic _item;

        private TintCircleImageView _avatarImageView;
        private TintTextView _nameTextView;
        private TintImageView _nasImageView;

        public FriendsItemView(Context context) : base(context)
        {
            Initialize();
        }

        public FriendsItemView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FriendsItemView(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            LayoutInflater.From(Context).Inflate(Resource.Layout.friends_item_view, this);

            _avatarImageView = FindViewById<TintCircleImageView>(Resource.Id.avatar_imageview);
            _nameTextView = FindViewById<TintTextView>(Resource.Id.name_textview);
            _nasImageView = FindViewById<TintImageView>(Resource.Id.nas_imageview);
        }

        /// <summary>
        /// The avatar load runs in the background and is not awaited, so binding returns at once
        /// and the placeholder drawable shows until the image arrives. The indicator uses Gone
        /// rather than Invisible, so a non-NAS row leaves no empty gap.
        /// </summary>
        public void BindWithItem(UserProfilePublic item)
        {
            _item = item;

            _nameTextView.Text = _item.FullName;
            BitmapHelper.SetImageUrlAsync(_avatarImageView, Context, Resource.Drawable.UserAvatarPlaceholder, Resource.Color.app_color_background_grad_1, item.AvatarUrl).Forget();
            _nasImageView.Visibility = item.NAS ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
