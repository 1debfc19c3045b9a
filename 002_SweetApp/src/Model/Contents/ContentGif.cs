/*
 * Represents message content that points to a GIF by its id. JSON carries only that id, under the
 * "id" name. GetDataAsync fetches the GIF details through GiphyHelper on first use and keeps them
 * in _data. Copies and clones take only the id, so each copy fetches its details again.
 */
using GiphyDotNet.Model.GiphyImage;
using Newtonsoft.Json;
using SweetApp.Helpers;
using System;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace SweetApp.Model.Contents
{
    [DataContract]
    public class ContentGif : IContent
    {
        internal const string IdDataMemberName = "id";
        [JsonProperty(IdDataMemberName)]
        public string Id { get; set; }

        [JsonIgnore]
        private Data _data;

        public ContentGif()
        {
        }

        public ContentGif(string id)
        {
            Id = id;
        }

        public ContentGif(Data data)
        {
            _data = data;
            Id = _data.Id;            
        }

        public ContentGif(ContentGif other)
        {
            Id = other.Id;
            _data = null;
        }

        /// <summary>
        /// Equality rests on Id alone; any other content type, and null, throws instead of
        /// returning false.
        /// </summary>
        public bool Equals(IContent other)
        {
            var otherContentGif = other as ContentGif;
            if (otherContentGif != null)
            {
                return Id == otherContentGif.Id;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public virtual object Clone()
        {
            return new ContentGif(this);
        }

        public string GetContent()
        {
            return Id;
        }

        /// <summary>
        /// A null result leaves _data empty, so the next call fetches again; the helper is disposed
        /// only after the awaited fetch completes.
        /// </summary>
        public async Task<Data> GetDataAsync()
        {
            if (_data == null)
            {
                using (var giphyHelper = new GiphyHelper())
                {
                    _data = await giphyHelper.GetById(Id);                    
                }                
            }
            return _data;
        }
    }
}
