/*
 * The settings tab: the rows of SettingsCategory.AllCategories under their category headers. Each
 * row does its job: change the password, choose the notifications, read the help, rate or share
 * the app, read the privacy policy, or log out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Droid.Connection;
using SweetApp.Droid.Main;
using SweetApp.Model.Users;
using SweetApp.UI;
using SweetApp.UI.Help;
using SweetApp.UI.Settings;
using com.refractored.components.stickylistheaders;

namespace SweetApp.Droid.Settings
{
    /// <summary>
    /// Shows every row of SettingsCategory.AllCategories in one flat sticky-header list, and turns
    /// a tap on a row into the dialog, screen or external app for that row.
    /// </summary>
    public class SettingsFragment : Fragment
    {
        StickyListHeadersListView _listView;
        SettingsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.settings_fragment, container, false);

            _listView = view.FindViewById<StickyListHeadersListView>(Resource.Id.settings_fragment_listview);
            // The adapter fixes its rows when it is built, so this one instance serves both the
            // list and the click handler below.
            _adapter = new SettingsAdapter(Activity);
            _listView.Adapter = _adapter;
            _listView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // The click position is used as an index into the adapter, so the row passed on is
                // the one the adapter put at that position.
                ItemClicked(_adapter[e.Position]);
            };

            return view;
        }

        void ItemClicked(SettingItem item)
        {
            // Rows are dispatched by their TitleKey string; a row whose key matches none of these
            // cases does nothing when tapped.
            switch (item.TitleKey)
            {
                case "setting_change_password":
                    ShowChangePassword();
                    break;
                case "setting_push_notifications":
                    ShowNotificationSettings();
                    break;
                case "setting_help":
                    ShowHelp();
                    break;
                case "setting_note":
                    // Opens this app's Play Store page by building its URL from the running
                    // package name.
                    StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + Activity.PackageName)));
                    break;
                case "setting_share":
                    var shareIntent = Activity.GetShareIntentExcludingCurrentApp();
                    // When the helper returns null, there is nothing to start and the tap has no
                    // effect.
                    if (shareIntent != null)
                    {
                        StartActivity(shareIntent);
                    }
                    break;
                case "setting_confidential":
                    StartActivity(LegalActivity.CreateIntent(Activity, LegalType.Confidential));
                    break;
                case "setting_logout":
                    ShowLogout();
                    break;
            }
        }

        #region Change password

        void ShowChangePassword()
        {
            // The layout is inflated with no parent because the dialog hosts it through SetView.
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.change_pwd_fragment, null);
            var currentEditText = view.FindViewById<TintEditText>(Resource.Id.change_pwd_current_pwd_edittext);
            var newEditText = view.FindViewById<TintEditText>(Resource.Id.change_pwd_new_pwd_edittext);
            var confirmationEditText = view.FindViewById<TintEditText>(Resource.Id.change_pwd_conf_pwd_edittext);

            var builder = new AlertDialog.Builder(new ContextThemeWrapper(Activity, Resource.Style.MyDialogTheme));
            builder.SetTitle(Resource.String.change_password_title);
            builder.SetView(view);
            builder.SetNegativeButton(Resource.String.cancel, (negSender, negE) => { });
            builder.SetPositiveButton(Resource.String.save, (posSender, posE) =>
            {
                // The three fields are read when Save is tapped, not when the dialog is built, so
                // the typed values are the ones sent.
                ChangePassword(currentEditText.Text, newEditText.Text, confirmationEditText.Text).Forget();
            });
            builder.Show();
        }

        /// <summary>
        /// Checks locally before any network call: the current password first, then the new one.
        /// With "a", "b" and "c", the mismatch toast shows and nothing is sent. An empty new
        /// password with an empty confirmation also gets the mismatch toast.
        /// </summary>
        async Task ChangePassword(string currentPassword, string newPassword, string confirmation)
        {
            if (currentPassword.IsNullOrEmpty())
            {
                Toast.MakeText(Activity, Resource.String.change_password_old_required, ToastLength.Short).Show();
                return;
            }
            if (newPassword.IsNullOrEmpty() || newPassword != confirmation)
            {
                Toast.MakeText(Activity, Resource.String.change_password_doesnt_match, ToastLength.Short).Show();
                return;
            }

            // Only input that passes both checks reaches the web service, which is sent the
            // current and new passwords.
            await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
            {
                await client.PatchNewPassword(currentPassword, newPassword);
            });
        }

        #endregion

        #region Notifications

        void ShowNotificationSettings()
        {
            // The dialog edits the object returned by Clone. Only Save passes it on through
            // SaveNotificationSettings, and Cancel simply drops it.
            var newUser = (UserProfilePrivate)CurrentUserManager.Instance.CurrentUser.Clone();
            var items = newUser.GetNotificationItems();

            var builder = new AlertDialog.Builder(new ContextThemeWrapper(Activity, Resource.Style.MyDialogTheme));
            builder.SetTitle(Resource.String.setting_push_notifications);
            // Both arrays are built from the same items list in the same order, so e.Which in the
            // callback indexes that list directly.
            builder.SetMultiChoiceItems(items.Select(i => i.Name).ToArray(), items.Select(i => i.IsActive).ToArray(), (sender, e) =>
            {
                // A toggle only changes the item in memory; nothing reaches the user object until
                // Save.
                items[e.Which].IsActive = e.IsChecked;
            });
            builder.SetNegativeButton(Resource.String.cancel, (negSender, negE) => { });
            builder.SetPositiveButton(Resource.String.save, (posSender, posE) =>
            {
                SaveNotificationSettings(newUser, items).Forget();
            });
            builder.Show();
        }

        async Task SaveNotificationSettings(UserProfilePrivate newUser, IList<NotificationSettingsItem> items)
        {
            foreach (var item in items)
            {
                // Each item, changed or not, is applied to the cloned user before the update is
                // sent.
                newUser.Update(item);
            }

            await ApiHelper.ProcessWSCall(Activity, ApiHelper.HudShowOption.ShowDismiss, "", async client =>
            {
                await CurrentUserManager.Instance.UpdateWithNewUserAsync(newUser);
            });
        }

        #endregion

        #region Help and log out

        void ShowHelp()
        {
            // Top-level entries carry a content text, their sub-items a title.
            var text = new StringBuilder();
            // Each entry becomes its content line, then one "- title" line per sub-item, then a
            // blank line. An entry with content "X" and sub-items "A" and "B" gives "X", "- A", "-
            // B" and an empty line. A null SubItems counts as none, and the closing Trim drops the
            // trailing blank lines.
            foreach (var item in HelpItem.AllHelpItems)
            {
                text.AppendLine(item.Content);
                foreach (var subItem in item.SubItems ?? new List<HelpItem>())
                {
                    text.AppendLine("- " + subItem.Title);
                }
                text.AppendLine();
            }

            var builder = new AlertDialog.Builder(new ContextThemeWrapper(Activity, Resource.Style.MyDialogTheme));
            builder.SetTitle(Resource.String.help_title);
            builder.SetMessage(text.ToString().Trim());
            builder.SetPositiveButton(Resource.String.ok, (posSender, posE) => { });
            builder.Show();
        }

        void ShowLogout()
        {
            var builder = new AlertDialog.Builder(new ContextThemeWrapper(Activity, Resource.Style.MyDialogTheme));
            builder.SetMessage(Resource.String.logout_confirmation);
            builder.SetNegativeButton(Resource.String.cancel, (negSender, negE) => { });
            builder.SetPositiveButton(Resource.String.logout_confirmation_button, (posSender, posE) =>
            {
                Logout().Forget();
            });
            builder.Show();
        }

        async Task Logout()
        {
            // Activity is read once, before the await, so the same activity starts the next screen
            // and finishes afterwards. A fragment's Activity property becomes null once it is
            // detached.
            var activity = Activity;
            await CurrentUserManager.Instance.LogoutAsync();

            var intent = ConnectionActivity.CreateIntent(activity);
            // With ClearTop, when a ConnectionActivity is already on the back stack, the
            // activities above it are finished instead of a second copy being stacked.
            intent.AddFlags(ActivityFlags.ClearTop);
            activity.StartActivity(intent);
            activity.Finish();
        }

        #endregion
    }

    /// <summary>
    /// Feeds the sticky-header list: items are the rows of all categories flattened in category
    /// order. A row's category id is its header id, so a run of rows with the same id shares one
    /// header.
    /// </summary>
    public class SettingsAdapter : BaseAdapter<SettingItem>, IStickyListHeadersAdapter
    {
        readonly Context _context;
        /// <summary>
        /// Computed once per adapter from the static category list, so the rows do not change while
        /// the adapter lives.
        /// </summary>
        readonly SettingItem[] _items = SettingsCategory.AllCategories.SelectMany(c => c.Items).ToArray();

        public SettingsAdapter(Context context)
        {
            _context = context;
        }

        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            var headerView = (convertView as SettingsHeaderView) ?? new SettingsHeaderView(_context);
            // Looks up the category whose Id equals the row's CategoryId; First throws
            // InvalidOperationException when no category has that id.
            headerView.Bind(SettingsCategory.AllCategories.First(c => c.Id == _items[position].CategoryId));
            return headerView;
        }

        public long GetHeaderId(int position)
        {
            return _items[position].CategoryId;
        }

        public override int Count => _items.Length;

        public override SettingItem this[int position] => _items[position];

        /// <summary>
        /// The position doubles as the row id, which holds because the row array never changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled view is reused only when it is a SettingsItemView; any other view or null
            // gets a new one, which is then bound to the row.
            var itemView = (convertView as SettingsItemView) ?? new SettingsItemView(_context);
            itemView.BindWithItem(_items[position]);
            return itemView;
        }
    }
}
