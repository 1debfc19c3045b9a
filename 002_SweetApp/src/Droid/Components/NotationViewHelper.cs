using Android.Content.Res;
using TordaRix.Droid;
using TordaRix.Droid.UI;

namespace SweetApp.Droid.Components
{
    public static class NotationViewHelper
    {
        /// <summary>
        /// Shows a mark on the gauge, and in the label if any; a null or negative mark means "not
        /// marked yet". A global mark (the average of all marks) is shown in turquoise, the user's own
        /// mark in violet.
        /// </summary>
        public static void UpdateWithProgress(this NotationView view, decimal? mark, TintTextView label = null, bool global = false)
        {
            var hasMark = mark != null && mark >= 0;
            if (hasMark)
            {
                view.Progress = (int)System.Math.Round(mark.Value);
            }
            view.HasMark = hasMark;

            var color = view.Resources.GetColorStateListCompat(global ? Resource.Color.turquoise : Resource.Color.colorViolet, view.Context.Theme);
            view.FindViewById<TintTextView>(Resource.Id.notationview_percent_textview).SetTextColor(color);
            if (label != null)
            {
                label.Text = hasMark ? _.sf(Resource.String.text_percent, view.Progress.ToString("D")) : "";
                label.SetTextColor(color);
            }
        }
    }
}
