/*
 * Keeps the signed-in user's data for the app, as a single shared instance built on the Django
 * user manager. It handles emojis, friends, blocked users, connections, notifications, the user's
 * own sweets and the home timeline. Most lists are read first from JSON cache files, then
 * refreshed through a short-lived authenticated ApiClient and written back to disk. If a refresh
 * fails, the error is logged and the current in-memory list is saved again. Sweets are stored once
 * in a SweetsPool, and the timeline and my-sweets lists keep only IDs resolved through it, so one
 * sweet object is shared by every list. CurrentUserUpdated is raised after refreshes, unless a
 * caller passes notify false to batch the updates and raise it once.
 */
using TordaRix.OAuth;
using TordaRix.Django;
using SweetApp.Model.Users;
using Xamarin.Auth;
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SweetApp.Model.Contents;
using Newtonsoft.Json.Linq;
using TordaRix;
using System.Threading;
using System.Linq;
using SweetApp.Model.Sweets;
using SweetApp.Model.Notifications;
using SweetApp.UI.Recipient;
using SweetApp.UI.Timeline;

namespace SweetApp.Api
{
    /// <summary>
    /// Singleton: the constructor is private, so the only instance is the one reached through
    /// Instance.
    /// </summary>
    public class CurrentUserManager : DjangoUserManager<UserProfilePrivate, ApiClient>
    {
        private const string TimelineCacheBaseFileName = "Timeline.json";
        private const string NotificationsCacheBaseFileName = "Notifications.json";
        private const string EmojisCacheBaseFileName = "Emojis.json";
        private const string FriendsCacheBaseFileName = "Friends.json";
        private const string BlockedUsersCacheBaseFileName = "BlockedUsers.json";

        /// <summary>
        /// Holds every sweet object by ID; the timeline and my-sweets fields store only IDs and
        /// read the objects from here.
        /// </summary>
        private readonly SweetsPool _sweetsPool;
        public bool IsFirstLoaded;

        public static CurrentUserManager Instance { get { return _instance.Value; } }
        /// <summary>
        /// PublicationOnly lets several threads run the constructor at the same time, but only the
        /// first finished instance is stored and returned to everyone.
        /// </summary>
        private static readonly Lazy<CurrentUserManager> _instance = new Lazy<CurrentUserManager>(() => new CurrentUserManager(), LazyThreadSafetyMode.PublicationOnly);

        private CurrentUserManager()
            : base(Config.Api.RootUri, Config.OAuth.RootUri, Config.OAuth.ClientSecret, Config.OAuth.ClientId, Config.OAuth.ServiceId,
                   Config.OAuth.AccessTokenRoute, Config.OAuth.ConvertTokenRoute, Config.OAuth.KeyChainAccessGroup)
        {
            _sweetsPool = new SweetsPool();
            // The recipient list always starts with the Public and Internal entries at positions 0
            // and 1; RefreshRecipients adds friends after them.
            _recipients = new List<IRecipientItem> { VisibilityItem.Public, VisibilityItem.Internal };
        }

        /// <summary>
        /// Returns the pooled instance for the ID, the same object the timeline and my-sweets lists
        /// hand out.
        /// </summary>
        public SweetParent GetSweet(int sweetID)
        {
            return _sweetsPool.GetSweet(sweetID);
        }

        /// <summary>
        /// Passes the sweet to the pool and returns what the pool gives back; callers should use
        /// the returned object.
        /// </summary>
        public SweetParent UpdateSweet(SweetParent sweet)
        {
            return _sweetsPool.UpdateSweet(sweet);
        }

        #region User
        /// <summary>
        /// Cache file name the base class uses for the stored user profile.
        /// </summary>
        protected override string UserFileName { get { return "user.json"; } }

        /// <summary>
        /// Each client built here carries the bearer authorization header of the current OAuth
        /// account.
        /// </summary>
        protected override ApiClient CreateAuthenticatedApiClient()
        {
            return new ApiClient(OAuthService.CurrentAccount.GetAuthorizationBearerHeader());
        }

