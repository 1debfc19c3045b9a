/*
 * Pairs a sweet with the private profile of the user who received it, read from and written to
 * JSON under the keys in the constants. Identity rests on ID alone: Equals compares IDs, and Clone
 * goes through the copy constructor.
 */
using System;

using SweetApp.Model.Users;

using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SweetApp.Model.Sweets
{
	/// <summary>
	/// A sweet together with the user who received it.
	/// </summary>
	[DataContract]
	public class SweetReceiver: IEquatable<SweetReceiver>, ICloneable
	{
		internal const string IdDataMemberName = "id";
		internal const string SweetDataMemberName = "sweet";
		internal const string UserProfileReceiverDataMemberName = "user_profile_receiver";

		/// <summary>
		/// Gets the identifier of the SweetReceiver.
		/// </summary>
		/// <value>The identifier.</value>
		[DataMember(Name = IdDataMemberName)]
		public int ID {get; private set;}

		[DataMember(Name = SweetDataMemberName)]
		public Sweet Sweet {get;set;}

		[DataMember(Name = UserProfileReceiverDataMemberName)]
		public UserProfilePrivate Receiver {get;set;}
		
		public SweetReceiver()
		{
		}

		/// <summary>
		/// Copies the ID and assigns the same Sweet and Receiver values without calling Clone on
		/// them.
		/// </summary>
		public SweetReceiver(SweetReceiver other)
		{				
			this.ID = other.ID;
			this.Sweet = other.Sweet;
			this.Receiver = other.Receiver;
		}

		public bool Equals(SweetReceiver other)
		{
			if (other != null) 
			{
				return this.ID.Equals(other.ID);
			}

			return false;
		}

		public virtual object Clone()
		{
			return new SweetReceiver (this);
		}
	}
}
