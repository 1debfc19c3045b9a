/*
 * Wraps plain text as content, serialized under the text key; the text itself is both its identity
 * and what GetContent returns.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
	/// <summary>
	/// An implmentation in IContent corresponding to a Text
	/// </summary>
	[DataContract]
	public class ContentText: IContent, IEquatable<IContent>, ICloneable
	{
		internal const string TextDataMemberName = "text";

		[JsonProperty (TextDataMemberName)]
		public string Text {get;set;}
		
		public ContentText()
		{
		}
		
		public ContentText(string text)
		{	
			this.Text = text;
		}
		
		public ContentText(ContentText other)
		{				
			this.Text = other.Text;
		}
		
		public bool Equals(IContent other)
		{
			ContentText anotherText;
			if ((anotherText = other as ContentText) != null)
			{
				// Compares with string.Equals, which is ordinal and case-sensitive; two unset Texts match.
				return string.Equals (this.Text, anotherText.Text);
			}
			
			return false;
		}
		
		public virtual object Clone()
		{
			return new ContentText (this);
		}

		public string GetContent()
		{
			return Text;
		}
	}
}