        /// <summary>
        /// Throws ArgumentNullException when displayUI is null, before any login work starts.
        /// </summary>
        public Task LoginExternalAndGetCurrentUserAsync(OAuthService.ExternalProviderType provider, OAuthService.DisplayUIFunc displayUI, OAuthService.ExternalUIDismissedFunc onProviderUIDismissed)
        {
            if (displayUI == null)
            {
                throw new ArgumentNullException("displayUI");
            }

            string client_id = null;
            Uri redirect_uri = null;
            // Picks the provider's client id and redirect URI. Any other provider leaves both
            // null, and they are passed to the base login as null.
            switch (provider)
            {
                case OAuthService.ExternalProviderType.Facebook:
                    client_id = "YOUR_FACEBOOK_APP_ID";
                    redirect_uri = Config.OAuth.FBRedirectUri;
                    break;
                case OAuthService.ExternalProviderType.Google:
                    client_id = "YOUR_GOOGLE_CLIENT_ID.apps.googleusercontent.com";
                    redirect_uri = Config.OAuth.GoogleRedirectUri;
                    break;
            }

            return base.LoginExternalAndGetCurrentUserAsync(provider, displayUI, onProviderUIDismissed, client_id, redirect_uri);
        }
        #endregion

        #region ALL
        /// <summary>
        /// Fills every list from the cache files only, with no network calls: emojis,
        /// notifications, friends and blocked users, then the base timeline. LoadFriendsAsync does
        /// not rebuild Recipients, so it holds only the two visibility items until
        /// UpdateFriendsAsync runs.
        /// </summary>
        public async Task LoadFirstUserDataAsync()
        {
            BaseToolbox.SetNetworkActivityIndicatorVisible(true);

            await LoadEmojisAsync();
            await LoadNotificationsAsync();
            await LoadFriendsAsync();
            await LoadBaseTimelineAsync();

            BaseToolbox.SetNetworkActivityIndicatorVisible(false);
        }

        /// <summary>
        /// Refreshes from the server in this order: emojis, notifications re-read from the cache
        /// file, dynamic data, then a timeline reset. The finally block hides the network indicator
        /// even when a step throws.
        /// </summary>
        public async Task RefreshFirstUserDataAsync()
        {
            BaseToolbox.SetNetworkActivityIndicatorVisible(true);

            try
            {
                await UpdateEmojisAsync();
                await LoadNotificationsAsync();
                await UpdateDynamicDataAsync();
                await UpdateBaseTimelineAsync(UpdateTimelineMode.Reset);
            }
            finally
            {
                BaseToolbox.SetNetworkActivityIndicatorVisible(false);
            }
        }

        /// <summary>
        /// Does nothing when no user is signed in. Each update gets notify false so the event is
        /// raised once, after all three. The connection updates have no catch, so an error there
        /// skips the later steps and reaches the caller.
        /// </summary>
        public async Task UpdateDynamicDataAsync()
        {
            BaseToolbox.SetNetworkActivityIndicatorVisible(true);

            try
            {
                if (CurrentUser != null)
                {
                    await UpdateFriendsAsync(false);
                    await UpdateConnectionsAsync(false);
                    await UpdateNotificationsAsync(false);

                    CurrentUserUpdated?.Invoke(this, new EventArgs());
                }
            }
            finally
            {
                BaseToolbox.SetNetworkActivityIndicatorVisible(false);
            }
        }
        #endregion

        #region EMOJIS
        /// <summary>
        /// The setter turns null into an empty array, so GetEmojiById and callers can loop without
        /// null checks. The same pattern is used for every list property below.
        /// </summary>
        public ContentEmoji[] Emojis { get => _emojis; private set
            {
                if (value == null)
                {
                    _emojis = new ContentEmoji[] { };
                    return;
                }
                _emojis = value;
            }
        }
        private ContentEmoji[] _emojis;

        /// <summary>
        /// A missing or empty cache file gives null from the deserializer, which the setter stores
        /// as an empty array.
        /// </summary>
        private async Task LoadEmojisAsync()
        {
            Emojis = await JsonHelper.DeserializeObjectFromFileAsync<ContentEmoji[]>(EmojisCacheBaseFileName);
        }

        /// <summary>
        /// Empties the list and writes an empty string to the cache file on a worker thread.
        /// </summary>
        private async Task CleanEmojisAsync()
        {
            await Task.Run(() =>
            {
                Emojis = null;
                SaveAndLoadFile.SaveText(EmojisCacheBaseFileName, "");
            });
        }

