/*
 * Represents a photo held by Id and image URL, or as raw bytes that are left out of JSON; the url
 * and byte constructors set Id to -1, which Equals reads as no id.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	/// <summary>
	/// An implmentation in IContent corresponding to a Photo
	/// </summary>
	[DataContract]
	public class ContentPhoto: IContent, IEquatable<IContent>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string ImageDataMemberName= "image";
		
		[JsonProperty (IdDataMemberName)]
		public int Id {get;set;}
		
		[JsonProperty (ImageDataMemberName)]
		public string ImageURL {get;set;}
		
		[JsonIgnore]
		public byte[] Data{get;set;}

		public ContentPhoto()
		{
		}
		
		public ContentPhoto(string url)
		{	
			this.Id = -1;
			this.ImageURL = url;
		}
		
		public ContentPhoto(byte[] data)
		{		
			this.Id = -1;
			this.Data = data;
		}
		
		public ContentPhoto(ContentPhoto other)
		{				
			this.Id = other.Id;
			this.ImageURL = other.ImageURL;
			// Copies the byte array into a new one, keeping null as null.
			this.Data = other.Data?.Clone() as byte[];
		}

		public bool Equals(IContent other)
		{
			var otherPhoto = other as ContentPhoto;

			if (otherPhoto != null) 
			{
				// Ids are compared only when both are set; otherwise ImageURL decides, e.g. Id 5
				// against Id -1 with the same URL is equal, and a null URL on this photo never
				// matches.
				if (this.Id != -1 && otherPhoto.Id != -1) 
				{
					return this.Id == otherPhoto.Id;
				} 
				else 
				{
					return this.ImageURL != null && this.ImageURL.Equals(otherPhoto.ImageURL);
				}
			}
			
			return false;
		}
		
		public virtual object Clone()
		{
			return new ContentPhoto (this);
		}

		public string GetContent()
		{
			return this.Id.ToString ("D");
		}
	}
}
