// Stand-in for the GalraNo D2D backend, which can't be had here: the REST API (generate-otp,
// validate-desktop, log), the WebSocket relay between the desktop and the phone app, and the
// package host for updates. It also offers the phone's part as plain HTTP calls:
//   POST /phone/enter-code  {"otp","userName","mobileID","NGMUserID","isAutoLaunchSpeechBox"}
//   POST /phone/send?desktopID=...  an AwsStreamDto frame, relayed to that desktop's socket.
// Settings (command line as --Name=value): PackageFolder (version.txt and GalraNoD2D.msi),
// LogFolder (uploaded logs), Salt (ApplicationConstants.SaltValue of the desktop).
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
app.UseWebSockets();

string packageFolder = Path.GetFullPath(app.Configuration["PackageFolder"] ?? Path.Combine(AppContext.BaseDirectory, "package"));
string logFolder = Path.GetFullPath(app.Configuration["LogFolder"] ?? Path.Combine(AppContext.BaseDirectory, "received-logs"));
string salt = app.Configuration["Salt"] ?? "SALT_PLACEHOLDER";
TimeSpan otpLifetime = TimeSpan.FromSeconds(120);

var codes = new ConcurrentDictionary<string, (string DesktopId, DateTime Expires)>();
var pairings = new ConcurrentDictionary<string, Pairing>();
var sockets = new ConcurrentDictionary<string, WebSocket>();
var sendGate = new SemaphoreSlim(1);

app.MapGet("/generate-otp", (string desktopID) =>
{
    // A new code starts a new pairing: the desktop has no key until the phone enters it.
    pairings.TryRemove(desktopID, out _);
    string otp;
    do { otp = RandomNumberGenerator.GetInt32(0, 10000).ToString("D4"); }
    while (!codes.TryAdd(otp, (desktopID, DateTime.UtcNow + otpLifetime)));
    return Results.Json(new { otp, message = "Enter this code in the phone app within 120 seconds" });
});

app.MapGet("/validate-desktop", (string desktopID) =>
    pairings.TryGetValue(desktopID, out Pairing pairing)
        ? Results.Json(new { secretKey = pairing.SecretKey, message = "desktop paired" })
        : Results.Json(new { secretKey = "", message = "waiting for the phone to enter the code" }));

app.MapPost("/log", async (HttpRequest request) =>
{
    IFormCollection form = await request.ReadFormAsync();
    IFormFile logfile = form.Files["logfile"];
    if (logfile == null) return Results.BadRequest(new { message = "logfile missing" });
    string folder = Path.Combine(logFolder, Path.GetFileName(form["desktopID"].ToString().Trim('"')));
    Directory.CreateDirectory(folder);
    using (FileStream target = File.Create(Path.Combine(folder, Path.GetFileName(logfile.FileName.Trim('"')))))
        await logfile.CopyToAsync(target);
    return Results.Json(new { message = "log received" });
}).DisableAntiforgery();

app.MapGet("/MSI-installer/{file}", (string file) =>
{
    string path = Path.Combine(packageFolder, Path.GetFileName(file));
    return File.Exists(path) ? Results.File(path, file.EndsWith(".txt") ? "text/plain" : "application/octet-stream") : Results.NotFound();
});

app.MapPost("/phone/enter-code", (PhoneCode code) =>
{
    if (code.otp == null || !codes.TryRemove(code.otp, out var issued) || issued.Expires < DateTime.UtcNow)
        return Results.NotFound(new { message = "unknown or expired code" });
    pairings[issued.DesktopId] = new Pairing(Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)), code);
    return Results.Json(new { desktopID = issued.DesktopId });
});

app.MapPost("/phone/send", async (string desktopID, HttpRequest request) =>
{
    string frame = await new StreamReader(request.Body).ReadToEndAsync();
    if (!sockets.TryGetValue(desktopID, out WebSocket socket)) return Results.NotFound(new { message = "desktop not connected" });
    await Send(sendGate, socket, frame);
    return Results.Json(new { message = "sent" });
});

// The relay: the desktop's socket, signed with the key issued to it.
app.Map("/", async (HttpContext context) =>
{
    if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
    string deviceId = context.Request.Query["deviceID"];
    string isoDate = context.Request.Query["isoDateString"];
    string hash = context.Request.Query["hash"];
    if (deviceId == null || isoDate == null || hash == null || !pairings.TryGetValue(deviceId, out Pairing pairing)
        || !CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(Sign(pairing.SecretKey, deviceId + isoDate + salt)), Encoding.UTF8.GetBytes(hash)))
    {
        context.Response.StatusCode = 401;
        return;
    }
    using WebSocket socket = await context.WebSockets.AcceptWebSocketAsync();
    // The paired phone joins a moment after the desktop, as the launch screen expects: it shows
    // the reconnect state first, then the connected frame.
    await Task.Delay(TimeSpan.FromSeconds(1));
    await Send(sendGate, socket, JsonSerializer.Serialize(new
    {
        type = "connected", data = pairing.Phone.userName, mobileID = pairing.Phone.mobileID,
        NGMUserID = pairing.Phone.NGMUserID, isAutoLaunchSpeechBox = pairing.Phone.isAutoLaunchSpeechBox
    }));
    sockets[deviceId] = socket;
    byte[] buffer = new byte[4096];
    try
    {
        while (socket.State == WebSocketState.Open)
        {
            WebSocketReceiveResult result = await socket.ReceiveAsync(buffer, context.RequestAborted);
            if (result.MessageType == WebSocketMessageType.Close)
                await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "closed", CancellationToken.None);
        }
    }
    catch (Exception) when (context.RequestAborted.IsCancellationRequested) { }
    catch (WebSocketException) { }
    sockets.TryRemove(new KeyValuePair<string, WebSocket>(deviceId, socket));
});

app.Run();

// The desktop's AccessTokenManager signature: HMAC-SHA256, base64url without padding.
static string Sign(string key, string canonical) =>
    Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(canonical)))
        .Replace('+', '-').Replace('/', '_').TrimEnd('=');

// One send at a time: a WebSocket takes no concurrent sends.
static async Task Send(SemaphoreSlim sendGate, WebSocket socket, string text)
{
    await sendGate.WaitAsync();
    try { await socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None); }
    finally { sendGate.Release(); }
}

record PhoneCode(string otp, string userName, string mobileID, int NGMUserID, bool isAutoLaunchSpeechBox);
record Pairing(string SecretKey, PhoneCode Phone);