        /// <summary>
        /// With no argument, saves the current Emojis property. The same default applies to the
        /// other Save methods.
        /// </summary>
        private async Task SaveEmojisAsync(IEnumerable<ContentEmoji> emojis = null)
        {
            await Task.Run(() =>
            {
                if (emojis == null)
                {
                    emojis = Emojis;
                }
                SaveAndLoadFile.SaveText(EmojisCacheBaseFileName, emojis.Serialize());
            });
        }

        /// <summary>
        /// The fetched array is written to disk before it replaces the property. On any failure the
        /// existing emojis are kept and saved again, and the method still returns them.
        /// </summary>
        public async Task<ContentEmoji[]> UpdateEmojisAsync()
        {
            try
            {
                ContentEmoji[] emojis;
                using (var client = await NewAuthenticatedClientAsync())
                {
                    emojis = await client.GetAllEmojisAsync();
                }
                await SaveEmojisAsync(emojis);
                Emojis = emojis;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                await SaveEmojisAsync(Emojis);
            }
            return Emojis;
        }

        /// <summary>
        /// Linear search by Id; returns null when no emoji matches.
        /// </summary>
        public ContentEmoji GetEmojiById(int id)
        {
            foreach (var emoji in Emojis)
            {
                if (emoji.Id == id)
                {
                    return emoji;
                }
            }
            return null;
        }
        #endregion

        #region PROFILE
        /// <summary>
        /// Sends the profile to the base update and names "photo" as the field for the optional
        /// image bytes.
        /// </summary>
        public async Task UpdateWithNewUserAsync(UserProfilePrivate newUserProfile, byte[] imageData = null)
        {
            await base.UpdateWithNewUserAsync(newUserProfile, "photo", imageData);
        }

        public async Task GrantAllSettingsNotifsAsync()
        {
            // Changes a clone, so CurrentUser is untouched until the update call replaces it. The
            // pattern match skips the update if the clone is not a UserProfilePrivate.
            if (CurrentUser.Clone() is UserProfilePrivate editedProfile)
            {
                editedProfile.GrantAllSettingsNotifs();
                await UpdateWithNewUserAsync(editedProfile);
            }
        }
        #endregion

        #region FRIENDS
        public UserProfilePublic[] Friends { get => _friends; private set
            {
                if (value == null)
                {
                    _friends = new UserProfilePublic[] { };
                    return;
                }
                _friends = value;
            }
        }
        private UserProfilePublic[] _friends;

        public UserProfilePublic[] BlockedUsers { get => _blockedUsers; private set
            {
                if (value == null)
                {
                    _blockedUsers = new UserProfilePublic[] { };
                    return;
                }
                _blockedUsers = value;
            }
        }
        private UserProfilePublic[] _blockedUsers;

        /// <summary>
        /// Friends whose IsRobot flag is false; these are the only friends offered as recipients.
        /// </summary>
        public IEnumerable<UserProfilePublic> RealFriends
        {
            get
            {
                return Friends.Where(friend => !friend.IsRobot);
            }
        }

        /// <summary>
        /// Friends flagged NAS, newest LastDateOffsetNeedASweet first; GetFullTimeline and the
        /// timeline counts use this order and count.
        /// </summary>
        public IEnumerable<UserProfilePublic> NASFriends
        {
            get
            {
                return Friends.Where(friend => friend.NAS)
                    .OrderByDescending((friend) => friend.LastDateOffsetNeedASweet);
            }
        }

        /// <summary>
        /// Reads friends and blocked users from their two cache files; a missing file leaves an
        /// empty array.
        /// </summary>
        private async Task LoadFriendsAsync()
        {
            Friends = await JsonHelper.DeserializeObjectFromFileAsync<UserProfilePublic[]>(FriendsCacheBaseFileName);
            BlockedUsers = await JsonHelper.DeserializeObjectFromFileAsync<UserProfilePublic[]>(BlockedUsersCacheBaseFileName);
        }

        private async Task CleanFriendsAsync()
        {
            await Task.Run(() =>
            {
                Friends = null;
                SaveAndLoadFile.SaveText(FriendsCacheBaseFileName, "");
                BlockedUsers = null;
                SaveAndLoadFile.SaveText(BlockedUsersCacheBaseFileName, "");
            });
        }

