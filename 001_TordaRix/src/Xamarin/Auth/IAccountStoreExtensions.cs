using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
	/// <summary>
	/// Per-platform account store calls that may honour a keychain access group.
	/// </summary>
	public interface IAccountStoreExtensions
	{
		Task<List<Account>> FindAccountsForServiceAsync(AccountStore accountStore, string serviceId, string groupIdentifier);

		Task SaveAsync(AccountStore accountStore, Account account, string serviceId, string groupIdentifier);

		Task DeleteAsync(AccountStore accountStore, Account account, string serviceId, string groupIdentifier);
	}
}
