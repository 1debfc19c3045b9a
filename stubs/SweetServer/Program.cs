// Stand-in backend for SweetApp: SweetServer serves the Django REST + OAuth2 routes and the GIF web API on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SweetServer
{
    public class Server : IDisposable
    {
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        public WebApplication App { get; private set; }
        public Store Store { get; private set; }
        /// <summary>The address it listens on, ending with '/' (the real port when started on port 0).</summary>
        public string Url { get; private set; }

        public static void Main(string[] args)
        {
            using (var server = Start(null, args))
            {
                Console.WriteLine($"SweetServer listening on {server.Url}");
                server.App.WaitForShutdown();
            }
        }

        /// <summary>Starts a server with fresh seeded data on url (e.g. http://127.0.0.1:0 for a free port), or on --urls.</summary>
        public static Server Start(string url, string[] args = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args ?? new string[0], ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            if (url != null || builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls(url ?? "http://127.0.0.1:5080");
            var server = new Server { Store = new Store(), App = builder.Build() };
            Map(server.App, server.Store);
            server.App.Start();
            server.Url = server.App.Urls.First().TrimEnd('/') + "/";
            return server;
        }

        public void Dispose()
        {
            App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)App).Dispose();
        }

        #region Helpers

        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static IResult J(JsonNode n, int code = 200) => Results.Text(n.ToJsonString(JsonOptions), "application/json", null, code);

        static IResult Err(int code, string message, string field = "detail") =>
            J(new JsonObject { [field] = field == "detail" ? message : new JsonArray(JsonValue.Create(message)) }, code);

        static IResult Done(string message) => J(new JsonObject { ["detail"] = message });

        static string Str(JsonNode n) => n is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : null;

        static int? Int(JsonNode n) => int.TryParse(Str(n), out var i) ? i : null;

        static DateTimeOffset? Date(JsonNode n) =>
            DateTimeOffset.TryParse(Str(n), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null;

        static int? QInt(HttpRequest r, string key) => int.TryParse(r.Query[key], out var i) ? i : null;

        static async Task<JsonObject> Body(HttpContext c)
        {
            try
            {
                return JsonNode.Parse(await new StreamReader(c.Request.Body).ReadToEndAsync()) as JsonObject ?? new JsonObject();
            }
            catch (JsonException)
            {
                return new JsonObject();
            }
        }

        static async Task<(byte[] Data, string Type, string Ext)?> File(HttpContext c, string field)
        {
            var file = c.Request.HasFormContentType ? (await c.Request.ReadFormAsync()).Files[field] : null;
            if (file == null || file.Length == 0)
                return null;
            var stream = new MemoryStream();
            await file.CopyToAsync(stream);
            var ext = Path.GetExtension(file.FileName);
            return (stream.ToArray(), file.ContentType ?? "image/jpeg", string.IsNullOrEmpty(ext) ? ".jpg" : ext);
        }

        /// <summary>DRF paging: limit (default 20), page or offset; next and previous keep the query and carry page=N.</summary>
        static IResult Page<T>(HttpRequest r, IEnumerable<T> all, Func<T, JsonNode> map)
        {
            var items = all.ToList();
            int limit = Math.Clamp(QInt(r, "limit") ?? 20, 1, 1000);
            int offset = Math.Max(0, QInt(r, "offset") ?? ((QInt(r, "page") ?? 1) - 1) * limit);
            int page = QInt(r, "page") ?? offset / limit + 1;
            if (page > 1 && offset >= items.Count)
                return Err(404, "Invalid page.");
            string Link(int p)
            {
                var query = r.Query.Where(q => q.Key != "page" && q.Key != "offset").Select(q => $"{q.Key}={Uri.EscapeDataString(q.Value)}").ToList();
                query.Add($"page={p}");
                if (r.Query.ContainsKey("offset"))
                    query.Add($"offset={offset + (p - page) * limit}");
                return $"{r.Scheme}://{r.Host}{r.PathBase}{r.Path}?{string.Join("&", query)}";
            }
            return J(new JsonObject
            {
                ["count"] = items.Count,
                ["next"] = offset + limit < items.Count ? Link(page + 1) : null,
                ["previous"] = page > 1 ? Link(page - 1) : null,
                ["results"] = new JsonArray(items.Skip(offset).Take(limit).Select(map).ToArray())
            });
        }

        /// <summary>Reads a page's title, description, image and icon.</summary>
        static JsonObject Scrap(string url, Uri uri, string html)
        {
            var meta = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match tag in Regex.Matches(html, @"<(meta|link)\b[^>]*>", RegexOptions.IgnoreCase))
            {
                var a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match m in Regex.Matches(tag.Value, @"([\w:-]+)\s*=\s*(?:""([^""]*)""|'([^']*)')"))
                    a.TryAdd(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value));
                if (a.TryGetValue("content", out var content) && (a.TryGetValue("property", out var key) || a.TryGetValue("name", out key)))
                    meta.TryAdd(key, content);
                if (a.TryGetValue("rel", out var rel) && rel.Contains("icon", StringComparison.OrdinalIgnoreCase) && a.TryGetValue("href", out var href))
                    meta.TryAdd("icon", href);
            }
            var title = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string Resolve(string u) => u != null && Uri.TryCreate(uri, u, out var abs) ? abs.ToString() : u;
            return new JsonObject
            {
                ["id"] = 0,
                ["url"] = url,
                ["title"] = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : meta.GetValueOrDefault("og:title"),
                ["description"] = meta.GetValueOrDefault("description") ?? meta.GetValueOrDefault("og:description"),
                ["favicon"] = Resolve(meta.GetValueOrDefault("icon") ?? "/favicon.ico"),
                ["image"] = Resolve(meta.GetValueOrDefault("og:image"))
            };
        }

        #endregion

        static void Map(WebApplication app, Store s)
        {
            // Runs f for the user of the bearer token, under the store's lock.
            IResult Me(HttpContext c, Func<User, IResult> f)
            {
                lock (s)
                {
                    var me = s.UserOfToken(c.Request);
                    return me == null ? Err(401, "Authentication credentials were not provided.") : f(me);
                }
            }

            IEnumerable<SweetItem> Parents(int viewer) =>
                s.Sweets.Where(x => x.Parent == null && s.CanSee(x, viewer)).OrderByDescending(x => x.Date).ThenByDescending(x => x.Id);

            IResult Sweets(HttpRequest r, User me, IEnumerable<SweetItem> items) => Page(r, items, x => s.SweetJson(x, me.Id, r));

            IResult Profiles(HttpRequest r, IEnumerable<User> users) => Page(r, users, u => Store.Profile(u, false, r));

            IResult NewSweet(HttpRequest r, User me, JsonObject b, SweetItem parent)
            {
                int type = Int(b["type"]) ?? 0, visibility = Int(b["visibility"]) ?? parent?.Visibility ?? 0;
                if (type < 1 || type > 6)
                    return Err(400, "Unknown type.", "type");
                if (visibility < 1 || visibility > 3)
                    return Err(400, "Unknown visibility.", "visibility");
                var receivers = (b["receiver_ids"] as JsonArray)?.Select(Int) ?? (b["receivers"] as JsonArray)?.Select(x => Int(x?["user"]?["id"]));
                var ids = (receivers ?? new int?[0]).Where(i => i != null).Select(i => i.Value).Distinct().ToList();
                if (ids.Any(i => !s.Users.Any(u => u.Id == i) || s.Blocked(me.Id, i)))
                    return Err(400, "Unknown receiver.", "receivers");
                if (parent == null && visibility == 3 && ids.Count == 0)
                    return Err(400, "A private sweet needs receivers.", "receivers");
                var sweet = new SweetItem { Sender = me.Id, Parent = parent?.Id, Visibility = visibility, Type = type, Content = Str(b["content"]),
                    Annotation = Str(b["annotation"]), Receivers = ids, Date = DateTimeOffset.UtcNow };
                if (type == 3)
                {
                    var info = b["additional_info"] as JsonObject;
                    sweet.Link = (JsonNode)s.Links.LastOrDefault(l => (int)l["id"] == (Int(info?["id"]) ?? -1) || (string)l["url"] == sweet.Content)
                        ?? (Str(info?["url"]) != null ? info : null);
                }
                if (string.IsNullOrEmpty(sweet.Content) || s.ContentOf(type, sweet.Content, sweet.Link, r) == null)
                    return Err(400, "The content cannot be read.", "content");
                sweet.Link = sweet.Link?.DeepClone();
                sweet.Id = s.NextId();
                if (parent == null)
                {
                    var reached = visibility == 3 ? ids : visibility == 2 ? s.Friends(me.Id).Select(u => u.Id).ToList() : new List<int>();
                    foreach (var id in reached)
                        s.Notify(id, 5, me.Id, sweet.Id);
                }
                else
                {
                    foreach (var id in s.Followers(parent).Where(f => f != parent.Sender && s.CanSee(parent, f)))
                        s.Notify(id, 3, me.Id, parent.Id);
                    s.Notify(parent.Sender, 1, me.Id, parent.Id);
                }
                s.Sweets.Add(sweet);
                return J(s.SweetJson(sweet, me.Id, r), 201);
            }

            async Task<IResult> Token(HttpContext c, bool convert)
            {
                var f = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : FormCollection.Empty;
                lock (s)
                {
                    if (!s.Seeded("oauth_clients").Any(x => (string)x["client_id"] == f["client_id"] && (string)x["client_secret"] == f["client_secret"]))
                        return J(new JsonObject { ["error"] = "invalid_client" }, 401);
                    string grant = f["grant_type"], backend = f["backend"], token = f["token"];
                    User user;
                    if (convert && grant == "convert_token" && !string.IsNullOrEmpty(backend) && !string.IsNullOrEmpty(token))
                    {
                        // The external token names the user: an e-mail token is taken as the user's e-mail.
                        var email = token.Contains('@') ? token : $"{token}@{backend}.example";
                        user = s.Users.FirstOrDefault(u => u.Social == backend + ":" + token)
                            ?? s.Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)) ?? s.AddUser(email, null, null, null);
                        user.Social ??= backend + ":" + token;
                    }
                    else if (!convert && grant == "password")
                    {
                        user = s.Users.FirstOrDefault(u => u.Password != null && u.Password == f["password"]
                            && string.Equals(u.Email, f["username"], StringComparison.OrdinalIgnoreCase));
                    }
                    else if (!convert && grant == "refresh_token")
                    {
                        user = s.RefreshTokens.Remove((string)f["refresh_token"] ?? "", out var old) ? s.U(old.User) : null;
                        if (user != null)
                            s.AccessTokens.Remove(old.Access);
                    }
                    else
                    {
                        return J(new JsonObject { ["error"] = convert ? "invalid_request" : "unsupported_grant_type" }, 400);
                    }
                    return user == null ? J(new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "Invalid credentials given." }, 400)
                        : J(s.IssueToken(user.Id));
                }
            }

            #region OAuth2

            app.MapPost("/o/token", async (HttpContext c) => { return await Token(c, false); });
            app.MapPost("/social-o/convert-token", async (HttpContext c) => { return await Token(c, true); });

            #endregion

            var api = app.MapGroup("/api");

            #region Account and profile

            api.MapPost("/users/register", async (HttpContext c) =>
            {
                var b = await Body(c);
                var f = b["user"] as JsonObject ?? b;
                string email = Str(f["email"])?.Trim(), password = Str(f["password"]);
                lock (s)
                {
                    if (email == null || !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+$"))
                        return Err(400, "Enter a valid email address.", "email");
                    if (string.IsNullOrEmpty(password))
                        return Err(400, "This field is required.", "password");
                    if (s.Users.Any(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)))
                        return Err(400, "A user with that email already exists.", "email");
                    return J(Store.Profile(s.AddUser(email, password, Str(f["first_name"]), Str(f["last_name"])), true, c.Request), 201);
                }
            });

            api.MapPost("/users/reset_password", async (HttpContext c) =>
            {
                var email = Str((await Body(c))["email"]);
                lock (s)
                {
                    if (string.IsNullOrWhiteSpace(email))
                        return Err(400, "This field is required.", "email");
                    s.PasswordResets.Add(email);
                    return Done("Password reset e-mail has been sent.");
                }
            });

            api.MapGet("/users/me", (HttpContext c) => Me(c, me => J(Store.Profile(me, true, c.Request))));

            api.MapMethods("/users/me", new[] { "PATCH" }, async (HttpContext c) =>
            {
                var photo = c.Request.HasFormContentType ? await File(c, "photo") : null;
                var b = c.Request.HasFormContentType ? null : await Body(c);
                return Me(c, me =>
                {
                    if (b == null)
                    {
                        if (photo == null)
                            return Err(400, "No photo was sent.", "photo");
                        me.Photo = $"media/avatars/{s.NextId()}{photo.Value.Ext}";
                        s.Files[me.Photo] = (photo.Value.Data, photo.Value.Type);
                        return J(Store.Profile(me, true, c.Request));
                    }
                    var nas = Date(b["need_a_sweet"]);
                    if (b["need_a_sweet"] != null && nas == null)
                        return Err(400, "Enter a valid date.", "need_a_sweet");
                    if (b["user"] is JsonObject user)
                    {
                        if (user.ContainsKey("first_name"))
                            me.FirstName = Str(user["first_name"]) ?? "";
                        if (user.ContainsKey("last_name"))
                            me.LastName = Str(user["last_name"]) ?? "";
                    }
                    if (b.ContainsKey("need_a_sweet"))
                        s.SetNeedASweet(me, nas);
                    if (Int(b["sweet_level"]) is int level)
                        me.SweetLevel = level;
                    foreach (var flag in Store.FlagNames)
                    {
                        if (b[flag] is JsonValue v && v.TryGetValue(out bool on))
                            me.Flags[flag] = on;
                    }
                    return J(Store.Profile(me, true, c.Request));
                });
            });

            api.MapMethods("/users/me/change_password", new[] { "PATCH" }, async (HttpContext c) =>
            {
                var b = await Body(c);
                return Me(c, me =>
                {
                    if (me.Password == null || me.Password != Str(b["old_password"]))
                        return Err(400, "Wrong password.", "old_password");
                    if (string.IsNullOrEmpty(Str(b["new_password"])))
                        return Err(400, "This field is required.", "new_password");
                    me.Password = Str(b["new_password"]);
                    return Done("New password has been saved.");
                });
            });

            api.MapPost("/users/me/needsweet", async (HttpContext c) =>
            {
                var b = await Body(c);
                return Me(c, me =>
                {
                    if (!(b["need_a_sweet"] is JsonValue v && v.TryGetValue(out bool on)))
                        return Err(400, "Must be a boolean.", "need_a_sweet");
                    s.SetNeedASweet(me, on ? DateTimeOffset.UtcNow : null);
                    return J(Store.Profile(me, true, c.Request));
                });
            });

            #endregion

            #region Social graph

            api.MapGet("/users/search", (HttpContext c) => Me(c, me =>
            {
                var query = ((string)c.Request.Query["query"] ?? "").Trim();
                return Profiles(c.Request, s.Users.Where(u => u.Id != me.Id && !s.Blocked(me.Id, u.Id)
                    && $"{u.FirstName} {u.LastName} {u.Email}".Contains(query, StringComparison.OrdinalIgnoreCase)));
            }));

            api.MapGet("/users/{id:int}", (HttpContext c, int id) => Me(c, me =>
            {
                var user = s.Users.FirstOrDefault(u => u.Id == id);
                return user == null || s.Blocked(me.Id, id) ? Err(404, "Not found.") : J(Store.Profile(user, user == me, c.Request));
            }));

            api.MapPost("/users/{id:int}/connect/{action}", (HttpContext c, int id, string action) => Me(c, me =>
            {
                if (id == me.Id || !s.Users.Any(u => u.Id == id))
                    return Err(404, "Not found.");
                if (s.Blocked(me.Id, id))
                    return Err(403, "This user is blocked.");
                var link = s.ConnectionBetween(me.Id, id);
                switch (action)
                {
                    case "send":
                        if (link != null && (link.Accepted || link.From == me.Id))
                            return Err(400, "Already connected or requested.");
                        if (link != null)
                        {
                            link.Accepted = true;
                            return Done("Connected.");
                        }
                        s.Connections.Add(new Connection { Id = s.NextId(), From = me.Id, To = id, Date = DateTimeOffset.UtcNow });
                        return Done("Request sent.");
                    case "delete":
                        return link != null && s.Connections.Remove(link) ? Done("Connection deleted.") : Err(404, "No connection with this user.");
                    case "allow":
                    case "deny":
                        // deny also withdraws the caller's own request (the app's "cancel the request").
                        if (link == null || link.Accepted || action == "allow" && link.From != id)
                            return Err(404, "No request from this user.");
                        if (action == "allow")
                            link.Accepted = true;
                        else
                            s.Connections.Remove(link);
                        return Done(action == "allow" ? "Connected." : "Request denied.");
                }
                return Err(404, "Not found.");
            }));

            api.MapPost("/users/{id:int}/block", (HttpContext c, int id) => Me(c, me =>
            {
                if (id == me.Id || !s.Users.Any(u => u.Id == id))
                    return Err(404, "Not found.");
                if (!s.Blocks.Contains((me.Id, id)))
                    s.Blocks.Add((me.Id, id));
                s.Connections.RemoveAll(x => x.From == me.Id && x.To == id || x.From == id && x.To == me.Id);
                return Done("User blocked.");
            }));

            api.MapPost("/users/{id:int}/unblock", (HttpContext c, int id) =>
                Me(c, me => s.Blocks.Remove((me.Id, id)) ? Done("User unblocked.") : Err(404, "This user is not blocked.")));

            api.MapGet("/users/me/friends", (HttpContext c) => Me(c, me => Profiles(c.Request, s.Friends(me.Id))));

            api.MapGet("/users/me/friends/nas", (HttpContext c) =>
                Me(c, me => Profiles(c.Request, s.Friends(me.Id).Where(u => u.NeedASweet != null).OrderByDescending(u => u.NeedASweet))));

            api.MapGet("/users/me/blocked_users", (HttpContext c) =>
                Me(c, me => Profiles(c.Request, s.Blocks.Where(x => x.By == me.Id).Select(x => s.U(x.Who)))));

            api.MapGet("/users/me/connection_requests", (HttpContext c) =>
                Me(c, me => Page(c.Request, s.Connections.Where(x => !x.Accepted && x.To == me.Id), x => s.Relationship(x, c.Request))));

            api.MapGet("/users/me/connection_sent", (HttpContext c) =>
                Me(c, me => Page(c.Request, s.Connections.Where(x => !x.Accepted && x.From == me.Id), x => s.Relationship(x, c.Request))));

            #endregion

            #region Notifications

            api.MapGet("/users/me/notifications", (HttpContext c) => Me(c, me => Page(c.Request,
                s.Notes.Where(n => n.To == me.Id && n.Ack == null && !s.Blocked(me.Id, n.From)).OrderByDescending(n => n.Date).ThenByDescending(n => n.Id),
                n => s.NoteJson(n, c.Request))));

            api.MapPut("/users/me/notifications/acked", async (HttpContext c) =>
            {
                var b = await Body(c);
                return Me(c, me =>
                {
                    if (!(Date(b["date"]) is DateTimeOffset date))
                        return Err(400, "Enter a valid date.", "date");
                    foreach (var n in s.Notes.Where(n => n.To == me.Id && n.Ack == null && n.Date <= date))
                        n.Ack = DateTimeOffset.UtcNow;
                    return Done("Notifications acked.");
                });
            });

            #endregion

            #region Timeline and sweets

            api.MapGet("/users/me/timeline", (HttpContext c) => Me(c, me =>
            {
                var q = c.Request.Query;
                var items = Parents(me.Id);
                if (q["hide_public"] == "true")
                    items = items.Where(x => x.Visibility != 1 || x.Sender == me.Id);
                if (q.ContainsKey("type"))
                {
                    if (!int.TryParse(q["type"], out var type))
                        return Err(400, "Enter a number from 1 to 6.", "type");
                    items = items.Where(x => x.Type == type);
                }
                // lastitem_id anchors the pages after the first one: newer sweets don't shift them.
                if (QInt(c.Request, "lastitem_id") is int last)
                    items = items.Where(x => x.Id <= last);
                return Sweets(c.Request, me, items);
            }));

            api.MapPost("/users/me/timeline", async (HttpContext c) =>
            {
                var b = await Body(c);
                return Me(c, me => NewSweet(c.Request, me, b, null));
            });

            api.MapGet("/users/me/timeline/{id:int}", (HttpContext c, int id) => Me(c, me =>
            {
                var sweet = s.FindSweet(id);
                return s.CanSee(sweet, me.Id) ? J(s.SweetJson(sweet, me.Id, c.Request)) : Err(404, "Not found.");
            }));

            api.MapGet("/users/me/timeline/{id:int}/answers", (HttpContext c, int id) => Me(c, me =>
            {
                var parent = s.FindSweet(id);
                if (!s.CanSee(parent, me.Id) || parent.Parent != null)
                    return Err(404, "Not found.");
                return Sweets(c.Request, me, s.Sweets.Where(a => a.Parent == id && s.CanSee(a, me.Id)).OrderBy(a => a.Date).ThenBy(a => a.Id));
            }));

            api.MapPost("/users/me/timeline/{id:int}/answers", async (HttpContext c, int id) =>
            {
                var b = await Body(c);
                return Me(c, me =>
                {
                    var parent = s.FindSweet(id);
                    return !s.CanSee(parent, me.Id) || parent.Parent != null ? Err(404, "Not found.") : NewSweet(c.Request, me, b, parent);
                });
            });

            api.MapPost("/users/me/timeline/{id:int}/note", async (HttpContext c, int id) =>
            {
                var b = await Body(c);
                return Me(c, me =>
                {
                    var sweet = s.FindSweet(id);
                    if (!s.CanSee(sweet, me.Id))
                        return Err(404, "Not found.");
                    if (sweet.Sender == me.Id)
                        return Err(400, "You cannot mark your own sweet.");
                    var mark = Int(b["mark"]);
                    if (mark is not (>= 0 and <= 100))
                        return Err(400, "Enter a mark from 0 to 100.", "mark");
                    var parent = sweet.Parent == null ? sweet : s.FindSweet(sweet.Parent.Value);
                    foreach (var f in s.Followers(parent).Where(f => f != sweet.Sender && s.CanSee(parent, f)))
                        s.Notify(f, 4, me.Id, parent.Id);
                    s.Notify(sweet.Sender, 2, me.Id, parent.Id);
                    sweet.Marks[me.Id] = mark.Value;
                    return J(s.SweetJson(sweet, me.Id, c.Request));
                });
            });

            api.MapPost("/users/me/timeline/{id:int}/report", (HttpContext c, int id) => Me(c, me =>
            {
                if (!s.CanSee(s.FindSweet(id), me.Id))
                    return Err(404, "Not found.");
                s.Reports.Add((id, me.Id));
                return Done("Sweet reported.");
            }));

            api.MapPost("/users/me/timeline/{id:int}/delete", (HttpContext c, int id) => Me(c, me =>
            {
                var sweet = s.FindSweet(id);
                if (!s.CanSee(sweet, me.Id))
                    return Err(404, "Not found.");
                if (sweet.Sender != me.Id)
                    return Err(403, "You can only delete your own sweets.");
                sweet.Deleted = true;
                return Done("Sweet deleted.");
            }));

            api.MapGet("/users/me/sweets/{box}", (HttpContext c, string box) => Me(c, me =>
                box == "mine" ? Sweets(c.Request, me, Parents(me.Id).Where(x => x.Sender == me.Id))
                : box == "inbox" ? Sweets(c.Request, me, Parents(me.Id).Where(x => x.Sender != me.Id && x.Visibility == 3 && x.Receivers.Contains(me.Id)))
                : Err(404, "Not found.")));

            // users/lili/timeline/ names the robot by its key.
            api.MapGet("/users/{id}/timeline", (HttpContext c, string id) => Me(c, me =>
            {
                var user = s.FindUser(id);
                return user == null || s.Blocked(me.Id, user.Id) ? Err(404, "Not found.") : Sweets(c.Request, me, Parents(me.Id).Where(x => x.Sender == user.Id));
            }));

            #endregion

            #region Statics, devices and config

            api.MapGet("/statics/emoji", (HttpContext c) => Me(c, me => Page(c.Request, s.Seeded("emojis"), e => Store.Emoji(e, c.Request))));

            api.MapGet("/statics/quotes", (HttpContext c) => Me(c, me =>
            {
                var filter = ((string)c.Request.Query["filter"] ?? "").Trim();
                var categories = s.Seeded("categories");
                return Page(c.Request, s.Seeded("quotes").Where(q => string.Join(" ", new[] { (string)q["content"], (string)q["author"] }
                    .Concat(q["categories"].AsArray().Select(id => (string)categories.First(k => (int)k["id"] == (int)id)["name"])))
                    .Contains(filter, StringComparison.OrdinalIgnoreCase)), q => q.DeepClone());
            }));

            api.MapPost("/statics/photos", async (HttpContext c) =>
            {
                var photo = await File(c, "image");
                return Me(c, me =>
                {
                    if (photo == null)
                        return Err(400, "No image was sent.", "image");
                    var id = s.NextId();
                    s.Photos[id] = $"media/photos/{id}{photo.Value.Ext}";
                    s.Files[s.Photos[id]] = (photo.Value.Data, photo.Value.Type);
                    return J(new JsonObject { ["id"] = id, ["image"] = Store.Abs(c.Request, s.Photos[id]) }, 201);
                });
            });

            api.MapPost("/statics/url/scrap", async (HttpContext c) =>
            {
                string url = c.Request.HasFormContentType ? (string)(await c.Request.ReadFormAsync())["url"] : null;
                lock (s)
                {
                    if (s.UserOfToken(c.Request) == null)
                        return Err(401, "Authentication credentials were not provided.");
                }
                if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                    return Err(400, "Enter a valid URL.", "url");
                string html;
                try
                {
                    html = await Http.GetStringAsync(uri);
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                {
                    return Err(400, "The page cannot be read.", "url");
                }
                var link = Scrap(url, uri, html);
                lock (s)
                {
                    link["id"] = s.NextId();
                    s.Links.Add(link);
                    return J(link.DeepClone());
                }
            });

            foreach (var kind in new[] { "fcm", "apns" })
            {
                api.MapPost("/device/" + kind, async (HttpContext c) =>
                {
                    var b = await Body(c);
                    return Me(c, me =>
                    {
                        var registration = Str(b["registration_id"]);
                        if (string.IsNullOrEmpty(registration))
                            return Err(400, "This field is required.", "registration_id");
                        var device = s.Devices.FirstOrDefault(d => (string)d["kind"] == kind && (string)d["registration_id"] == registration);
                        bool created = device == null;
                        if (created)
                            s.Devices.Add(device = new JsonObject { ["id"] = s.NextId(), ["kind"] = kind, ["registration_id"] = registration });
                        device["device_id"] = Str(b["device_id"]);
                        device["cloud_message_type"] = Str(b["cloud_message_type"]);
                        device["user"] = me.Id;
                        device["active"] = true;
                        return J(device.DeepClone(), created ? 201 : 200);
                    });
                });
            }

            // The app parses the wire values "0" (OK), "-1" (acceptable) and "-2" (rejected).
            api.MapGet("/config/check_api_version", (HttpContext c) =>
            {
                var version = QInt(c.Request, "version");
                var api_version = s.Seed["api_version"];
                if (version == null)
                    return Err(400, "Enter the version as a number.", "version");
                return J(new JsonObject { ["status"] = version >= (int)api_version["current"] ? "0" : version >= (int)api_version["minimum"] ? "-1" : "-2" });
            });

            #endregion

            #region GIF web API and files

            JsonObject Meta(int status, string msg) => new JsonObject { ["status"] = status, ["msg"] = msg };

            app.MapGet("/v1/gifs/search", (HttpContext c) =>
            {
                var r = c.Request;
                // Any non-empty api_key is accepted here, while GIPHY's API refuses keys it has
                // not issued.
                if (string.IsNullOrEmpty(r.Query["api_key"]))
                    return J(new JsonObject { ["message"] = "No API key found in request." }, 401);
                var words = ((string)r.Query["q"] ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // A GIF matches when its id and title together contain every word of q, and
                // matches stay in catalogue order, unlike GIPHY's search, which ranks its results
                // by relevance.
                var found = s.Seeded("gifs").Where(g => words.All(w => $"{g["id"]} {g["title"]}".Contains(w, StringComparison.OrdinalIgnoreCase))).ToList();
                int offset = Math.Max(0, QInt(r, "offset") ?? 0), limit = Math.Clamp(QInt(r, "limit") ?? 25, 1, 50);
                var data = found.Skip(offset).Take(limit).Select(g => (JsonNode)Store.GifJson(g, r)).ToArray();
                return J(new JsonObject
                {
                    ["data"] = new JsonArray(data),
                    ["pagination"] = new JsonObject { ["total_count"] = found.Count, ["count"] = data.Length, ["offset"] = offset },
                    ["meta"] = Meta(200, "OK")
                });
            });

            app.MapGet("/v1/gifs/{id}", (HttpContext c, string id) =>
            {
                if (string.IsNullOrEmpty(c.Request.Query["api_key"]))
                    return J(new JsonObject { ["message"] = "No API key found in request." }, 401);
                var gif = s.Seeded("gifs").FirstOrDefault(g => (string)g["id"] == id);
                return gif == null ? J(new JsonObject { ["data"] = null, ["meta"] = Meta(404, "Not Found") }, 404)
                    : J(new JsonObject { ["data"] = Store.GifJson(gif, c.Request), ["meta"] = Meta(200, "OK") });
            });

            // Uploaded files, the catalogue's placeholder GIFs (media/gifs/ID/RENDITION.gif) and the seed's placeholder images.
            app.MapGet("/media/{**path}", (string path) =>
            {
                lock (s)
                {
                    if (s.Files.TryGetValue("media/" + path, out var file))
                        return Results.Bytes(file.Data, file.Type);
                }
                var parts = path.Split('/');
                var gif = parts.Length == 3 && parts[0] == "gifs" ? s.Seeded("gifs").FirstOrDefault(g => (string)g["id"] == parts[1]) : null;
                if (gif != null)
                {
                    var (w, h) = Store.GifSize(gif, Path.GetFileNameWithoutExtension(parts[2]));
                    return Results.Bytes(Store.PlaceholderGif(w, h, parts[1]), "image/gif");
                }
                return parts.Length == 2 && parts[0] == "static" ? Results.Bytes(Store.PlaceholderGif(64, 64, parts[1]), "image/gif") : Results.NotFound();
            });

            // Sample web pages for link sweets (statics/url/scrap/ reads them like any page).
            app.MapGet("/pages/{name}", (HttpContext c, string name) =>
            {
                var page = s.Seeded("pages").FirstOrDefault(p => (string)p["name"] == name);
                if (page == null)
                    return Results.NotFound();
                var e = new Func<string, string>(k => WebUtility.HtmlEncode((string)page[k]));
                return Results.Content($"<html><head><title>{e("title")}</title><meta name=\"description\" content=\"{e("description")}\">"
                    + $"<meta property=\"og:image\" content=\"{Store.Abs(c.Request, (string)page["image"])}\">"
                    + $"<link rel=\"icon\" href=\"/media/static/favicon.gif\"></head><body>{e("description")}</body></html>", "text/html");
            });

            #endregion
        }
    }
}
