// Stand-in for Xamarin.Auth's AccountStore: accounts kept per service in a JSON file of the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Auth
{
    /// <summary>
    /// Accounts are stored as plain JSON in accounts.json in the personal folder; Xamarin.Auth
    /// instead keeps them in the platform's protected store, which on Android is an encrypted
    /// keystore file.
    /// </summary>
    public class AccountStore
    {
        static readonly object _lock = new object();

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), "accounts.json");

        public Task<List<Account>> FindAccountsForServiceAsync(string serviceId)
        {
            return Task.Run(() =>
            {
                lock (_lock)
                {
                    return Load().TryGetValue(serviceId ?? "", out var accounts) ? accounts : new List<Account>();
                }
            });
        }

        public Task SaveAsync(Account account, string serviceId)
        {
            return Change(serviceId, accounts => { accounts.RemoveAll(a => a.Username == account.Username); accounts.Add(account); });
        }

        public Task DeleteAsync(Account account, string serviceId)
        {
            return Change(serviceId, accounts => accounts.RemoveAll(a => a.Username == account.Username));
        }

        static Task Change(string serviceId, Action<List<Account>> change)
        {
            return Task.Run(() =>
            {
                lock (_lock)
                {
                    var all = Load();
                    if (!all.TryGetValue(serviceId ?? "", out var accounts))
                        all[serviceId ?? ""] = accounts = new List<Account>();
                    change(accounts);
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    File.WriteAllText(FilePath, JsonConvert.SerializeObject(all));
                }
            });
        }

        static Dictionary<string, List<Account>> Load()
        {
            return File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, List<Account>>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, List<Account>>()
                : new Dictionary<string, List<Account>>();
        }
    }
}
