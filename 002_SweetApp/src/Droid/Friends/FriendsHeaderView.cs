/*
 * Draws a section header for the friends list: a horizontal strip with a left-to-right two-colour
 * gradient background and one title line. Every constructor runs the same setup, and Bind must be
 * called afterwards before any text appears.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;

using TordaRix.Droid.UI;

using Android.Content.Res;

namespace SweetApp.Droid.Friends
{
    public class FriendsHeaderView : LinearLayout
    {
        private string _title;

        private TintTextView _titleTextView;

        public FriendsHeaderView(Context context) : base(context)
        {
            Initialize();
        }

        public FriendsHeaderView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FriendsHeaderView(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Shared by all three constructors, so the view works however Android creates it. The
        /// layout is inflated into this view itself, which is why the title lookup has to come
        /// after the inflation.
        /// </summary>
        private void Initialize()
        {
            LayoutInflater.From(Context).Inflate(Resource.Layout.friends_header_view, this);

            Background = new GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[] { Resources.GetColorCompat(Resource.Color.app_color_background_grad_1, Context.Theme), Resources.GetColorCompat(Resource.Color.app_color_background_grad_2, Context.Theme) });
            _titleTextView = FindViewById<TintTextView>(Resource.Id.title_textview);
        }

        public void Bind(string title)
        {
            _title = title;
            _titleTextView.Text = _title;
        }
    }
}
