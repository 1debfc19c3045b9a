/*
 * Photo page of the onboarding pager. It shows the user's avatar in a circular image view and
 * reports taps through PhotoClicked so the activity can open a picker. The adapter calls
 * SetImageUrlAsync to show the current avatar. The page never blocks advancing, because the photo
 * is optional.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using TordaRix.Droid;
using SweetApp.Api;
using SweetApp.Model;
using ListView = Android.Support.V7.Widget.RecyclerView;
using Android.Graphics.Drawables;
using Refractored.Controls;

namespace SweetApp.Droid.Connection.FirstLoop
{
    public class FirstLoopPhotoPageView : RelativeLayout, IFirstLoopView
    {
        public EventHandler<EventArgs> PhotoClicked;

        CircleImageView _imageView;

        public FirstLoopPhotoPageView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public FirstLoopPhotoPageView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FirstLoopPhotoPageView(Android.Content.Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);
            inflater.Inflate(Resource.Layout.firstloop_photo, this);

            _imageView = FindViewById<CircleImageView>(Resource.Id.imageView);
            // Passes the image view itself as sender so the activity knows which view to draw the
            // picked photo into.
            _imageView.Click += (sender, e) =>
            {
                PhotoClicked?.Invoke(_imageView, new EventArgs());
            };
        }

        /// <summary>
        /// Loads the image at the given URL, showing icon_profile_no_photo as the placeholder;
        /// nothing happens if the view was not found.
        /// </summary>
        public async Task SetImageUrlAsync(string url)
        {
            if (_imageView != null)
            {
                await _imageView.SetImageUrlAsync(Context, Resource.Drawable.icon_profile_no_photo, url);
            }
        }

        public bool canGoNext()
        {
            return true;
        }

        public string ErrorMessage
        {
            get
            {
                return "";
            }
        }
    }
}
