// Stand-in for Xamarin.Auth's Account: a user name and its token properties.
using System.Collections.Generic;

namespace Xamarin.Auth
{
    /// <summary>
    /// Unlike Xamarin.Auth's Account, this one has no Cookies property.
    /// </summary>
    public class Account
    {
        public Account() : this(null, null)
        {
        }

        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = properties != null ? new Dictionary<string, string>(properties) : new Dictionary<string, string>();
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; set; }
    }
}
