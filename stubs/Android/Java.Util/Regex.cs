// Stand-in for java.util.regex (Pattern, Matcher) over .NET regular expressions, and Android.Util.Patterns.
using System.Text.RegularExpressions;

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex _regex;
        Pattern(string regex) { _regex = new System.Text.RegularExpressions.Regex(regex, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant); }
        public static Pattern Compile(string regex) => new Pattern(regex);
        public Matcher Matcher(string input) => new Matcher(_regex, input ?? "");
    }

    public sealed class Matcher : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex _regex;
        readonly string _input;
        internal Matcher(System.Text.RegularExpressions.Regex regex, string input) { _regex = regex; _input = input; }
        /// <summary>True when the whole input matches.</summary>
        public bool Matches() { var m = _regex.Match(_input); return m.Success && m.Index == 0 && m.Length == _input.Length; }
        public bool Find() => _regex.IsMatch(_input);
    }
}

namespace Android.Util
{
    public static class Patterns
    {
        /// <summary>A web address: an optional http(s) scheme, a dotted host or IP, an optional port and path.</summary>
        public static readonly Java.Util.Regex.Pattern WebUrl = Java.Util.Regex.Pattern.Compile(
            @"((https?|rtsp)://(([\w$\-_.+!*'(),;?&=]|%[0-9a-f]{2})+(:([\w$\-_.+!*'(),;?&=]|%[0-9a-f]{2})*)?@)?)?(([\w\-]+\.)+[a-z\w\-]{2,}|\d{1,3}(\.\d{1,3}){3})(:\d{1,5})?(/\S*)?");
    }
}
