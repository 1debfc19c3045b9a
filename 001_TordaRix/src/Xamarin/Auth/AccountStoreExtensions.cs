/*
 * Extension methods that let shared code call account store operations that take a group
 * identifier. Each call looks up the IAccountStoreExtensions implementation registered with the
 * Xamarin.Forms DependencyService at call time and forwards all arguments to it. If no
 * implementation is registered, Get returns null and the call fails.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;

namespace Xamarin.Auth
{
	public static class AccountStoreExtensions
	{
		public static Task<List<Account>> FindAccountsForServiceAsync(this AccountStore accountStore, string serviceId, string groupIdentifier)
		{
			return DependencyService.Get<IAccountStoreExtensions>().FindAccountsForServiceAsync(accountStore, serviceId, groupIdentifier);
		}

		public static Task SaveAsync(this AccountStore accountStore, Account account, string serviceId, string groupIdentifier)
		{
			return DependencyService.Get<IAccountStoreExtensions> ().SaveAsync (accountStore, account, serviceId, groupIdentifier);
		}

		public static Task DeleteAsync(this AccountStore accountStore, Account account, string serviceId, string groupIdentifier)
		{
			return DependencyService.Get<IAccountStoreExtensions> ().DeleteAsync(accountStore, account, serviceId, groupIdentifier);
		}
	}
}