        private async Task SaveFriendsAsync(IEnumerable<UserProfilePublic> friends = null)
        {
            await Task.Run(() =>
            {
                if (friends == null)
                {
                    friends = Friends;
                }
                SaveAndLoadFile.SaveText(FriendsCacheBaseFileName, friends.Serialize());
            });
        }

        private async Task SaveBlockedUsersAsync(IEnumerable<UserProfilePublic> blockedUsers = null)
        {
            await Task.Run(() =>
            {
                if (blockedUsers == null)
                {
                    blockedUsers = BlockedUsers;
                }
                SaveAndLoadFile.SaveText(BlockedUsersCacheBaseFileName, blockedUsers.Serialize());
            });
        }

        /// <summary>
        /// Friends are sorted by FullName before they are saved and stored; blocked users keep the
        /// server's order. Both are fetched on one client before anything is written.
        /// </summary>
        public async Task<UserProfilePublic[]> UpdateFriendsAsync(bool notify = true)
        {
            try
            {
                UserProfilePublic[] friends, blockedUsers;
                using (var client = await NewAuthenticatedClientAsync())
                {
                    friends = await client.GetAllFriendsAsync();
                    friends = friends.OrderBy((user) => user.FullName).ToArray();
                    blockedUsers = await client.GetAllBlockedUsersAsync();
                }
                await SaveFriendsAsync(friends);
                Friends = friends;
                await SaveBlockedUsersAsync(blockedUsers);
                BlockedUsers = blockedUsers;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                await SaveFriendsAsync(Friends);
                await SaveBlockedUsersAsync(BlockedUsers);
            }

            // Runs after success and after failure, so Recipients always matches the current
            // Friends array.
            RefreshRecipients();

            if (notify)
            {
                CurrentUserUpdated?.Invoke(this, new EventArgs());
            }
            return Friends;
        }

