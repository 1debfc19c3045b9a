/*
 * Holds the status value read from the "status" JSON field. It has a copy constructor and a Clone
 * built on it, and two instances are equal exactly when their Status values are equal.
 */
using Newtonsoft.Json;
using System;

namespace SweetApp.Model.Config
{
	public class VersionStatusObject : IEquatable<VersionStatusObject>
    {
		#region DataMembers

		internal const string StatusDataMemberName = "status";
		
        #endregion

		#region Fields

        [JsonProperty(StatusDataMemberName)]
		public VersionStatus Status { get; private set; }

		#endregion
        
		#region contructors

        public VersionStatusObject()
        {

        }

		/// <summary>
		/// Copies Status from other, which must not be null.
		/// </summary>
		public VersionStatusObject(VersionStatusObject other)
    	{
            Status = other.Status;
		}
        #endregion

		#region IEquality

		/// <summary>
		/// A null argument gives false instead of throwing.
		/// </summary>
		public bool Equals(VersionStatusObject other)
		{
			if (other != null)
				return Status.Equals(other.Status);

			return false;
		}
		#endregion

		#region ICloneable
		public virtual object Clone()
        {
			return new VersionStatusObject(this);
		}

		#endregion

    }
}
