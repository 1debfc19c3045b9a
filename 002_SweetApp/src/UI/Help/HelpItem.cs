/*
 * Defines the entries of the help screen as a fixed static tree of HelpItem objects, each naming
 * an image and localization keys. The title and content texts are looked up on every read through
 * the ILocalizableString service from DependencyService, so only keys are stored.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using TordaRix;
using Xamarin.Forms;

namespace SweetApp.UI.Help
{
	public class HelpItem
	{	
		/// <summary>
		/// Top-level entries carry a content key with an empty title key; the home entry also has
		/// three sub-items that carry a title key and an empty content key.
		/// </summary>
		public static readonly IList<HelpItem> AllHelpItems = 
			new List<HelpItem>
				{
					new HelpItem (imageDescription: "filter_public_on",
						titleKey: "",
						contentKey: "help_filter"),
					new HelpItem (imageDescription: "tab_home",
						titleKey: "",
						contentKey: "help_home",
						contents: new List<HelpItem>{
							new HelpItem (imageDescription: "eval_user_heart",
								titleKey: "help_home_eval",
								contentKey: ""),
							new HelpItem (imageDescription: "resweet_empty",
								titleKey: "help_home_answer",
								contentKey: ""),
							new HelpItem (imageDescription: "btn_global_mark",
								titleKey: "help_home_global_mark",
								contentKey: "")})
					,
					new HelpItem (imageDescription: "tab_friends",
						titleKey: "",
						contentKey: "help_friends"),
					new HelpItem (imageDescription: "sad",
						titleKey: "",
						contentKey: "help_nas"),
					new HelpItem (imageDescription: "eval_user_heart",
						titleKey: "",
						contentKey: "help_eval"),
					new HelpItem (imageDescription: "tab_add",
						titleKey: "",
						contentKey: "help_new_sweet"),
					new HelpItem (imageDescription: "ic_phonelink_ring_black_24dp",
						titleKey: "",
						contentKey: "help_notifs"),
					new HelpItem (imageDescription: "ic_share_black_24dp",
						titleKey: "",
						contentKey: "help_share"),
					new HelpItem (imageDescription: "ic_star_black_24dp",
						titleKey: "",
						contentKey: "help_note_app"),
					new HelpItem(imageDescription:"logo",
						titleKey:"",
						contentKey:"help_global")
				};
		
		public string ImageDescription {
			get;
			private set;
		}
		
		public string TitleKey {
			get;
			private set;
		}
		
		public string ContentKey {
			get;
			private set;
		}
		
		/// <summary>
		/// Null for entries built without contents, so check before iterating.
		/// </summary>
		public IList<HelpItem> SubItems {
			get;
			private set;
		}

		/// <summary>
		/// IsSubItem and NeedsSeparator are never set by the constructor or the static list, so
		/// they start false until assigned.
		/// </summary>
		public bool IsSubItem {
			get;
			set;
		}

		public bool NeedsSeparator {
			get;
			set;
		}
		
		/// <summary>
		/// The contents argument is stored as given, not copied.
		/// </summary>
		public HelpItem(string imageDescription, string titleKey, string contentKey, IList<HelpItem> contents = null)
		{		
			this.TitleKey = titleKey;
			this.ImageDescription = imageDescription;
			this.ContentKey = contentKey;
			this.SubItems = contents;
		}	
		
		public string Title {
			get
			{
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(this.TitleKey);
			}
		}

		public string Content {
			get
			{
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString(this.ContentKey);
			}
		}
	}
}