        /// <summary>
        /// Uses UserProfilePublic.Equals on each friend; false when Friends is empty.
        /// </summary>
        public bool IsFriend(UserProfilePublic user)
        {
            foreach (UserProfilePublic friend in Friends)
            {
                if (friend.Equals(user))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsBlocked(UserProfilePublic user)
        {
            foreach (UserProfilePublic blockedUser in BlockedUsers)
            {
                if (blockedUser.Equals(user))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region RECIPIENTS
        private IList<IRecipientItem> _recipients;
        public IList<IRecipientItem> Recipients { get => _recipients; }

        /// <summary>
        /// The 2 passed to ClearFrom matches the two visibility items set in the constructor; the
        /// current non-robot friends are then appended in Friends order.
        /// </summary>
        private void RefreshRecipients()
        {
            _recipients.ClearFrom(2);
            _recipients.AddRange(RealFriends);
        }

        /// <summary>
        /// Maps selected positions in Recipients to one recipient. Several indexes build a group of
        /// the selected friends only, so a visibility item in the selection is left out. One index
        /// gives either that friend wrapped in a one-member group or the visibility item itself.
        /// The else branch reads indexes[0], so the array needs at least one entry.
        /// </summary>
        public IRecipientItem ComputeRecipientItemWithIndexes(int[] indexes)
        {
            IRecipientItem recipient = null;
            if (indexes.Length > 1)
            {
                UserProfilePublicGroup group = new UserProfilePublicGroup();
                foreach (var index in indexes)
                {
                    if (Recipients[index] is UserProfilePublic userProfile)
                    {
                        group.Add(userProfile);
                    }
                }
                recipient = group;
            }
            else
            {
                IRecipientItem rawValue = Recipients[indexes[0]];
                if (rawValue is UserProfilePublic userProfile)
                {
                    recipient = new UserProfilePublicGroup(userProfile);
                }
                else
                {
                    recipient = rawValue;
                }
            }
            return recipient;
        }

        /// <summary>
        /// Reverses ComputeRecipientItemWithIndexes: a group gives one index per member and any
        /// other item gives one index. A member no longer in Recipients gives -1 from IndexOf.
        /// </summary>
        public int[] GetIndexesOfRecipientItem(IRecipientItem item)
        {
            List<int> result = new List<int>();
            if (item is UserProfilePublicGroup group)
            {
                foreach (UserProfilePublic userProfile in group)
                {
                    result.Add(Recipients.IndexOf(userProfile));
                }
            }
            else
            {
                result.Add(Recipients.IndexOf(item));
            }
            return result.ToArray();
        }
        #endregion

        #region CONNECTIONS
        /// <summary>
        /// Fetches received connections, then sent ones, each with notify false, and raises the
        /// event at most once.
        /// </summary>
        public async Task UpdateConnectionsAsync(bool notify = true)
        {
            await UpdateConnectionsReceivedAsync(false);
            await UpdateConnectionsSentAsync(false);

            if (notify)
            {
                CurrentUserUpdated?.Invoke(this, new EventArgs());
            }
        }

        public UserProfileRelationship[] ConnectionsReceived { get => _connections; private set
            {
                if (value == null)
                {
                    _connections = new UserProfileRelationship[] { };
                    return;
                }
                _connections = value;
            }
        }
        private UserProfileRelationship[] _connections;

        /// <summary>
        /// Has no catch, so a network error propagates and leaves the previous array in place.
        /// </summary>
        private async Task<UserProfileRelationship[]> UpdateConnectionsReceivedAsync(bool notify = true)
        {
            using (var client = await NewAuthenticatedClientAsync())
            {
                ConnectionsReceived = await client.GetAllConnectionsReceivedAsync();
            }

            if (notify)
            {
                CurrentUserUpdated?.Invoke(this, new EventArgs());
            }
            return ConnectionsReceived;
        }

        public UserProfileRelationship[] ConnectionsSent { get => _connectionsSent; private set
            {
                if (value == null)
                {
                    _connectionsSent = new UserProfileRelationship[] { };
                    return;
                }
                _connectionsSent = value;
            }
        }
        private UserProfileRelationship[] _connectionsSent;

        private async Task<UserProfileRelationship[]> UpdateConnectionsSentAsync(bool notify = true)
        {
            using (var client = await NewAuthenticatedClientAsync())
            {
                ConnectionsSent = await client.GetAllConnectionsSentAsync();
            }

            if (notify)
            {
                CurrentUserUpdated?.Invoke(this, new EventArgs());
            }
            return ConnectionsSent;
        }

        /// <summary>
        /// True when a connection the user sent has this user as its Receiver.
        /// </summary>
        public bool IsPendingFriend(UserProfilePublic user)
        {
            foreach (UserProfileRelationship connection in ConnectionsSent)
            {
                if (connection.Receiver.Equals(user))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region NOTIFICATIONS
        private Notification[] _notifications;
        public Notification[] Notifications { get => _notifications; private set
            {
                if (value == null)
                {
                    _notifications = new Notification[] { };
                    return;
                }
                _notifications = value;
            }
        }
        /// <summary>
        /// True as soon as one notification has no AckDateOffset; false for an empty list.
        /// </summary>
        public bool HasUnreadNotification
        {
            get
            {
                foreach (Notification notification in Notifications)
                {
                    if (!notification.AckDateOffset.HasValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private async Task LoadNotificationsAsync()
        {
            Notifications = await JsonHelper.DeserializeObjectFromFileAsync<Notification[]>(NotificationsCacheBaseFileName);
        }

        /// <summary>
        /// Marks unacknowledged notifications as read with the local current time. This changes
        /// only the in-memory objects; nothing here saves or sends it.
        /// </summary>
        public void ReadAllNotifications()
        {
            foreach (Notification notification in Notifications)
            {
                if (!notification.AckDateOffset.HasValue)
                {
                    notification.AckDateOffset = DateTimeOffset.Now;
                }
            }
        }

        public async Task CleanNotificationsAsync()
        {
            await Task.Run(() =>
            {
                Notifications = null;
                SaveAndLoadFile.SaveText(NotificationsCacheBaseFileName, "");
            });
        }

        public async Task SaveNotificationsAsync(IEnumerable<Notification> notifications = null)
        {
            await Task.Run(() =>
            {
                if (notifications == null)
                {
                    notifications = Notifications;
                }
                SaveAndLoadFile.SaveText(NotificationsCacheBaseFileName, notifications.Serialize());
            });
        }

        /// <summary>
        /// New notifications from the server are inserted at the front of the cached list, and the
        /// merged list is saved. The server is then acknowledged up to full[0], the front of the
        /// merged list, where new results are placed. On failure the current list is saved again
        /// and returned unchanged.
        /// </summary>
        public async Task<Notification[]> UpdateNotificationsAsync(bool notify = true)
        {
            try
            {
                using (var client = await NewAuthenticatedClientAsync())
                {
                    var results = await client.GetAllNewNotificationsAsync();
                    var full = new List<Notification>(Notifications);
                    full.InsertRangeUnique(0, results);
                    await SaveNotificationsAsync(full);
                    if (full.IsNotEmpty())
                    {
                        // Skipped when the merged list is empty, because full[0] would not exist.
                        await client.AckNotificationsAsync(full[0].CreatedDateOffset);
                    }
                    Notifications = full.ToArray();
                }
                if (notify)
                {
                    CurrentUserUpdated?.Invoke(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                await SaveNotificationsAsync(Notifications);
            }
            return Notifications;
        }
        #endregion

        #region MY SWEETS
        /// <summary>
        /// ID lists for the two my-sweets views, resolved through the pool when read; null until
        /// UpdateMySweetsAsync runs and again after logout.
        /// </summary>
        private int[] _mySweetsInboxIDs, _mySweetsMineIDs;
         
        public SweetParent[] GetMySweetsInbox()
        {
            return _sweetsPool.GetSweetsFromIDs(_mySweetsInboxIDs).ToArray();
        }

        public SweetParent[] GetMySweetsMine()
        {
            return _sweetsPool.GetSweetsFromIDs(_mySweetsMineIDs).ToArray();
        }

        /// <summary>
        /// Loads one page of "mine" and then one page of "inbox". Each call replaces the stored ID
        /// list with that page's IDs instead of adding to it. A null result leaves the matching ID
        /// list null.
        /// </summary>
        public async Task UpdateMySweetsAsync(int pageIndex = 1)
        {
            using (ApiClient client = await NewAuthenticatedClientAsync())
            {
                var result = await client.GetMySweetsMine(pageIndex);
                _sweetsPool.UpdateSweets(result?.Items);
                _mySweetsMineIDs = result?.Items.Select(s => s.ID).ToArray();

                result = await client.GetMySweetsInbox(pageIndex);
                _sweetsPool.UpdateSweets(result?.Items);
                _mySweetsInboxIDs = result?.Items.Select(s => s.ID).ToArray();
            }
        }
        #endregion

        #region TIMELINE
        /// <summary>
        /// IDs of the sweets in the base timeline, in display order; the full timeline adds NAS
        /// friends to this.
        /// </summary>
        private int[] _baseTimelineIDs;

        /// <summary>
        /// Stored in shared preferences, so the choice persists across launches.
        /// </summary>
        public bool HidePublic
        {
            get
            {
                return BaseToolbox.GetSharedBoolean(Constants.TimelineHidePublicPrefKey);
            }
            set
            {
                BaseToolbox.PutSharedBoolean(value, Constants.TimelineHidePublicPrefKey);
            }
        }

        /// <summary>
        /// Contains only the sweets, without the friends that need a sweet.
        /// </summary>
        /// <returns>The first timeline.</returns>
        private SweetParent[] GetBaseTimeline()
        {
            return _sweetsPool.GetSweetsFromIDs(_baseTimelineIDs).ToArray();
        }

        /// <summary>
        /// False both before any load and when the timeline is empty.
        /// </summary>
        public bool HasSweets()
        {
            return _baseTimelineIDs != null && _baseTimelineIDs.Length != 0;
        }

        /// <summary>
        /// Builds the timeline with the friends that need a sweet.
        /// </summary>
        /// <returns>The timeline with persons that need a sweet sprinkled all around.</returns>
        public ITimelineItem[] GetFullTimeline()
        {
            // When NAS friends exist, one is placed before every fourth sweet and any left over go
            // at the end. With 8 sweets and 3 NAS friends: s0 s1 s2 N0 s3 s4 s5 s6 N1 s7 N2.
            var availableNAS = this.NASFriends;
            IList<ITimelineItem> fullTimeline = new List<ITimelineItem>();
            if (availableNAS.IsNotEmpty())
            {
                int nasIndex = 0;
                for (int baseIndex = 0; baseIndex < _baseTimelineIDs.Count(); baseIndex++)
                {
                    // (baseIndex + 1) % 4 == 0 holds at baseIndex 3, 7, 11, and so on, as long as
                    // NAS friends remain.
                    if ((baseIndex + 1) % 4 == 0 && nasIndex < availableNAS.Count())
                    {
                        fullTimeline.Add(availableNAS.ElementAt(nasIndex));
                        nasIndex++;
                    }
                    int sweetID = _baseTimelineIDs[baseIndex];
                    fullTimeline.Add(_sweetsPool.GetSweet(sweetID));
                }
                // Continues from the current nasIndex, so every NAS friend appears exactly once
                // even when there are few sweets.
                for (; nasIndex < availableNAS.Count(); nasIndex++)
                {
                    fullTimeline.Add(availableNAS.ElementAt(nasIndex));
                }
            }
            else
            {
                fullTimeline.AddRange(_sweetsPool.GetSweetsFromIDs(_baseTimelineIDs));
            }
            return fullTimeline.ToArray();
        }

        /// <summary>
        /// Adds the given sweets to the current base timeline, skipping any that Contains already
        /// finds (by SweetParent equality). The result is then ordered newest DateOffset first.
        /// </summary>
        private SweetParent[] MergeTimeline(IEnumerable<SweetParent> sweets)
        {
            List<SweetParent> fullSweets = new List<SweetParent>(GetBaseTimeline());
            foreach (var sweet in sweets)
            {
                if (!fullSweets.Contains(sweet))
                {
                    fullSweets.Add(sweet);
                }
            }
            return fullSweets.OrderByDescending(s => s.DateOffset).ToArray();
        }

        /// <summary>
        /// Cached sweets go through the pool first, so the stored IDs point to pooled instances; a
        /// missing file gives an empty timeline.
        /// </summary>
        private async Task LoadBaseTimelineAsync()
        {
            SweetParent[] sweets = await JsonHelper.DeserializeObjectFromFileAsync<SweetParent[]>(TimelineCacheBaseFileName); 
            sweets = _sweetsPool.UpdateSweets(sweets ?? new SweetParent[0]).ToArray();
            _baseTimelineIDs = sweets.Select(s => s.ID).ToArray();
        }

        private async Task CleanBaseTimelineAsync()
        {
            await Task.Run(() =>
            {
                _baseTimelineIDs = new int[] { };
                SaveAndLoadFile.SaveText(TimelineCacheBaseFileName, "");
            });
        }

        /// <summary>
        /// With a null argument, the timeline is rebuilt from the current IDs through the pool and
        /// then saved.
        /// </summary>
        private async Task SaveBaseTimelineAsync(IEnumerable<SweetParent> baseTimeline = null)
        {
            await Task.Run(() =>
            {
                if (baseTimeline == null)
                {
                    baseTimeline = GetBaseTimeline();
                }
                SaveAndLoadFile.SaveText(TimelineCacheBaseFileName, baseTimeline.Serialize());
            });
        }

        /// <summary>
        /// Server total plus NAS friends, matching GetFullTimeline, which includes every NAS
        /// friend.
        /// </summary>
        public int GetTotalNumberOfTimelineItems()
        {
            return _totalNumberOfTimelineItems + NASFriends.Count();
        }

        public int GetCurrentNumberOfTimelineItems()
        {
            return (_baseTimelineIDs?.Length ?? 0) + NASFriends.Count();
        }

        public enum UpdateTimelineMode
        {
            /// <summary>
            /// Reset the whole timeline and only display page 1
            /// </summary>
            Reset,
            /// <summary>
            /// Refresh the existing pages
            /// </summary>
            Reload,
            /// <summary>
            /// View next 20 sweets
            /// </summary>
            Next
        }

        private int _totalNumberOfTimelineItems;

        /// <summary>
        /// Uses the stored HidePublic value, so only the mode changes the request.
        /// </summary>
        public Task<bool> UpdateBaseTimelineAsync(UpdateTimelineMode mode)
        {
            return UpdateBaseTimelineAsync(HidePublic, mode);
        }

        public async Task<bool> UpdateBaseTimelineAsync(bool hide_public, UpdateTimelineMode mode)
        {
            int pageIndex = 1;
            int currentNumberOfTimelineItems = _baseTimelineIDs?.Length ?? 0;
            // Rounds up. For example, with 45 loaded items and a page size of 20: (45 + 19) / 20 =
            // 3 pages.
            int currentNumberOfPages = (currentNumberOfTimelineItems + Constants.TimelinePageSize - 1) / Constants.TimelinePageSize;
            switch (mode)
            {
                case UpdateTimelineMode.Reload:
                    pageIndex = -1;
                    break;
                case UpdateTimelineMode.Next:
                    // Asks for the page after the last loaded one while fewer items are loaded
                    // than the server total. Otherwise it requests the last page again. In the
                    // example, 45 of 60 gives page 4 and 45 of 45 gives page 3.
                    pageIndex = currentNumberOfPages + (currentNumberOfTimelineItems < _totalNumberOfTimelineItems ? 1 : 0);
                    break;
            }
            // A change to the hide-public filter makes the loaded pages stale, so any mode falls
            // back to page 1. The new value is stored before the request is made.
            bool hidePublicChanged = hide_public != HidePublic;
            if (hidePublicChanged)
            {
                pageIndex = 1;
            }

            HidePublic = hide_public; 
            try
            {
                using (var client = await NewAuthenticatedClientAsync())
                {
                    int? lastSweetID = null;
                    // Page 1 also refreshes friends with notify on. Other pages, including reload
                    // (-1), send the first current sweet ID as lastSweetID when a timeline exists.
                    if (pageIndex == 1)
                    {
                        await UpdateFriendsAsync();
                    }
                    else if (_baseTimelineIDs != null && _baseTimelineIDs.Length != 0)
                    {
                        lastSweetID = _baseTimelineIDs[0];
                    }

                    SweetParent[] resultSweets = null;
                    DjangoResultSet<SweetParent> result = null;
                    // Reload fetches pages 1 through the current page count, or page 1 alone when
                    // nothing is loaded, and joins them in order. result keeps the last page's
                    // response, and TotalCount and NextPageUrl are read from it.
                    if (pageIndex == -1)
                    {
                        List<SweetParent> tempSweets = new List<SweetParent>();
                        for (int i = 1; i <= Math.Max(currentNumberOfPages, 1); i++)
                        {
                            result = await client.GetTimelineAsync(hide_public, lastSweetID, pageIndex: i, type: null);
                            tempSweets.AddRange(result.Items);
                        }
                        resultSweets = tempSweets.ToArray();
                    }
                    else
                    {
                        result = await client.GetTimelineAsync(hide_public, lastSweetID, pageIndex: pageIndex, type: null);
                        resultSweets = result.Items;
                    }
                    // Updates the server total used by Next mode and
                    // GetTotalNumberOfTimelineItems.
                    if (result != null)
                    {
                        _totalNumberOfTimelineItems = result.TotalCount;
                    }

                    resultSweets = _sweetsPool.UpdateSweets(resultSweets).ToArray();
                    var resultTimelineIDs = resultSweets.Select(s => s.ID);
                    // Only pages after the first are merged into the existing timeline. Page 1 and
                    // reload replace it with the fetched sweets.
                    if (pageIndex > 1)
                    {
                        resultSweets = MergeTimeline(resultSweets);
                        resultTimelineIDs = resultSweets.Select(s => s.ID);
                    }

                    await SaveBaseTimelineAsync(resultSweets);
                    _baseTimelineIDs = resultTimelineIDs.ToArray();
                    // True when the server reports another page after the last one fetched.
                    return result.NextPageUrl != null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // On any error the current timeline is re-saved from the pool and false is
                // returned, so callers stop paging.
                await SaveBaseTimelineAsync(null);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Runs the base logout first, then empties the notification, friend and timeline caches
        /// and clears the my-sweets IDs and both connection arrays in memory.
        /// </summary>
        public override async Task LogoutAsync()
        {
            await base.LogoutAsync();
            await CleanNotificationsAsync();
            await CleanFriendsAsync();
            await CleanBaseTimelineAsync();
            _mySweetsInboxIDs = _mySweetsMineIDs = null;
            ConnectionsReceived = ConnectionsSent = null;
        }
    }
}
