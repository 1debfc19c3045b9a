using System.Collections.Generic;

namespace TordaRix.Django
{
    /// <summary>
    /// User profile known to <see cref="DjangoUserManager{TUserProfile, TApiClient}"/>.
    /// </summary>
    public interface IDjangoUser
    {
        string Username { get; }

        string Email { get; }

        string AvatarUrl { get; }

        /// <summary>
        /// Returns the JSON name and new value of each field that differs in other (the PATCH body of users/me/).
        /// </summary>
        IDictionary<string, object> GetDifference(IDjangoUser other);
    }
}
