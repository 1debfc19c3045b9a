/*
 * Describes a quotation content item with its text, author, first publication and the ids of its
 * categories, mapped to JSON keys by the constants. Equality and GetContent both rest on Id, so
 * two quotes with the same Id match whatever their text.
 */
using System;

using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	[DataContract]
	public class ContentQuote: IContent, IEquatable<IContent>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string ContentDataMemberName = "content";
		internal const string AuthorDataMemberName = "author";
		internal const string FirstPubliDataMemberName = "first_publi";
		internal const string CategoriesDataMemberName = "categories";

		[JsonProperty (IdDataMemberName)]
		public int Id {get;set;}

		[JsonProperty (ContentDataMemberName)]
		public string Content {get;set;}

		[JsonProperty (AuthorDataMemberName)]
		public string Author {get;set;}

		[JsonProperty (FirstPubliDataMemberName)]
		public string FirstPublication {get;set;}

		[JsonProperty (CategoriesDataMemberName)]
		public IList<int> CategoriesIds{get;set;}

		public ContentQuote()
		{
		}

		public ContentQuote(ContentQuote other)
		{				
			this.Id = other.Id;
			this.Content = other.Content;
			this.Author = other.Author;
			this.FirstPublication = other.FirstPublication;
			// The category list (when there is one) is copied into a new List, so changing the clone's
			// list leaves the source's untouched; the other members are assigned directly.
			this.CategoriesIds = other.CategoriesIds == null ? null : new List<int>(other.CategoriesIds);
		}

		public bool Equals(IContent other)
		{
			if (other is ContentQuote) {
				return this.Id == ((ContentQuote)other).Id;
			}

			return false;
		}

		public virtual object Clone()
		{
			return new ContentQuote (this);
		}

		public string GetContent()
		{
			return this.Id.ToString ("D");
		}
	}
}
