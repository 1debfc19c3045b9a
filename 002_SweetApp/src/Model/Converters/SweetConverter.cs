/*
 * Chooses the concrete type during JSON deserialization: objects that have a "messages_number"
 * field become SweetParent, and all others become a plain Sweet.
 */
using TordaRix.Newtonsoft.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SweetApp.Model.Sweets;
using System;

namespace SweetApp.Model.Converters
{
	public class SweetConverter : JsonCreationConverter<Sweet>
	{
		protected override Sweet Create(Type objectType, JObject jObject)
		{
			if (jObject.FieldExists("messages_number"))
				return new SweetParent();
			else
				return new Sweet();
		}

	}
}
