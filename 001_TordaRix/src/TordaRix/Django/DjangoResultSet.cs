/*
 * Holds one page of a paged list response. The data member names bind the properties to the count,
 * next, previous and results fields, while PageIndex is excluded and set by the client.
 */
using System;
using System.Runtime.Serialization;

namespace TordaRix.Django
{
    [DataContract]
    public sealed class DjangoResultSet<TItem>
    {
        [DataMember(Name = "count")]
        public int TotalCount { get; set; }

        [IgnoreDataMember]
        public int PageIndex { get; set; }

        [DataMember(Name = "next")]
        public Uri NextPageUrl { get; set; }

        [DataMember(Name = "previous")]
        public Uri PreviousPageUrl { get; set; }

        [DataMember(Name = "results")]
        public TItem[] Items { get; set; }
    }
}
