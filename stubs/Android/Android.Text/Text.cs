// Stand-in for android.text: spannable strings keep their text and the spans set on ranges of it; Html.FromHtml
// turns the HTML into its text, with line breaks for <br> and paragraphs, and entities decoded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34, Paragraph = 51 }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    public interface ISpanned : Java.Lang.ICharSequence
    {
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public interface IParcelableSpan : Android.Runtime.IJavaObject { }

    public abstract class SpannableStringInternal : Java.Lang.Object, ISpannable
    {
        readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> _spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();
        internal string Text;

        protected SpannableStringInternal(string text) { Text = text ?? ""; }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // A range past the text's end throws IllegalArgumentException here, whereas Android's
            // spannable strings throw IndexOutOfBoundsException for it.
            if (start < 0 || end > Text.Length || start > end) throw new Java.Lang.IllegalArgumentException($"setSpan ({start} ... {end}) ends beyond length {Text.Length}");
            _spans.RemoveAll(s => s.What == what);
            _spans.Add((what, start, end, flags));
        }

        public int GetSpanStart(Java.Lang.Object tag) => _spans.Where(s => s.What == tag).Select(s => s.Start).DefaultIfEmpty(-1).First();
        public int GetSpanEnd(Java.Lang.Object tag) => _spans.Where(s => s.What == tag).Select(s => s.End).DefaultIfEmpty(-1).First();
        public Java.Lang.Object[] GetSpans(int queryStart, int queryEnd, Type kind) =>
            _spans.Where(s => s.Start <= queryEnd && s.End >= queryStart && (kind == null || kind.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();

        public char CharAt(int index) => Text[index];
        public int Length() => Text.Length;
        public override string ToString() => Text;
        public IEnumerator<char> GetEnumerator() => Text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SpannableString : SpannableStringInternal
    {
        public SpannableString(string source) : base(source) { }
        /// <summary>
        /// Only the source's text is kept, unlike Android, whose SpannableString also copies the
        /// spans of a spanned source.
        /// </summary>
        public SpannableString(Java.Lang.ICharSequence source) : base(source?.ToString()) { }
    }

    public class SpannableStringBuilder : SpannableStringInternal, IEditable
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(string text) : base(text) { }
        public SpannableStringBuilder(Java.Lang.ICharSequence text) : base(text?.ToString()) { }

        public SpannableStringBuilder Append(string text) { Text += text; return this; }
        public SpannableStringBuilder Append(Java.Lang.ICharSequence text) => Append(text?.ToString());
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>
        /// All tags other than line and paragraph breaks are dropped without leaving any span,
        /// unlike Android, whose Html.fromHtml marks bold, italic, links and similar markup with
        /// spans.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = Regex.Replace(source ?? "", @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</?(p|div|h\d)(\s[^>]*)?>", flags == FromHtmlOptions.ModeLegacy ? "\n\n" : "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", ""));
            return new SpannableString(text.Trim('\n'));
        }
    }
}
