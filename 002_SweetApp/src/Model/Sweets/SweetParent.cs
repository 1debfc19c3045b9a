/*
 * A sweet that also carries its number of messages, used where the timeline shows a parent
 * message. It chains to Sweet for copying, updating, serializing and populating, adding only the
 * messages_number key. It also turns on the buttons and visibility display flags.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics.CodeAnalysis;
using TordaRix.Newtonsoft.Converters;

namespace SweetApp.Model.Sweets
{

    /// <summary>
    /// Sweet with its number of messages , enabling an access to the "Parent Message"
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class SweetParent : Sweet, IEquatable<SweetParent>
    {
        internal const string MessagesNumberDataMemberName = "messages_number";

        /// <summary>
        /// Gets or sets the messages number.
        /// </summary>
        /// <value>The messages number.</value>
        public Int32 MessagesNumber { get; set; }

        #region DataSource

        /// <summary>
        /// Unlike a plain Sweet, a parent shows action buttons and its visibility; the additional
        /// action stays off.
        /// </summary>
        public override Boolean ShowButtons
        {
            get
            {
                return true;
            }
        }

        public override Boolean ShowVisibility
        {
            get
            {
                return true;
            }
        }

        public override Boolean ShowAdditionalAction
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports the stored messages_number value.
        /// </summary>
        public override int GetMessagesNumber()
        {
            return MessagesNumber;
        }
        #endregion

        #region Constructors

        public SweetParent() : base()
        {
        }

        public SweetParent(SweetParent other) : base(other)
        {
            MessagesNumber = other.MessagesNumber;
        }

        #endregion

        #region Implicit functions

        /// <summary>
        /// Binds to Sweet.Update, which copies the remaining fields, then hands over to the base
        /// for the ID check and the Updated event.
        /// </summary>
        public void Update(SweetParent other)
        {
            MessagesNumber = other.MessagesNumber;
            // last: the base raises Updated
            base.Update(other);
        }

        /// <summary>
        /// Equality goes by sweet ID only; MessagesNumber is ignored.
        /// </summary>
        public bool Equals(SweetParent other)
        {
            return base.Equals(other);
        }

        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Overridden so that cloning a parent yields a SweetParent with its count, not a plain
        /// Sweet.
        /// </summary>
        public override Object Clone()
        {
            return new SweetParent(this);
        }
        #endregion

        #region IJsonSerializableObject implementation

        public override JObject Serialize(Newtonsoft.Json.JsonSerializer serializer)
        {
            var jObject = base.Serialize(serializer);
            jObject.Add(new JProperty(MessagesNumberDataMemberName, MessagesNumber));
            return jObject;
        }

        public override void Populate(JObject jObject, Newtonsoft.Json.JsonSerializer serializer)
        {
            base.Populate(jObject, serializer);
            // Read with Value rather than the ValueOrDefault used for Sweet's optional keys, so
            // this key is expected to be present.
            MessagesNumber = jObject[MessagesNumberDataMemberName].Value<Int32>();
        }
        #endregion
    }
}
