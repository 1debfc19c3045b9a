


/*
 * Default IAccountStoreExtensions, registered through the assembly Dependency attribute so that
 * DependencyService can find it. Each method forwards to the AccountStore overload that takes only
 * serviceId, so groupIdentifier has no effect with this implementation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Auth;

[assembly: Xamarin.Forms.Dependency(typeof(AccountStoreExtensionsImplementation))]


namespace Xamarin.Auth
{
	public class AccountStoreExtensionsImplementation : IAccountStoreExtensions
	{

		public Task<List<Account>> FindAccountsForServiceAsync(AccountStore accountStore, string serviceId, string groupIdentifier)
		{
			return accountStore.FindAccountsForServiceAsync(serviceId);
		}

		public Task SaveAsync(AccountStore accountStore, Account account, string serviceId, string groupIdentifier)
		{
			return accountStore.SaveAsync(account, serviceId);
		}

		public Task DeleteAsync(AccountStore accountStore, Account account, string serviceId, string groupIdentifier)
		{
			return accountStore.DeleteAsync(account, serviceId);
		}
	}
}
