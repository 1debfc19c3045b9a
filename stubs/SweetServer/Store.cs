// Stand-in backend for SweetApp: the in-memory data of SweetServer (seeded from seed.json) and the rules on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace SweetServer
{
    public class User
    {
        public int Id, SweetLevel;
        public string Key, Email, Password, FirstName, LastName, Photo, Social;
        public DateTimeOffset? NeedASweet;
        public bool IsRobot;
        public Dictionary<string, bool> Flags = new Dictionary<string, bool>();
    }

    public class Connection
    {
        public int Id, From, To;
        public DateTimeOffset Date;
        public bool Accepted;
    }

    public class SweetItem
    {
        public int Id, Sender, Visibility, Type;
        public int? Parent;
        public DateTimeOffset Date;
        public string Content, Annotation;
        public JsonNode Link;
        public List<int> Receivers = new List<int>();
        public Dictionary<int, int> Marks = new Dictionary<int, int>();
        public bool Deleted;
    }

    public class Note
    {
        public int Id, To, From, Type;
        public int? Sweet;
        public DateTimeOffset Date;
        public DateTimeOffset? Ack;
        public string Info;
    }

    public class Store
    {
        public static readonly string[] FlagNames = { "notification_sweet_received", "notification_answered", "notification_evaled",
            "notification_follow_answered", "notification_follow_evaled", "notification_connection_asked",
            "notification_lili_enabled", "notification_nas_changed", "first_loop_validated" };

        public readonly List<User> Users = new List<User>();
        public readonly List<Connection> Connections = new List<Connection>();
        public readonly List<(int By, int Who)> Blocks = new List<(int, int)>();
        public readonly List<SweetItem> Sweets = new List<SweetItem>();
        public readonly List<Note> Notes = new List<Note>();
        public readonly List<(int Sweet, int User)> Reports = new List<(int, int)>();
        public readonly List<string> PasswordResets = new List<string>();
        public readonly List<JsonObject> Devices = new List<JsonObject>(), Links = new List<JsonObject>();
        public readonly Dictionary<string, (int User, DateTimeOffset Expires)> AccessTokens = new Dictionary<string, (int, DateTimeOffset)>();
        public readonly Dictionary<string, (int User, string Access)> RefreshTokens = new Dictionary<string, (int, string)>();
        /// <summary>Uploaded files by their path under media/, with their content type.</summary>
        public readonly Dictionary<string, (byte[] Data, string Type)> Files = new Dictionary<string, (byte[], string)>();
        public readonly Dictionary<int, string> Photos = new Dictionary<int, string>();
        public readonly JsonObject Seed;
        public int TokenLifetime;
        int _lastId;

        public Store()
        {
            Seed = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json"))).AsObject();
            TokenLifetime = (int)Seed["token_lifetime"];
            foreach (var u in Seed["users"].AsArray())
            {
                Users.Add(new User { Id = NextId(), Key = (string)u["key"], Email = (string)u["email"], FirstName = (string)u["first_name"],
                    LastName = (string)u["last_name"], Photo = (string)u["photo"], SweetLevel = (int)u["sweet_level"], IsRobot = (bool)u["is_robot"] });
            }
            foreach (var s in Seed["sweets"].AsArray())
            {
                Sweets.Add(new SweetItem { Id = NextId(), Sender = FindUser((string)s["sender"]).Id, Visibility = (int)s["visibility"],
                    Type = (int)s["type"], Content = (string)s["content"], Date = DateTimeOffset.Parse((string)s["date"]) });
            }
        }

        public int NextId() => ++_lastId;

        public JsonArray Seeded(string name) => Seed[name].AsArray();

        public User FindUser(string key) =>
            Users.FirstOrDefault(u => u.Key == key || u.Id.ToString() == key);

        public User U(int id) => Users.First(u => u.Id == id);

        public SweetItem FindSweet(int id) => Sweets.FirstOrDefault(s => s.Id == id && !s.Deleted);

        #region Users and their links

        public User UserOfToken(HttpRequest r)
        {
            var header = (string)r.Headers.Authorization;
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            if (!AccessTokens.TryGetValue(header.Substring(7).Trim(), out var t) || t.Expires < DateTimeOffset.UtcNow)
                return null;
            return U(t.User);
        }

        public JsonObject IssueToken(int userId)
        {
            var access = Guid.NewGuid().ToString("N");
            var refresh = Guid.NewGuid().ToString("N");
            AccessTokens[access] = (userId, DateTimeOffset.UtcNow.AddSeconds(TokenLifetime));
            RefreshTokens[refresh] = (userId, access);
            return new JsonObject { ["access_token"] = access, ["refresh_token"] = refresh, ["expires_in"] = TokenLifetime,
                ["token_type"] = "Bearer", ["scope"] = "read write" };
        }

        public User AddUser(string email, string password, string firstName, string lastName)
        {
            // Names are blank, not null, until given (as Django's user model has them).
            var user = new User { Id = NextId(), Email = email, Password = password, FirstName = firstName ?? "", LastName = lastName ?? "" };
            Users.Add(user);
            // The robot is everyone's friend and welcomes every new user.
            var lili = FindUser("lili");
            Connections.Add(new Connection { Id = NextId(), From = lili.Id, To = user.Id, Date = DateTimeOffset.UtcNow, Accepted = true });
            var last = Sweets.Where(s => s.Sender == lili.Id && s.Parent == null && !s.Deleted).OrderBy(s => s.Date).LastOrDefault();
            Notify(user.Id, 7, lili.Id, last?.Id);
            return user;
        }

        public bool Blocked(int a, int b) => Blocks.Any(x => x.By == a && x.Who == b || x.By == b && x.Who == a);

        public Connection ConnectionBetween(int a, int b) =>
            Connections.FirstOrDefault(c => c.From == a && c.To == b || c.From == b && c.To == a);

        public IEnumerable<User> Friends(int id) =>
            Connections.Where(c => c.Accepted && (c.From == id || c.To == id)).Select(c => c.From == id ? c.To : c.From)
                .Where(f => !Blocked(id, f)).Distinct().Select(U);

        public void SetNeedASweet(User user, DateTimeOffset? date)
        {
            bool changed = (user.NeedASweet != null) != (date != null);
            user.NeedASweet = date;
            if (changed)
            {
                foreach (var friend in Friends(user.Id))
                    Notify(friend.Id, 8, user.Id, null, date != null ? "true" : "false");
            }
        }

        public void Notify(int to, int type, int from, int? sweet, string info = null)
        {
            if (to == from || U(to).IsRobot || Blocked(to, from))
                return;
            Notes.Add(new Note { Id = NextId(), To = to, From = from, Type = type, Sweet = sweet, Info = info, Date = DateTimeOffset.UtcNow });
        }

        #endregion

        #region Sweets

        public bool CanSee(SweetItem s, int viewer)
        {
            if (s == null || s.Deleted)
                return false;
            if (s.Parent != null)
                return CanSee(FindSweet(s.Parent.Value), viewer) && !Blocked(s.Sender, viewer);
            if (s.Sender == viewer)
                return true;
            if (Blocked(s.Sender, viewer))
                return false;
            return s.Visibility == 1 || s.Visibility == 2 && Friends(s.Sender).Any(f => f.Id == viewer) || s.Visibility == 3 && s.Receivers.Contains(viewer);
        }

        /// <summary>Users who answered or marked the sweet: they follow it.</summary>
        public IEnumerable<int> Followers(SweetItem parent) =>
            Sweets.Where(a => a.Parent == parent.Id && !a.Deleted).Select(a => a.Sender)
                .Concat(Sweets.Where(a => a.Id == parent.Id || a.Parent == parent.Id).SelectMany(a => a.Marks.Keys)).Distinct().ToList();

        /// <summary>The typed content of a sweet, built from the stored data where the server holds it.</summary>
        public JsonNode ContentOf(int type, string content, JsonNode link, HttpRequest r)
        {
            switch (type)
            {
                case 1:
                    return new JsonObject { ["id"] = content };
                case 2:
                    return int.TryParse(content, out var photoId) && Photos.TryGetValue(photoId, out var path)
                        ? new JsonObject { ["id"] = photoId, ["image"] = Abs(r, path) } : null;
                case 3:
                    return link?.DeepClone();
                case 4:
                    var emoji = Seeded("emojis").FirstOrDefault(e => ((int)e["id"]).ToString() == content);
                    return emoji == null ? null : Emoji(emoji, r);
                case 5:
                    return Seeded("quotes").FirstOrDefault(q => ((int)q["id"]).ToString() == content)?.DeepClone();
                case 6:
                    return string.IsNullOrWhiteSpace(content) ? null : new JsonObject { ["text"] = content };
            }
            return null;
        }

        public JsonObject SweetJson(SweetItem s, int viewer, HttpRequest r)
        {
            var o = new JsonObject
            {
                ["id"] = s.Id,
                ["user_profile_applicant"] = Profile(U(s.Sender), false, r),
                ["date"] = s.Date,
                ["visibility"] = s.Visibility,
                ["type"] = s.Type,
                ["content"] = s.Content,
                ["global_mark"] = s.Marks.Count == 0 ? null : (decimal?)Math.Round((decimal)s.Marks.Values.Average(), 2),
                ["my_mark"] = s.Marks.TryGetValue(viewer, out var mark) ? mark : (int?)null,
                ["nb_marks"] = s.Marks.Count,
                ["additional_info"] = ContentOf(s.Type, s.Content, s.Link, r)
            };
            if (s.Parent != null)
                o["parent_sweet_id"] = s.Parent;
            else
                o["messages_number"] = Sweets.Count(a => a.Parent == s.Id && CanSee(a, viewer));
            if (s.Visibility == 3)
            {
                o["receivers"] = new JsonArray(s.Receivers.Select(id => (JsonNode)Profile(U(id), false, r)).ToArray());
                o["receiver_ids"] = new JsonArray(s.Receivers.Select(id => (JsonNode)id).ToArray());
            }
            if (!string.IsNullOrEmpty(s.Annotation))
                o["annotation"] = s.Annotation;
            return o;
        }

        #endregion

        #region JSON shapes

        public static string Abs(HttpRequest r, string path) =>
            path == null || path.Contains("://") ? path : $"{r.Scheme}://{r.Host}{r.PathBase}/{path}";

        public static JsonObject Profile(User u, bool mine, HttpRequest r)
        {
            var user = new JsonObject { ["id"] = u.Id, ["first_name"] = u.FirstName, ["last_name"] = u.LastName };
            if (mine)
                user["email"] = u.Email;
            var o = new JsonObject { ["user"] = user, ["photo"] = Abs(r, u.Photo), ["need_a_sweet"] = u.NeedASweet,
                ["sweet_level"] = u.SweetLevel, ["is_robot"] = u.IsRobot };
            if (mine)
            {
                foreach (var flag in FlagNames)
                    o[flag] = u.Flags.TryGetValue(flag, out var on) && on;
            }
            return o;
        }

        public JsonObject Relationship(Connection c, HttpRequest r) => new JsonObject
        {
            ["id"] = c.Id, ["user_profile_applicant"] = Profile(U(c.From), false, r),
            ["user_profile_receiver"] = Profile(U(c.To), false, r), ["requested_date"] = c.Date
        };

        public JsonObject NoteJson(Note n, HttpRequest r)
        {
            var o = new JsonObject { ["id"] = n.Id, ["type"] = n.Type, ["create_date"] = n.Date, ["ack_date"] = n.Ack,
                ["user_profile_sender"] = Profile(U(n.From), false, r) };
            var sweet = n.Sweet == null ? null : FindSweet(n.Sweet.Value);
            if (CanSee(sweet, n.To))
                o["sweet"] = SweetJson(sweet, n.To, r);
            if (n.Info != null)
                o["additional_info"] = n.Info;
            return o;
        }

        public static JsonObject Emoji(JsonNode e, HttpRequest r) =>
            new JsonObject { ["id"] = (int)e["id"], ["name"] = (string)e["name"], ["pic"] = Abs(r, (string)e["pic"]) };

        /// <summary>The GIF web API's object: its renditions are placeholder GIFs served under media/gifs/.</summary>
        public static JsonObject GifJson(JsonNode g, HttpRequest r)
        {
            var images = new JsonObject();
            foreach (var name in new[] { "downsized", "fixed_height", "fixed_height_small", "fixed_height_small_still", "fixed_width_still" })
            {
                var (w, h) = GifSize(g, name);
                images[name] = new JsonObject { ["url"] = Abs(r, $"media/gifs/{g["id"]}/{name}.gif"), ["width"] = w.ToString(), ["height"] = h.ToString() };
            }
            return new JsonObject { ["id"] = (string)g["id"], ["title"] = (string)g["title"], ["images"] = images };
        }

        public static (int, int) GifSize(JsonNode g, string rendition)
        {
            int w = (int)g["width"], h = (int)g["height"];
            if (rendition.StartsWith("fixed_height"))
            {
                int fh = rendition.Contains("small") ? 100 : 200;
                return (Math.Max(1, w * fh / h), fh);
            }
            return rendition == "fixed_width_still" ? (200, Math.Max(1, h * 200 / w)) : (w, h);
        }

        /// <summary>A placeholder GIF: a w x h screen of one colour (from the seed), with a 1x1 frame.</summary>
        public static byte[] PlaceholderGif(int w, int h, string seed)
        {
            var hash = seed.Aggregate(17, (a, ch) => a * 31 + ch);
            var bytes = new List<byte>(Encoding.ASCII.GetBytes("GIF89a"));
            bytes.AddRange(new byte[] { (byte)w, (byte)(w >> 8), (byte)h, (byte)(h >> 8), 0x80, 0, 0,
                (byte)hash, (byte)(hash >> 8), (byte)(hash >> 16), 255, 255, 255,
                0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 0x44, 1, 0, 0x3B });
            return bytes.ToArray();
        }

        #endregion
    }
}
