// Stand-in for the Back end web API server, not the server itself: it answers only the token route
// and the info service's groups that WebApiClient calls, and keeps everything in memory.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using BranoTor.Models.InfoService;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var lifetime = TimeSpan.FromDays(14);
var tokens = new ConcurrentDictionary<string, string>();
var groups = new List<Grupe>();

#region Token

// Password grant: grant_type, username and password sent as a form.
app.MapPost("/Token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    if (form["grant_type"] != "password")
        return Results.BadRequest(new { error = "unsupported_grant_type" });

    string userName = form["username"];
    var password = app.Configuration["Users:" + userName];
    if (string.IsNullOrEmpty(userName) || password == null || password != form["password"])
        return Results.BadRequest(new { error = "invalid_grant" });

    var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
    tokens[token] = userName;
    var issued = DateTime.UtcNow;
    return Results.Json(new Dictionary<string, object>
    {
        ["access_token"] = token,
        ["token_type"] = "bearer",
        ["expires_in"] = (int)lifetime.TotalSeconds,
        ["userName"] = userName,
        [".issued"] = issued.ToString("R"),
        [".expires"] = issued.Add(lifetime).ToString("R")
    });
});

#endregion

#region Api

// Every request under /api needs a bearer token that this server issued.
app.Use(async (context, next) =>
{
    var header = context.Request.Headers.Authorization.ToString();
    if (context.Request.Path.StartsWithSegments("/api")
        && !(header.StartsWith("Bearer ") && tokens.ContainsKey(header.Substring("Bearer ".Length))))
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    await next();
});

app.MapGet("/api/Grupe", () =>
{
    lock (groups)
        return groups.ToList();
});

app.MapGet("/api/Grupe/{id:long}", (long id) =>
{
    lock (groups)
    {
        var grupa = groups.Find(g => g.Id == id);
        return grupa == null ? Results.NotFound() : Results.Ok(grupa);
    }
});

app.MapPost("/api/Grupe", (Grupe grupa) =>
{
    lock (groups)
    {
        grupa.Id = groups.Count + 1;
        groups.Add(grupa);
    }
    return grupa;
});

#endregion

app.Run();
