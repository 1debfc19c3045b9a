/*
 * Shows one setting as a row with its icon and title. Every constructor inflates the row layout
 * and caches both controls, and BindWithItem later fills them from a setting, so one view can be
 * rebound to different settings.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid.UI;
using SweetApp.UI.Settings;

namespace SweetApp.Droid.Settings
{
    public class SettingsItemView : LinearLayout
    {
        private SettingItem _item;
        private TintImageView _iconImageView;
        private TintTextView _nameTextView;

        public SettingsItemView(Context context) : base(context)
        {
            Initialize();
        }

        public SettingsItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SettingsItemView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Inflating with this as root attaches the row's controls to the view itself, which
            // the lookups below rely on.
            LayoutInflater.From(Context).Inflate(Resource.Layout.settings_item, this);
            
            _iconImageView = FindViewById<TintImageView>(Resource.Id.icon);
            _nameTextView = FindViewById<TintTextView>(Resource.Id.name);
        }

        public void BindWithItem(SettingItem item)
        {
            _item = item;

            _nameTextView.Text = _item.Title;
            _iconImageView.SetImageResource(Resources.GetIdentifier(item.ImageDescription, "drawable", Context.PackageName));
        }
    }
}
