/*
 * Defines the main message entity, which adds visibility, type, raw and structured content, marks,
 * receivers and an annotation to the base sweet fields, and exposes it to the timeline and
 * recipient UI. Serialize calls the base first and then appends its own keys. Populate likewise
 * lets the base fill ID, applicant, parent and date before reading its own keys, so subclasses
 * chain the same way. Content is read from additional_info or rebuilt from the raw content string,
 * depending on Type, and Populate throws when neither yields content. Several permission checks
 * and the private-receiver handling read the current user held by CurrentUserManager.Instance.
 */
using SweetApp.Api;
using SweetApp.Helpers;
using SweetApp.Model.Contents;
using SweetApp.Model.Users;
using SweetApp.UI.Recipient;
using SweetApp.UI.Timeline;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using TordaRix.Newtonsoft.Converters;

namespace SweetApp.Model.Sweets
{
    /// <summary>
    /// Sweet, basic entity for a message
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class Sweet : BaseSweet, IEquatable<Sweet>, ICloneable, ITimelineItem
    {
        /// <summary>
        /// JSON keys written by Serialize and read by Populate. receiver_ids is only written;
        /// Populate rebuilds ReceiverIds from receivers instead.
        /// </summary>
        internal const string VisibilityDataMemberName = "visibility";
        internal const string TypeDataMemberName = "type";
        internal const string ContentDataMemberName = "content";
        internal const string GlobalMarkDataMemberName = "global_mark";
        internal const string MyNoteDataMemberName = "my_mark";
        internal const string NbMarksDataMemberName = "nb_marks";
        internal const string AdditionalInfoDataMemberName = "additional_info";
        internal const string ReceiversDataMemberName = "receivers";
        internal const string ReceiverIdsDataMemberName = "receiver_ids";
        internal const string AnnotationDataMemberName = "annotation";

        #region Properties

        private SweetVisibility _visibility;
        /// <summary>
        /// User profile visibility.
        /// </summary>
        /// <value>The sweet visibility.</value>
        public SweetVisibility Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        /// <summary>
        /// IGnore this field use 'Content' <see cref="SweetApp.Model.Contents.IContent"/>.
        /// This field is needed for serialization/desirialization.
        /// </summary>
        /// <value>The type of the sweet.</value>
        public SweetType Type { get; set; }

        /// <summary>
        /// IGnore this field use 'Content' <see cref="SweetApp.Model.Contents.IContent"/>.
        /// This field is needed for serialization/desirialization.
        /// </summary>
        /// <value>The content.</value>
        public string ContentStr { get; set; }

        private decimal? _globalMark;
        /// <summary>
        /// Global evaluation of the sweets.
        /// </summary>
        /// <value>The global mark.</value>
        public decimal? GlobalMark
        {
            get
            {
                return _globalMark;
            }
            set
            {
                _globalMark = value;
            }
        }

        /// <summary>
        /// Personnal evaluation.
        /// </summary>
        /// <value>My mark.</value>
        public int? MyMark { get; set; }

        /// <summary>
        /// Number of marks received, written under nb_marks only when it has a value.
        /// </summary>
        public int? NbMarks { get; set; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public IContent Content { get; set; }

        /// <summary>
        /// Gets or sets the receiver ids.
        /// </summary>
        /// <value>The receiver ids.</value>
        public int[] ReceiverIds { get; set; } 

        /// <summary>
        /// Gets or sets the receivers <see cref="UserProfilePublicGroup" />
        /// </summary>
        /// <value>The receivers.</value>
        public UserProfilePublicGroup Receivers { get; set; }

        public string Annotation { get; set; }
        #endregion

        #region Constructors

        public Sweet() : base()
        {
        }

        /// <summary>
        /// Copies another sweet. Content is cloned, so edits to the copy's content leave the
        /// original alone, but the copy shares the same Receivers and ReceiverIds instances.
        /// other.Content must be non-null because Clone is called on it unconditionally.
        /// </summary>
        public Sweet(Sweet other) : base(other)
        {
            Visibility = other.Visibility;
            Type = other.Type;
            ContentStr = other.ContentStr;
            Content = (IContent)other.Content.Clone();
            GlobalMark = other.GlobalMark;
            MyMark = other.MyMark;
            NbMarks = other.NbMarks;
            Receivers = other.Receivers;
            ReceiverIds = other.ReceiverIds;
            Annotation = other.Annotation;
        }
        #endregion

        #region Data Source
        /// <summary>
        /// Display flags for the timeline. A plain Sweet shows none of them; SweetParent overrides
        /// ShowButtons and ShowVisibility to return true.
        /// </summary>
        public virtual bool ShowButtons
        {
            get
            {
                return false;
            }
        }

        public virtual bool ShowVisibility
        {
            get
            {
                return false;
            }
        }

        public virtual bool ShowAdditionalAction
        {
            get
            {
                return false;
            }
        }

        public virtual int GetMessagesNumber()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region ITimelineItem implementation

        /// <summary>
        /// Recipient shown on the timeline: the receiver group for private sweets, otherwise the
        /// item produced by converting the Visibility value to VisibilityItem.
        /// </summary>
        public IRecipientItem TimelineRecipient
        {
            get
            {
                if (Visibility == SweetVisibility.Private)
                {
                    return this.Receivers;
                }
                else
                {
                    try
                    {
                        return (VisibilityItem)this.Visibility;
                    }
                    catch (InvalidCastException)
                    {
                        // If the conversion rejects a visibility value with InvalidCastException,
                        // the sweet has no recipient instead of failing the timeline.
                        return null;
                    }
                }
            }
        }

        public TimelineItemType TimelineType
        {
            get
            {
                // The cast goes by the enum's underlying number, so each SweetType member must
                // share its number with the matching TimelineItemType member for this mapping to
                // hold.
                return (TimelineItemType)Type;
            }
        }


        public bool CanEvaluate
        {
            get
            {
                // Evaluation is offered only on sweets that SweetHelper.IsMine does not report as
                // the current user's.
                return SweetHelper.IsMine(this) == false;
            }
        }

        public bool CanAnswer
        {
            get
            {
                // Answering requires an applicant that is not a robot. Applicant must be set, or
                // reading this throws NullReferenceException.
                return Applicant.IsRobot == false;
            }
        }

        public bool CanBeReported
        {
            get
            {
                // Reportable only when all three hold: the applicant's User.ID differs from the
                // current user's (UserProfilePublic.Equals compares IDs), the applicant is not a
                // robot, and the type is Gif, Link, Photo or Text. Any other type is not
                // reportable.
                return
                    (this.Applicant.Equals(CurrentUserManager.Instance.CurrentUser) == false)
                    &&
                    (this.Applicant.IsRobot == false)
                    &&
                    (this.TimelineType == TimelineItemType.Gif || this.TimelineType == TimelineItemType.Link || this.TimelineType == TimelineItemType.Photo || this.TimelineType == TimelineItemType.Text);
            }
        }
        #endregion

        #region Implicit functions

        /// <summary>
        /// Copies every Sweet-level field from other before the base fields. Content, Receivers and
        /// ReceiverIds become the very same instances, with no cloning, unlike the copy
        /// constructor.
        /// </summary>
        public void Update(Sweet other)
        {
            Visibility = other.Visibility;
            Type = other.Type;
            ContentStr = other.ContentStr;
            GlobalMark = other.GlobalMark;
            MyMark = other.MyMark;
            NbMarks = other.NbMarks;
            Content = other.Content;
            ReceiverIds = other.ReceiverIds;
            Receivers = other.Receivers;
            Annotation = other.Annotation;
            // last: the base raises Updated
            base.Update(other);
        }

        /// <summary>
        /// Hides the inherited overload so Sweet-typed comparisons still go by ID alone;
        /// visibility, content and marks play no part.
        /// </summary>
        public new bool Equals(Sweet other)
        {
            return base.Equals(other);
        }

        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Virtual so subclasses return their own type; SweetParent overrides it so the copy keeps
        /// MessagesNumber.
        /// </summary>
        public virtual Object Clone()
        {
            return new Sweet(this);
        }
        #endregion

        #region IJsonSerializableObject implementation

        public override JObject Serialize(JsonSerializer serializer)
        {
            // Starts from the base object, which holds id, applicant, the optional parent_sweet_id
            // and date. JObject.Add throws on a duplicate name, so the keys added here must differ
            // from those.
            var jObject = base.Serialize(serializer);

            //Content
            ContentStr = Content?.GetContent() ?? ContentStr;

            // Serializing also changes state. ContentStr has just been refreshed from Content (and
            // kept as is when Content is null). Here ReceiverIds is rebuilt from the receivers'
            // user IDs, so receivers with IDs 4 and 7 give [4, 7].
            if (Receivers != null)
            {
                ReceiverIds = Receivers.Select(arg => arg.User.ID).ToArray();
                jObject.Add(ReceiversDataMemberName, JArray.FromObject(Receivers, serializer));
            }

            // Visibility and Type are stored as the JSON text that JsonConvert produces for the
            // enum value, so each property holds a string rather than a raw enum token.
            jObject.Add(new JProperty(VisibilityDataMemberName, JsonConvert.SerializeObject(Visibility)));
            jObject.Add(new JProperty(TypeDataMemberName, JsonConvert.SerializeObject(Type)));
            jObject.Add(new JProperty(ContentDataMemberName, ContentStr));

            // The three mark values are each written only when they have a value.
            if (GlobalMark != null)
            {
                jObject.Add(new JProperty(GlobalMarkDataMemberName, GlobalMark));
            }
            if (MyMark != null)
            {
                jObject.Add(new JProperty(MyNoteDataMemberName, MyMark));
            }
            if (NbMarks != null)
            {
                jObject.Add(new JProperty(NbMarksDataMemberName, NbMarks));
            }

            // The structured content goes under additional_info. Populate reads that key first for
            // every content type except Emoji.
            if (Content != null)
            {
                jObject.Add(AdditionalInfoDataMemberName, JObject.FromObject(Content, serializer));
            }

            // An empty receiver ID array is left out entirely.
            if (ReceiverIds != null && ReceiverIds.Length > 0)
            {
                jObject.Add(new JProperty(ReceiverIdsDataMemberName, JArray.FromObject(ReceiverIds, serializer)));
            }

            if(Annotation.IsNotEmpty())
            {
                jObject.Add(AnnotationDataMemberName, Annotation);
            }

            return jObject;
        }

        public override void Populate(JObject jObject, JsonSerializer serializer)
        {
            // Fills the base fields first. This can already throw a JsonException when no
            // applicant can be resolved.
            base.Populate(jObject, serializer);

            Visibility = jObject[VisibilityDataMemberName].ToObject<SweetVisibility>();
            // Receivers are only read for private sweets. For other visibilities, Receivers and
            // ReceiverIds keep whatever the instance already held.
            if (Visibility == SweetVisibility.Private)
            {
                var me = CurrentUserManager.Instance.CurrentUser;
                Receivers = jObject[ReceiversDataMemberName]?.ToObject<UserProfilePublicGroup>();
                // A private sweet without a receivers list is treated as addressed to the current
                // user alone.
                if (Receivers == null)
                {
                    Receivers = new UserProfilePublicGroup(me);
                }
                else
                {
                    // Replaces each receiver whose User.ID matches the current user with the
                    // CurrentUser instance itself. For example, receivers [4, 7] with current ID 7
                    // get index 1 replaced. RemoveAt followed by Insert at the same index keeps
                    // the count and order, so the loop index stays valid.
                    for (int i = 0; i < Receivers.Count(); i++)
                    {
                        var item = Receivers[i];
                        if (item.Equals(me))
                        {
                            Receivers.RemoveAt(i);
                            Receivers.Insert(i, me);
                        }
                    }
                }
                ReceiverIds = Receivers?.Select(arg => arg.User.ID).ToArray();
            }

            Type = jObject[TypeDataMemberName].ToObject<SweetType>();
            ContentStr = jObject[ContentDataMemberName].ValueOrDefault<string>();
            GlobalMark = jObject[GlobalMarkDataMemberName].ValueOrDefault<decimal?>();
            MyMark = jObject[MyNoteDataMemberName].ValueOrDefault<int?>();
            NbMarks = jObject[NbMarksDataMemberName].ValueOrDefault<int?>();
            Annotation = jObject[AnnotationDataMemberName].ValueOrDefault<string>();

            // Content is not cleared first. When additional_info is missing, the Gif, Photo and
            // Text fallbacks build from ContentStr only if Content is still null, so a reused
            // instance keeps its earlier Content.
            var contentToken = jObject[AdditionalInfoDataMemberName];
            switch (Type)
            {
                case SweetType.Gif:
                    if (contentToken != null)
                    {
                        Content = contentToken.ToObject<ContentGif>();
                    }
                    if (Content == null)
                    {
                        Content = new ContentGif(ContentStr);
                    }
                    break;
                case SweetType.Photo:
                    if (contentToken != null)
                    {
                        Content = contentToken.ToObject<ContentPhoto>();
                    }
                    if (Content == null)
                    {
                        Content = new ContentPhoto(ContentStr);
                    }
                    break;
                case SweetType.Emoji:
                    // Emoji content is looked up by the numeric ID held in ContentStr. int.Parse
                    // throws if that text is null or not an integer.
                    Content = CurrentUserManager.Instance.GetEmojiById(int.Parse(ContentStr));
                    break;
                case SweetType.Link:
                    // Link and Quote content exist only as additional_info. Without it, Content
                    // stays as it was, which on a new instance is null and triggers the exception
                    // below.
                    Content = contentToken?.ToObject<ContentLink>();
                    break;
                case SweetType.Quote:
                    Content = contentToken?.ToObject<ContentQuote>();
                    break;
                case SweetType.Text:
                    if (contentToken != null)
                    {
                        Content = contentToken.ToObject<ContentText>();
                    }
                    if (Content == null)
                    {
                        Content = new ContentText(ContentStr);
                    }
                    break;
                default:
                    // Any Type outside the handled members is rejected.
                    throw new JsonSerializationException("The content type is unknown");
            }
            // Final check, so a Sweet that finishes Populate always carries content.
            if (Content == null)
            {
                throw new JsonSerializationException("The content cannot be parsed");
            }
        }
        #endregion
    }
}
