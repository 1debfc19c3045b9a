/*
 * Names a quote category by Id, serialized as id and name. Equals compares only Id, and Clone
 * copies both members through the copy constructor.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	[DataContract]
	public class ContentQuoteCategory: IEquatable<ContentQuoteCategory>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string NameDataMemberName = "name";

		[JsonProperty (IdDataMemberName)]
		public int Id {get;set;}

		[JsonProperty (NameDataMemberName)]
		public string Name {get;set;}

		public ContentQuoteCategory()
		{
		}

		public ContentQuoteCategory(ContentQuoteCategory other)
		{				
			this.Id = other.Id;
			this.Name = other.Name;
		}

		public bool Equals(ContentQuoteCategory other)
		{
			// Two categories with the same Id but different names count as equal.
			return this.Id == other.Id;
		}

		public virtual object Clone()
		{
			return new ContentQuoteCategory(this);
		}
	}
}
