/*
 * Shows a settings category as a heading row. Each constructor inflates one layout and caches its
 * title control, so Bind only copies a category's title and can rebind the same view many times.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid.UI;
using SweetApp.UI.Settings;

namespace SweetApp.Droid.Settings
{
    public class SettingsHeaderView : LinearLayout
    {
        private SettingsCategory _item;
        private TintTextView _titleTextView;

        public SettingsHeaderView(Context context) : base(context)
        {
            Initialize();
        }

        public SettingsHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SettingsHeaderView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Passing this as root attaches the inflated children directly to this view, so the
            // title lookup below can find them.
            LayoutInflater.From(Context).Inflate(Resource.Layout.settings_header_item, this);
            _titleTextView = FindViewById<TintTextView>(Resource.Id.title);
        }

        public void Bind(SettingsCategory category)
        {
            _item = category;
            _titleTextView.Text = _item.Title;
        }
    }
}
