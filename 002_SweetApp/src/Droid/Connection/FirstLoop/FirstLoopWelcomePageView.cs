/*
 * First onboarding page. It inflates the firstloop_welcome layout into itself and implements
 * IFirstLoopView so that advancing is always allowed. All three constructors route through
 * Initialize, so creating it from code or from XML gives the same content.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using SweetApp.Api;
using SweetApp.Model;
using ListView = Android.Support.V7.Widget.RecyclerView;
using Android.Graphics.Drawables;
using Refractored.Controls;

namespace SweetApp.Droid.Connection.FirstLoop
{
    public class FirstLoopWelcomePageView : RelativeLayout, IFirstLoopView
    {
        public FirstLoopWelcomePageView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public FirstLoopWelcomePageView(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FirstLoopWelcomePageView(Android.Content.Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);
            inflater.Inflate(Resource.Layout.firstloop_welcome, this);
        }

        /// <summary>
        /// The welcome page takes no input, so it never holds the user back.
        /// </summary>
        public bool canGoNext()
        {
            return true;
        }

        /// <summary>
        /// Empty because canGoNext always succeeds; the activity only shows this after a failed
        /// check.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return "";
            }
        }
    }
}
