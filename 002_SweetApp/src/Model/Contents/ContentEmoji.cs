/*
 * Holds an emoji content item, serialized to JSON as id, name and pic. Equality holds only against
 * another ContentEmoji with the same Id, and GetContent sends that Id as text.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	[DataContract]
	public class ContentEmoji: IContent, IEquatable<IContent>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string NameDataMemberName= "name";
		internal const string UrlDataMemberName= "pic";

		[JsonProperty (IdDataMemberName)]
		public int Id {get;set;}

		[JsonProperty (NameDataMemberName)]
		public string Name {get;set;}

		[JsonProperty (UrlDataMemberName)]
		public string URL {get;set;}
		
		public ContentEmoji()
		{
		}
		
		public ContentEmoji(ContentEmoji other)
		{				
			this.Id = other.Id;
			this.Name = other.Name;
			this.URL = other.URL;
		}
		
		public bool Equals(IContent other)
		{
			if (other == null) {
				return false;
			} else if (other is ContentEmoji) {
				return this.Id == ((ContentEmoji)other).Id;
			}

			return false;
		}

		public virtual object Clone()
		{
			return new ContentEmoji (this);
		}

		public string GetContent()
		{
			// Format "D" writes plain decimal digits, with a leading minus sign for negatives: Id
			// 42 gives "42".
			return this.Id.ToString ("D");
		}
	}
}
