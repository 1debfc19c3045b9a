using System;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;

namespace SweetApp.UI.Recipient
{
    /// <summary>
    /// Represents the model of a visibility and the title to display it.
    /// </summary>
    public interface IRecipientItem : IEquatable<IRecipientItem>
    {
        /// <summary>
        /// Gets the title of the visibility.
        /// </summary>
        string RecipientTitle { get; }

        /// <summary>
        /// The details about the recipient selected for a given sweet.
        /// </summary>
        string RecipientDetails { get; }

        /// <summary>
        /// The description of the timeline icon.
        /// </summary>
        string ImageDescription { get; }

        /// <summary>
        /// Whether the sweet is displayed locally only (public) or classically (only my contacts).
        /// </summary>
        bool IsLocal { get; }

        /// <summary>
        /// Gets the visibility, which allow some user to view the sweet and forbid some others.
        /// </summary>
        SweetVisibility Visibility { get; }

        /// <summary>
        /// Gets the users allowed and the users forbidden for a given sweet.
        /// </summary>
        UserProfilePublicGroup Recipients { get; }
    }
}
