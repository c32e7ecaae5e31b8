// Stand-in for the BRAVITOR backend server: the HTTP/JSON API that the client core (Zenrizo.BRAVITOR.Clients.Core) calls, written from the
// client's own calls (WebServiceClients, OnlineServices), with only the endpoints the client uses. Its state is
// loaded from data.json at start, kept in memory and changed by the calls. It does no crypto: passwords are compared
// as stored, licence passphrases and the files in data/ are handed out as they lie.
// Start: dotnet run --project stubs/BravitorServer [--urls http://127.0.0.1:12346] [--data path/to/data.json]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
    builder.WebHost.UseUrls("http://127.0.0.1:12346");
}

// The client reads the PascalCase names of its DTOs (Newtonsoft, JsonNetJsonConverter).
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var projectDir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
var dataFile = Path.GetFullPath(builder.Configuration["data"] ?? Path.Combine(projectDir, "data.json"));
var filesDir = Path.Combine(Path.GetDirectoryName(dataFile), "data");
var data = JsonNode.Parse(File.ReadAllText(dataFile), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
var users = data["Users"].AsArray().Select(u => u.AsObject()).ToList();
var gate = new object();
var sessions = new Dictionary<string, Session>();
var userContent = new Dictionary<string, SavedItem>();
var bookSettings = new Dictionary<string, JsonObject>();

// A copy of stored data for an answer, with "{base}" set to the address the request came to.
JsonNode Out(HttpContext c, JsonNode node) =>
    JsonNode.Parse(node.ToJsonString().Replace("{base}", $"{c.Request.Scheme}://{c.Request.Host}/"));

async Task<JsonNode> Body(HttpContext c)
{
    try
    {
        return await JsonNode.ParseAsync(c.Request.Body);
    }
    catch (JsonException)
    {
        return null;
    }
}

// Calls of the logged-in client: the raw token comes in the Authorization header; 421 tells a kicked session.
IResult Authorized(HttpContext c, Func<JsonObject, IResult> handle)
{
    lock (gate)
    {
        if (!sessions.TryGetValue(c.Request.Headers.Authorization.ToString(), out var session))
        {
            return Results.Unauthorized();
        }

        return session.Kicked ? Results.StatusCode(421) : handle(session.User);
    }
}

IResult OpenSession(HttpContext c, JsonObject user, string token)
{
    sessions[token] = new Session { User = user };
    c.Response.Headers["Authorization"] = token;
    return Results.Ok();
}

bool IsBravitorId(JsonNode n) => n is JsonValue v && v.TryGetValue<string>(out var s) && s.Length == 37 && s.All(Uri.IsHexDigit);

bool HasDevice(JsonObject user, string id) => user["Devices"].AsArray().Any(d => (string)d["EnvironmentIdentifier"] == id);

// Annotations and bookmarks: a PUT stores the item as sent (last writer wins per user, id and book version);
// a GET returns the items of a book saved since If-Modified-Since (inclusive), deleted ones too.
IResult SaveUserContent(HttpContext c, string kind, JsonNode body) => Authorized(c, user =>
{
    var item = body?[kind] as JsonObject;
    if (item == null || !Guid.TryParse((string)item["Id"], out var id) || !Guid.TryParse((string)item["BookId"], out var bookId)
        || !IsBravitorId(item["StartId"]) || (kind == "ChangedAnnotation" && !IsBravitorId(item["EndId"])))
    {
        return Results.StatusCode(406);
    }

    var key = $"{kind}|{user["UserName"]}|{id}|{item["BookVersion"]}";
    if ((bool?)item["IsDeleted"] == true && userContent.TryGetValue(key, out var old))
    {
        // A delete comes as a bare item; the stored one keeps its anchors and texts.
        var deleted = old.Item.DeepClone().AsObject();
        deleted["IsDeleted"] = true;
        if (item.ContainsKey("Modified"))
        {
            deleted["Modified"] = item["Modified"].DeepClone();
        }

        item = deleted;
    }

    userContent[key] = new SavedItem { Kind = kind, User = user, BookId = bookId, Saved = DateTime.UtcNow, Item = item };
    return Results.Ok();
});

JsonArray UserContentSince(HttpContext c, string kind, Guid bookId, Func<SavedItem, bool> filter)
{
    var since = c.Request.GetTypedHeaders().IfModifiedSince?.UtcDateTime ?? DateTime.MinValue;
    return new JsonArray(userContent.Values.Where(i => i.Kind == kind && i.BookId == bookId && i.Saved >= since && filter(i))
        .Select(i => i.Item.DeepClone()).ToArray());
}

app.MapGet("/discovery", (HttpContext c) => Results.Json(new { ConfigurationServiceUrl = $"{c.Request.Scheme}://{c.Request.Host}/v1/Config", ErrorMessage = (string)null }));
app.MapGet("/v1/Config", (HttpContext c) => Results.Json(Out(c, data["Configuration"])));
app.MapGet("/v1/OnlineState", () => Results.Ok());

app.MapPut("/v1/Login", async (HttpContext c) =>
{
    var body = await Body(c);
    lock (gate)
    {
        var user = users.FirstOrDefault(u => string.Equals((string)u["UserName"], (string)body?["Username"], StringComparison.OrdinalIgnoreCase));
        if (user == null || (string)user["Password"] != (string)body["Password"])
        {
            return Results.Unauthorized();
        }

        // One session per user: a new login kicks the sessions opened before.
        foreach (var session in sessions.Values.Where(s => s.User == user))
        {
            session.Kicked = true;
        }

        return OpenSession(c, user, Guid.NewGuid().ToString("N"));
    }
});

// Re-opens a session with the token the client kept (a bare JSON string) and hands the token back.
app.MapPut("/v1/UserSessions", async (HttpContext c) =>
{
    var token = (await Body(c) as JsonValue)?.ToString();
    lock (gate)
    {
        if (token == null || !sessions.TryGetValue(token, out var session))
        {
            return Results.Unauthorized();
        }

        return session.Kicked ? Results.StatusCode(421) : OpenSession(c, session.User, token);
    }
});
app.MapGet("/v1/UserSessions", (HttpContext c) => Authorized(c, user => Results.Ok()));

app.MapGet("/v1/UserProfiles", (HttpContext c) => Authorized(c, user => Results.Json(new
{
    DefaultAnnotationRight = (string)user["DefaultAnnotationRight"],
    UserName = (string)user["UserName"],
    FirstName = (string)user["FirstName"],
    LastName = (string)user["LastName"],
    IsTrainer = (bool)user["IsTrainer"]
})));
app.MapGet("/v1/ReadingSettings", (HttpContext c) => Authorized(c, user => Results.Json(Out(c, user["ReadingSettings"]))));

// Licences go only to a device that is activated for the user.
app.MapGet("/v1/BookLicenses", (HttpContext c) => Authorized(c, user => Results.Json(new
{
    UserLicenses = HasDevice(user, c.Request.Query["EnvironmentIdentifier"]) ? Out(c, user["Licenses"]) : new JsonArray()
})));

// The user's bookshelf: the categories and bookstems holding the books the user has a licence for.
app.MapGet("/v1/Bookshelf", (HttpContext c) => Authorized(c, user =>
{
    var licensed = user["Licenses"].AsArray().Select(l => Guid.Parse((string)l["BookId"])).ToHashSet();
    var categories = Out(c, data["Categories"]).AsArray();
    foreach (var category in categories.ToList())
    {
        var bookstems = category["Bookstems"].AsArray();
        foreach (var bookstem in bookstems.ToList())
        {
            var books = bookstem["Books"].AsArray();
            foreach (var book in books.ToList())
            {
                var id = (string)book["Id"];
                if (!licensed.Contains(Guid.Parse(id)))
                {
                    books.Remove(book);
                    continue;
                }

                book["ThumbnailUrlPattern"] = $"{c.Request.Scheme}://{c.Request.Host}/files/{id}.png?size={{0}}";
                book["OfflineBookUrl"] = $"{c.Request.Scheme}://{c.Request.Host}/files/{id}.bdb2";
            }

            if (books.Count == 0)
            {
                bookstems.Remove(bookstem);
            }
        }

        if (bookstems.Count == 0)
        {
            categories.Remove(category);
        }
    }

    return Results.Json(new { UserBookshelfInformation = new { Categories = categories } });
}));

app.MapGet("/v1/ActivatedDevices", (HttpContext c) => Authorized(c, user => Results.Json(new
{
    ActivatedDevices = Out(c, user["Devices"]),
    NoOfMaxAllowedActivatedDevices = (int)data["MaxActivatedDevices"],
    UserId = (string)user["UserId"]
})));

// Activates one device and deactivates another (if given) in one call, within the maximum.
app.MapPut("/v1/ActivatedDevices", async (HttpContext c) =>
{
    var body = await Body(c);
    return Authorized(c, user =>
    {
        var activate = (string)body?["ActivatedEnvironmentIdentifier"];
        var deactivate = (string)body?["DeActivatedEnvironmentIdentifier"];
        if (string.IsNullOrEmpty(activate))
        {
            return Results.BadRequest();
        }

        var devices = user["Devices"].AsArray();
        var kept = devices.Where(d => (string)d["EnvironmentIdentifier"] != deactivate).ToList();
        var isNew = !kept.Any(d => (string)d["EnvironmentIdentifier"] == activate);
        if (isNew && kept.Count >= (int)data["MaxActivatedDevices"])
        {
            return Results.Conflict();
        }

        foreach (var device in devices.Except(kept).ToList())
        {
            devices.Remove(device);
        }

        if (isNew)
        {
            devices.Add(new JsonObject
            {
                ["Created"] = DateTime.UtcNow,
                ["Description"] = (string)body["ActivateDeviceDescription"],
                ["EnvironmentIdentifier"] = activate
            });
        }

        return Results.Ok();
    });
});

// Own annotations, and the public ones of others: of trainers as trainer annotations, else of classmates.
app.MapGet("/v1/Annotations", (HttpContext c, Guid bookId) => Authorized(c, user => Results.Json(new
{
    ReadingUserAnnotations = UserContentSince(c, "ChangedAnnotation", bookId, i => i.User == user),
    ClassmatesPublicAnnotations = UserContentSince(c, "ChangedAnnotation", bookId, i => i.User != user && (int?)i.Item["Rights"] == 1 && !(bool)i.User["IsTrainer"]),
    TrainerPublicAnnotations = UserContentSince(c, "ChangedAnnotation", bookId, i => i.User != user && (int?)i.Item["Rights"] == 1 && (bool)i.User["IsTrainer"]),
    ServerTimeStamp = DateTime.UtcNow,
    BookId = bookId,
    UserId = (string)user["UserId"]
})));
app.MapPut("/v1/Annotations", async Task<IResult> (HttpContext c) => SaveUserContent(c, "ChangedAnnotation", await Body(c)));
app.MapGet("/v1/Bookmarks", (HttpContext c, Guid bookId) => Authorized(c, user => Results.Json(new
{
    ReadingUserBookmarks = UserContentSince(c, "ChangedBookmark", bookId, i => i.User == user),
    ServerTimeStamp = DateTime.UtcNow,
    BookId = bookId,
    UserId = (string)user["UserId"]
})));
app.MapPut("/v1/Bookmarks", async Task<IResult> (HttpContext c) => SaveUserContent(c, "ChangedBookmark", await Body(c)));

// The reading position per user and book; reading it marks the book as the one currently read.
app.MapGet("/v1/BookUserSettings", (HttpContext c, Guid bookId) => Authorized(c, user =>
{
    if (!bookSettings.TryGetValue($"{user["UserName"]}|{bookId}", out var settings))
    {
        return Results.NotFound();
    }

    foreach (var other in bookSettings.Where(s => s.Key.StartsWith($"{user["UserName"]}|")))
    {
        other.Value["CurrentlyReading"] = other.Value == settings;
    }

    return Results.Json(settings.DeepClone());
}));
app.MapPut("/v1/BookUserSettings", async (HttpContext c) =>
{
    var body = await Body(c) as JsonObject;
    return Authorized(c, user =>
    {
        if (body == null || !Guid.TryParse((string)body["BookId"], out var bookId))
        {
            return Results.BadRequest();
        }

        bookSettings[$"{user["UserName"]}|{bookId}"] = body;
        return Results.Ok();
    });
});

// A book's additional files; those for trainers only go to trainers.
app.MapGet("/v1/AdditionalContent", (HttpContext c, Guid bookId) => Authorized(c, user => Results.Json(new
{
    AdditionalFiles = new JsonArray(Out(c, data["AdditionalContent"][bookId.ToString()] ?? new JsonArray()).AsArray()
        .Where(f => (string)f["Visibility"] != "Trainer" || (bool)user["IsTrainer"]).Select(f => f.DeepClone()).ToArray())
})));

app.MapGet("/v1/News", (HttpContext c) => Results.Json(new { News = Out(c, data["News"]) }));
app.MapMethods("/{language}/News/ExportNews", new[] { "GET", "HEAD" }, (string language) => Results.Content(
    "<html><head><title>News</title></head><body><ul>"
    + string.Concat(data["News"].AsArray().Select(n => $"<li>{WebUtility.HtmlEncode((string)n["Date"])}: {WebUtility.HtmlEncode((string)n["Title"])}</li>"))
    + "</ul></body></html>", "text/html"));
app.MapGet("/v1/Notifications", (HttpContext c) => Results.Json(new { Notifications = Out(c, data["Notifications"]) }));
app.MapGet("/v1/TenantStyle", (HttpContext c) =>
{
    var tenant = data["Tenants"][c.Request.Query["TenantId"].ToString()];
    return Results.Json(new
    {
        Styles = tenant == null ? new JsonArray() : Out(c, tenant["Styles"]),
        Images = tenant == null ? new JsonArray() : Out(c, tenant["Images"]),
        InvalidTenant = tenant == null
    });
});

// Book files (<bookId>.bdb2), thumbnails (<bookId>.png, one for every size) and additional files, as they lie in data/.
app.MapGet("/files/{name}", (string name) =>
{
    var path = Path.Combine(filesDir, name);
    new FileExtensionContentTypeProvider().TryGetContentType(name, out var type);
    return File.Exists(path) ? Results.File(path, type ?? "application/octet-stream") : Results.NotFound();
});

app.Run();

internal class Session
{
    public JsonObject User;
    public bool Kicked;
}

internal class SavedItem
{
    public string Kind;
    public JsonObject User;
    public Guid BookId;
    public DateTime Saved;
    public JsonObject Item;
}
