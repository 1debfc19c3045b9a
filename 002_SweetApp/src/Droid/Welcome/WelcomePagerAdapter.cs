/*
 * Supplies the three intro pages of the welcome screen. Each position picks an onboarding image
 * and its caption, which are bound into a WelcomePageView created in code and added straight to
 * the pager. Pages are recreated whenever the data set changes, and each view is its own key.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Java.Lang;
using SweetApp.Api;
using SweetApp.Model.Users;
using ListView = Android.Support.V7.Widget.RecyclerView;

namespace SweetApp.Droid.Welcome
{
    public class WelcomePagerAdapter : PagerAdapter
    {
        private Context Context { get; set; }

        public WelcomePagerAdapter(Context context)
        {
            Context = context;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // A new view is created for every request; DestroyItem removes it when the pager drops
            // the page.
            WelcomePageView view = new WelcomePageView(container.Context);

            int imageResId = 0;
            int textResId = 0;
            switch (position)
            {
                case 0:
                    imageResId = Resource.Drawable.onboarding_1;
                    textResId = Resource.String.welcome_onboarding_1;
                    break;
                case 1:
                    imageResId = Resource.Drawable.onboarding_2;
                    textResId = Resource.String.welcome_onboarding_2;
                    break;
                case 2:
                    imageResId = Resource.Drawable.onboarding_3;
                    textResId = Resource.String.welcome_onboarding_3;
                    break;
            }
            // Positions 0 to 2 bind onboarding_1 to onboarding_3 together with the matching
            // welcome_onboarding string.
            view.BindView(imageResId, textResId);

            var pager = container as ViewPager;
            if (pager != null)
            {
                pager.AddView(view);
            }

            return view;
        }

        public override int Count
        {
            get
            {
                // Must match the three cases above and the last-page check in
                // WelcomeActivity.HandleNextClick.
                return 3;
            }
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // PositionNone makes the pager rebuild every page when the data set is refreshed.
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
            return view == @object;
        }
    }
}
