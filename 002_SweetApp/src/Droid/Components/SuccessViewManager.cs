using System;
using Android.App;
using Android.Views;
using Android.Views.Animations;
using TordaRix.Droid.UI;
using SweetApp.UI.SuccessView;

namespace SweetApp.Droid.Components
{
    /// <summary>
    /// Congratulates the user after a new sweet: one of the success items, picked at random, fades in
    /// over the screen and goes away after a short while or on a tap.
    /// </summary>
    public static class SuccessViewManager
    {
        private const int DisplayDuration = 2500;
        private static readonly Random Random = new Random();

        public static void ShowRandomView(Activity activity)
        {
            var item = SuccessItem.Items[Random.Next(SuccessItem.Items.Length)];

            var rootView = activity.FindViewById<ViewGroup>(Android.Resource.Id.Content);
            var view = activity.LayoutInflater.Inflate(Resource.Layout.success_view, rootView, false);
            view.FindViewById<TintImageView>(Resource.Id.success_view_imageview).SetImageResource(
                activity.Resources.GetIdentifier(item.ImageDescription, "drawable", activity.PackageName));
            view.FindViewById<TintTextView>(Resource.Id.success_view_textview).Text = item.Description;
            view.Click += (sender, e) => view.RemoveFromParent();
            rootView.AddView(view);

            var fadeIn = new AlphaAnimation(0, 1);
            fadeIn.Duration = activity.Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime);
            view.StartAnimation(fadeIn);
            view.PostDelayed(() => view.RemoveFromParent(), DisplayDuration);
        }
    }
}
