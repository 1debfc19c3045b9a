/*
 * Supplies the five onboarding pages to the ViewPager, building each view in code from its
 * position and tagging it with that position. The activity uses the tag to find the visible page.
 * The name page is prefilled and the photo page starts loading the avatar from
 * CurrentUserManager's current user. Photo taps are relayed up through PhotoClicked.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Java.Lang;
using SweetApp.Api;
using SweetApp.Model.Users;
using ListView = Android.Support.V7.Widget.RecyclerView;

namespace SweetApp.Droid.Connection.FirstLoop
{
    public class FirstLoopPagerAdapter : PagerAdapter
    {
        Android.Content.Context Context { get; set; }

        /// <summary>
        /// Raised with the photo page's image view as sender, which the activity stores as the
        /// target for the picked image.
        /// </summary>
        public EventHandler<System.EventArgs> PhotoClicked;

        public FirstLoopPagerAdapter(Android.Content.Context context)
        {
            Context = context;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View itemView = null;

            switch (position)
            {
                case 0:
                    itemView = new FirstLoopWelcomePageView(container.Context);
                    break;
                case 1:
                    itemView = new FirstLoopIntroPageView(container.Context);
                    break;
                case 2:
                    FirstLoopNamePageView namePageView = new FirstLoopNamePageView(container.Context);
                    // Null-conditional access leaves the fields empty when there is no current
                    // user or user record.
                    namePageView.FirstName = CurrentUserManager.Instance.CurrentUser?.User?.FirstName;
                    namePageView.LastName = CurrentUserManager.Instance.CurrentUser?.User?.LastName;
                    itemView = namePageView;
                    break;
                case 3:
                    FirstLoopPhotoPageView photoPageView = new FirstLoopPhotoPageView(container.Context);
                    // The avatar load is not awaited, so the page appears at once with a
                    // placeholder until the image arrives.
                    photoPageView.SetImageUrlAsync(CurrentUserManager.Instance.CurrentUser?.AvatarUrl).Forget();
                    photoPageView.PhotoClicked += (sender, e) =>
                    {
                        PhotoClicked?.Invoke(sender, e);
                    };
                    itemView = photoPageView;
                    break;
                case 4:
                    itemView = new FirstLoopEndPageView(container.Context);
                    break;
            }

            // Boxed as a Java Integer so that FindViewWithTag in the activity can match it by
            // position.
            itemView.Tag = Java.Lang.Integer.ValueOf(position);

            var pager = container as ViewPager;
            if (pager != null)
            {
                pager.AddView(itemView);
            }

            return itemView;
        }

        public override int Count
        {
            get
            {
                return 5;
            }
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // PositionNone tells the pager that every page has changed whenever the data set is
            // refreshed, so the views are rebuilt.
            return PagerAdapter.PositionNone;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var pager = container as ViewPager;
            if (pager != null)
            {
                pager.RemoveView(@object as View);
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            // Each page's view is its own key object, which is returned by InstantiateItem.
            return view == @object;
        }
    }
}
