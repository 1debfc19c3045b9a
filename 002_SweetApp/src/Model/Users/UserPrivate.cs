/*
 * Extends the public user with an email address. Cloning and diffing carry Email through the
 * base-class logic, while equality is left entirely to the base class.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SweetApp.Model.Users
{
	public class UserPrivate : UserPublic, IEquatable<UserPrivate>
    {
		#region DataMembers

		internal const string EmailDataMemberName = "email";

		#endregion

		#region Properties
		[JsonProperty(EmailDataMemberName)]
		public string Email { get; set; }

		#endregion

		#region constructors

        public UserPrivate()
        {
            
        }
        
        /// <summary>
        /// base(other) copies the inherited fields first; only Email is added here.
        /// </summary>
        public UserPrivate(UserPrivate other) : base(other)
        {
			Email = other.Email;
        }

		#endregion

		#region IEquality

		public bool Equals(UserPrivate other)
		{
			return base.Equals(other);
        }

		
		#endregion
        
		#region IUpdateable;

		/// <summary>
		/// Starts from the base differences and adds the "email" key with other's value when the
		/// two differ. The static string.Equals treats two nulls as equal, so null against null
		/// adds nothing.
		/// </summary>
		public IDictionary<string, object> GetDifference(UserPrivate other)
		{
			IDictionary<string, object> dico = base.GetDifference(other);
			if (string.Equals(Email, other.Email) == false)
				dico[EmailDataMemberName] = other.Email;
			return dico;
		}

		#endregion

		#region ICloneable

		public override object Clone()
        {
			return new UserPrivate(this);
		}

		#endregion

    }
}
