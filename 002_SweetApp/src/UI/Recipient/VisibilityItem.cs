/*
 * Presents sweet visibilities as recipient choices, one shared instance per visibility. Each
 * instance registers itself in a static dictionary when built, and the explicit cast from
 * SweetVisibility returns that instance; title and details text are localized from keys built on
 * the visibility's description key.
 */
using System;


using Xamarin.Forms;

using SweetApp.Model.Users;
using SweetApp.Model.Sweets;
using System.Collections.Generic;

namespace SweetApp.UI.Recipient
{
	/// <summary>
	/// This object represent an element that will be attached to an ISweet.Visibility property
	/// </summary>
	public class VisibilityItem : IRecipientItem, IEquatable<IRecipientItem>
	{
		/// <summary>
		/// Must stay declared before Public and Internal: static fields initialize in text order,
		/// and their constructors write into this dictionary.
		/// </summary>
		private static readonly IDictionary<SweetVisibility,VisibilityItem> _instances = new Dictionary<SweetVisibility, VisibilityItem> ();

		public static readonly VisibilityItem Public = new VisibilityItem (SweetVisibility.Public, "visibility_public");

		public static readonly VisibilityItem Internal = new VisibilityItem (SweetVisibility.Internal, "visibility_friends");

		private readonly SweetVisibility _visibility;

		private readonly string _imageDescription;

		/// <summary>
		/// Private, so the two static fields are the only instances.
		/// </summary>
		private VisibilityItem (SweetVisibility visibility, string imageName)
		{				
			this._visibility = visibility;
			this._imageDescription = imageName;
			_instances [visibility] = this;
		}

		/// <summary>
		/// Only Public and Internal are registered, so casting any other SweetVisibility throws
		/// InvalidCastException.
		/// </summary>
		public static explicit operator VisibilityItem(SweetVisibility visibility)
		{
			VisibilityItem item;
			if (_instances.TryGetValue (visibility, out item)) {
				return item;
			}

			throw new InvalidCastException ();
		}

		/// <summary>
		/// Gets the visibility,
		/// </summary>
		/// <value>The value.</value> 
		public SweetVisibility Visibility {
			get {
				return _visibility;
			}
		}

		/// <summary>
		/// Gets the name of the image.
		/// </summary>
		/// <value>The name of the image.</value>
		public string ImageDescription {
			get {
				return this._imageDescription;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is local.
		/// </summary>
		/// <value><c>true</c> if this instance is local; otherwise, <c>false</c>.</value>
		public bool IsLocal {
			get {
				return true;
			}
		}

		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		public string RecipientTitle {
			// If the description key is k, the lookup key is k_title; a visibility without a
			// Description attribute gives _title.
			get {
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString (string.Format ("{0}_title", this.Visibility.ToDescriptionKeyString ()));
			}
		}

		/// <summary>
		/// Gets the detail.
		/// </summary>
		/// <value>The detail.</value>
		public string RecipientDetails {
			get {
				return DependencyService.Get<TordaRix.ILocalizableString> ().LocalizedString (string.Format ("{0}_details", this.Visibility.ToDescriptionKeyString ()));
			}
		}

		/// <summary>
		/// Gets null, since this instance is not a group of recipients
		/// </summary>
		/// <value>The recipients.</value>
		public UserProfilePublicGroup Recipients 
		{
			get 
			{
				return null;
			}
		}

		/// <summary>
		/// Matches any IRecipientItem with the same Visibility, including items of other types.
		/// </summary>
		public bool Equals(IRecipientItem other) 
		{
			return other != null && other.Visibility == this.Visibility;
		}
	}
}
