/*
 * Represents a shared link with its URL and preview title, description, favicon and image, mapped
 * to JSON keys by the constants. Unlike the other contents, GetContent returns the URL rather than
 * the Id.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	/// <summary>
	/// An implmentation in IContent corresponding to a Link
	/// </summary>
	[DataContract]
	public class ContentLink: IContent, IEquatable<IContent>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string URLDataMemberName= "url";
		internal const string TitleDataMemberName = "title";
		internal const string DescriptionDataMemberName = "description";
		internal const string FaviconURLDataMemberName = "favicon";
		internal const string ImageURLDataMemberName = "image";
		
		[JsonProperty (IdDataMemberName)]
		public int? Id {get;set;}
		
		[JsonProperty (URLDataMemberName)]
		public string URL {get;set;}
		
		[JsonProperty (TitleDataMemberName)]
		public string Title{get;set;}
		
		[JsonProperty (DescriptionDataMemberName)]
		public string Description {get;set;}
		
		[JsonProperty (FaviconURLDataMemberName)]
		public string FaviconURL {get;set;}
		
		[JsonProperty (ImageURLDataMemberName)]
		public string ImageURL {get;set;}
		
		public ContentLink()
		{
		}
		
		/// <summary>
		/// Assigns every member directly; all are strings or a nullable int.
		/// </summary>
		public ContentLink(ContentLink other)
		{				
			this.Id = other.Id;
			this.URL = other.URL;
			this.Title = other.Title;
			this.Description = other.Description;
			this.FaviconURL = other.FaviconURL;
			this.ImageURL = other.ImageURL;
		}
		
		public bool Equals(IContent other)
		{
			// Compares nullable Ids with lifted ==: null never equals a value, and two links
			// without ids (not yet saved) match only with the same URL.
			if (other is ContentLink) {
				return this.Id == ((ContentLink)other).Id && (this.Id != null || this.URL == ((ContentLink)other).URL);
			}
			
			return false;
		}
		
		public virtual object Clone()
		{
			return new ContentLink (this);
		}
		
		public string GetContent() 
		{
			return this.URL;
		}
	}
}
