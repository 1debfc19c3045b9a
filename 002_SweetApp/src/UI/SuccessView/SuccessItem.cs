/*
 * Lists the achievements shown on the success screen, each with a description key and an image
 * name; the description is localized on every read.
 */
using TordaRix;
using Xamarin.Forms;

namespace SweetApp.UI.SuccessView
{
	/// <summary>
	/// Description of a success.
	/// </summary>
	public class SuccessItem
	{	
		/// <summary>
		/// The array reference is read-only but its elements can still be replaced.
		/// </summary>
		public static readonly SuccessItem[]  Items =
		{
			new SuccessItem(descriptionKey: "sun",
				imageDescription: "sun"),


			new SuccessItem(descriptionKey: "rainbow",
				imageDescription: "rainbow")
		};

		public string ImageDescription {
			get;
			private set;
		}

		public string Description 
		{
			get 
			{
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(this.DescriptionKey);
			}
		}

		public string DescriptionKey 
		{
			get;
			private set;
		}

		public SuccessItem(string descriptionKey, string imageDescription)
		{		
			this.DescriptionKey = descriptionKey;
			this.ImageDescription = imageDescription;
		}	
	}
}
