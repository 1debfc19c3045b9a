/*
 * Defines the settings screen as two fixed categories, configuration with id 0 and about with id
 * 1, each holding its SettingItem rows. Titles are localization keys resolved on every read of
 * Title.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace SweetApp.UI.Settings {
	public class SettingsCategory 
	{
		public static readonly IList<SettingsCategory> AllCategories = new List<SettingsCategory> {
			new SettingsCategory (0,"settings_configuration") {
				// Each item repeats its category's id, so moving an item to another category means
				// changing that number too.
				Items = new List<SettingItem>() {
					new SettingItem(0, "setting_change_password", "ic_lock_outline_black_24dp"),
					new SettingItem(0, "setting_push_notifications", "ic_phonelink_ring_black_24dp")
				}
			},
			new SettingsCategory (1,"settings_about") {
				Items = new List<SettingItem>() {
					new SettingItem(1, "setting_help", "ic_help_outline_black_24dp"),
					new SettingItem(1, "setting_note", "ic_star_black_24dp"),
					new SettingItem(1, "setting_share", "ic_share_black_24dp"),
					new SettingItem(1, "setting_confidential", "ic_security_black_24dp"),
					new SettingItem(1, "setting_logout", "ic_power_settings_new_black_24dp")
				}
			}
		};
			
		public long Id 
		{
			get;
			private set;
		}

		public string TitleKey 
		{
			get;
			private set;
		}

		public IList<SettingItem> Items 
		{
			get;
			set;
		}

		/// <summary>
		/// Leaves Id at 0, the same id as the configuration category.
		/// </summary>
		public SettingsCategory (string titleKey)
		{
			this.TitleKey = titleKey;
		}

		public SettingsCategory (long id, string titleKey)
		{
			this.Id = id;
			this.TitleKey = titleKey;
		}

		public string Title 
		{
			get 
			{
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(this.TitleKey);
			}
		}
	}
}
