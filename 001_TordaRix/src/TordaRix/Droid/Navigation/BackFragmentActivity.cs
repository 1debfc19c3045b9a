using Android.App;
using Android.Content;
using Android.Runtime;

namespace TordaRix.Droid.Navigation
{
    /// <summary>
    /// BackFragmentActivity
    /// Fragment aware activity to allow handling of back button behavior
    /// with fragments correctly.
    /// </summary>
    public abstract class BackFragmentActivity : Activity
    {
        /// <summary>
        /// Gets or sets the current on back fragment: asked when no fragment of the back stack is current.
        /// </summary>
        /// <value>The current on back fragment.</value>
        public IOnBackFragment CurrentOnBackFragment { get; set; }

        public override void OnBackPressed()
        {
            var currentFragment = (object)this.GetCurrentFragment() ?? CurrentOnBackFragment;

            if (currentFragment != null)
            {
                if (currentFragment is IOnBackFragment onBackFragment)
                {
                    if (onBackFragment.OnBackPressed())
                    {
                        return;
                    }
                }
            }


            base.OnBackPressed();
        }
    }
}
