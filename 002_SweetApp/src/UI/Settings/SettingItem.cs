/*
 * Describes one settings row by title key and image name, with an optional category id; Title
 * localizes the key on every read.
 */
using TordaRix;
using Xamarin.Forms;

namespace SweetApp.UI.Settings
{
	public class SettingItem 
	{			
		/// <summary>
		/// Repeats the Id of the SettingsCategory that lists this item in AllCategories.
		/// </summary>
		public long CategoryId {
			get;
			private set;
		}

		public string ImageDescription {
			get;
			private set;
		}
		
		public string TitleKey {
			get;
			private set;
		}

		/// <summary>
		/// This constructor leaves CategoryId at 0.
		/// </summary>
		public SettingItem (string titleKey, string imageDescription)
		{		
			this.TitleKey = titleKey;
			this.ImageDescription = imageDescription;
		}
		
		
		public SettingItem (long categoryId, string titleKey, string imageDescription)
		{
			CategoryId = categoryId;
			TitleKey = titleKey;
			ImageDescription = imageDescription;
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
