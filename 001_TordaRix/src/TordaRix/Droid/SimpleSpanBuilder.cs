/*
 * Builds styled text by appending pieces one after another, each with its own spans and span
 * flags. Append records where each styled piece starts in the accumulated text. Build copies the
 * plain text into a new SpannableStringBuilder and then applies the spans of every recorded
 * section over that section's range. Pieces appended without spans add only text.
 */
using Android.Text;
using Java.Lang;
using System.Collections.Generic;
using System.Linq;

namespace TordaRix.Droid
{
    /// <summary>
    /// Simple span builder.
    /// </summary>
    public class SimpleSpanBuilder
    {
        /// <summary>
        /// One entry per styled append, kept in append order.
        /// </summary>
        private IList<SpanSection> _spanSections = new List<SpanSection>();
        private StringBuilder _stringBuilder = new StringBuilder();

        public SimpleSpanBuilder Append(string text, params IParcelableSpan[] spans)
        {
            // Defaults to exclusive-exclusive flags, so text inserted later at either edge of the
            // piece does not take on its spans.
            return Append(new Java.Lang.String(text), SpanTypes.ExclusiveExclusive, spans);
        }

        public SimpleSpanBuilder Append(string text, SpanTypes flags = SpanTypes.ExclusiveExclusive, params IParcelableSpan[] spans)
        {
            return Append(new Java.Lang.String(text), flags, spans);
        }

        public SimpleSpanBuilder Append(ICharSequence text, params IParcelableSpan[] spans)
        {
            return Append(text, SpanTypes.ExclusiveExclusive, spans);
        }

        public SimpleSpanBuilder Append(ICharSequence text, SpanTypes flags, params IParcelableSpan[] spans)
        {
            if (spans.IsNotEmpty())
            {
                // The start index is read before the text is appended, so it is the offset of the
                // piece's first character. Example: after "Hi " (length 3), "Bob" starts at 3 and
                // its spans cover 3 to 6.
                _spanSections.Add(new SpanSection(text, _stringBuilder.Length(), flags, spans));
            }
            _stringBuilder.Append(text);
            return this;
        }

        /// <summary>
        /// Build this instance.
        /// </summary>
        public SpannableStringBuilder Build()
        {
            // Only the plain text is copied, so spans already inside an appended ICharSequence are
            // dropped. Only the spans passed to Append end up on the result.
            SpannableStringBuilder sb = new SpannableStringBuilder(_stringBuilder.ToString());

            foreach (SpanSection span in _spanSections)
            {
                span.Apply(sb);
            }

            return sb;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="SimpleSpanBuilder"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="SimpleSpanBuilder"/>.</returns>
        public override string ToString()
        {
            return _stringBuilder.ToString();
        }

        class SpanSection
        {
            public SpanSection(ICharSequence text, int startIndex, SpanTypes flags, params IParcelableSpan[] spans)
            {
                Spans = spans;
                Text = text;
                StartIndex = startIndex;
                Flags = flags;
            }

            ICharSequence Text { get; set; }

            int StartIndex { get; set; }

            IParcelableSpan[] Spans { get; set; }

            SpanTypes Flags { get; set; }

            public void Apply(SpannableStringBuilder spanStringBuilder)
            {
                if (spanStringBuilder == null)
                    return;

                foreach (IParcelableSpan span in Spans)
                {
                    // Every span of a section covers the piece's full length from its start index
                    // and uses the section's flags.
                    spanStringBuilder.SetSpan((Java.Lang.Object)span, StartIndex, StartIndex + Text.Length(), Flags);
                }

            }
        }
    }
}
