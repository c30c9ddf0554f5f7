// Stand-in for the provider's auth server, which cannot be had here: an HTTPS server on port 8445
// with a self-signed certificate made at start, answering DraleVik's requests to /userlogin.php
// (op=R3qu1r31nf0, L0g1n, R3fr3Sh, chang3Passw0rd), the TV list and the update file, in the XML
// that XmlCom's classes read. It answers from its account file (the first argument, JSON); a
// password change is written back to that file.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Xml.Linq;

// Accounts are read once at start, and every handler looks them up under a lock on the list, using
// the username and password in the query string. The login op stores a fresh session id only for a
// match, and the refresh op answers from that in-memory table, so sessions do not survive a
// restart. The TV list route takes the same query credentials, while the update route matches by
// username alone. The certificate is made anew on each start, so a client must accept an unknown
// self-signed certificate.
string accountFile = Path.GetFullPath(args.Length > 0 ? args[0] : "accounts.json");
JsonSerializerOptions json = new JsonSerializerOptions { WriteIndented = true };
List<Account> accounts = JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(accountFile));
ConcurrentDictionary<string, Account> sessions = new ConcurrentDictionary<string, Account>();

using RSA key = RSA.Create(2048);
CertificateRequest request = new CertificateRequest("CN=DraleVik auth server stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
using X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
X509Certificate2 certificate = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(kestrel => kestrel.ListenAnyIP(8445, listen => listen.UseHttps(certificate)));
WebApplication app = builder.Build();

Account Find(HttpRequest r)
{
    lock (accounts)
        return accounts.FirstOrDefault(a => a.Username == r.Query["username"] && a.Password == r.Query["password"]);
}

IResult Xml(XElement reply) => Results.Content(reply.ToString(), "text/xml");

string RemoteIp(HttpContext c) => c.Connection.RemoteIpAddress.MapToIPv4().ToString();

XElement LoginReply(HttpContext c, Account account, string session, bool withMessage)
{
    XElement reply = new XElement("UserLogin", new XElement("RemoteIp", RemoteIp(c)));
    if (account == null)
    {
        reply.Add(new XElement("AuthResult", "Failed"));
        return reply;
    }
    bool message = withMessage && (account.DisplayMessage != null || account.DisplayUrl != null);
    reply.Add(new XElement("AuthResult", "Ok"), new XElement("AuthSessionID", session),
        new XElement("RefreshDelay", account.RefreshDelay), new XElement("ShowMessage", message ? "Yes" : "No"));
    if (message)
        reply.Add(new XElement("DisplayMessage", Uri.EscapeDataString(account.DisplayMessage ?? "")), new XElement("DisplayUrl", account.DisplayUrl ?? ""));
    if (account.TvChannels != null)
        reply.Add(new XElement("TvListUrl", "https://" + c.Request.Host + "/tvlist.php"));
    return reply;
}

app.MapGet("/userlogin.php", (HttpContext c) =>
{
    HttpRequest r = c.Request;
    Account account = Find(r);
    switch ((string)r.Query["op"])
    {
        case "R3qu1r31nf0":
            XElement info = new XElement("XmlRequireInfo", new XElement("RemoteIp", RemoteIp(c)));
            if (account != null)
            {
                info.Add(new XElement("MultipleNetCards", account.MultipleNetCards));
                if (account.UpdateVersion != null)
                    info.Add(new XElement("UpdateVersion", account.UpdateVersion), new XElement("UpdateUrl", "https://" + r.Host + "/update.exe?username=" + Uri.EscapeDataString(account.Username)));
                if (account.SetIp != null)
                    info.Add(new XElement("SetIp", account.SetIp), new XElement("SetNm", account.SetNm), new XElement("SetGw", account.SetGw),
                        new XElement("SetDns", account.SetDns), new XElement("SetDnsAlt", account.SetDnsAlt));
                if (account.AlternateAuthServer != null)
                    info.Add(new XElement("AlternateAuthServer", account.AlternateAuthServer));
            }
            return Xml(info);
        case "L0g1n":
            string session = Guid.NewGuid().ToString("N");
            if (account != null)
                sessions[session] = account;
            return Xml(LoginReply(c, account, session, true));
        case "R3fr3Sh":
            string id = r.Query["LoginSessionID"];
            sessions.TryGetValue(id ?? "", out Account known);
            return Xml(LoginReply(c, known, id, false));
        case "chang3Passw0rd":
            int result = 2;
            lock (accounts)
            {
                Account user = accounts.FirstOrDefault(a => a.Username == r.Query["username"]);
                string npass = r.Query["npass"];
                if (user != null && user.Password == r.Query["opass"] && !string.IsNullOrEmpty(npass) && npass == r.Query["vpass"])
                {
                    user.Password = npass;
                    File.WriteAllText(accountFile, JsonSerializer.Serialize(accounts, json));
                    result = 1;
                }
            }
            return Xml(new XElement("ChangePassReponse", new XElement("Result", result)));
    }
    return Results.BadRequest();
});

app.MapGet("/tvlist.php", (HttpContext c) =>
{
    Account account = Find(c.Request);
    return Xml(new XElement("XmlTvList", new XElement("ChannelInfo",
        (account?.TvChannels ?? new List<Channel>()).Select(ch => new XElement("Channel", new XElement("Name", ch.Name), new XElement("Address", ch.Address))))));
});

// The update file of the account's newer version, relative to the account file.
app.MapGet("/update.exe", (HttpContext c) =>
{
    Account account;
    lock (accounts)
        account = accounts.FirstOrDefault(a => a.Username == c.Request.Query["username"] && a.UpdateFile != null);
    return account == null ? Results.NotFound() : Results.File(Path.Combine(Path.GetDirectoryName(accountFile), account.UpdateFile), "application/octet-stream");
});

app.Run();

class Account
{
    public string Username { get; set; }
    public string Password { get; set; }
    public int RefreshDelay { get; set; } = 60;
    public string DisplayMessage { get; set; }
    public string DisplayUrl { get; set; }
    public List<Channel> TvChannels { get; set; }
    public string SetIp { get; set; }
    public string SetNm { get; set; }
    public string SetGw { get; set; }
    public string SetDns { get; set; }
    public string SetDnsAlt { get; set; }
    public string UpdateVersion { get; set; }
    public string UpdateFile { get; set; }
    public int MultipleNetCards { get; set; }
    public string AlternateAuthServer { get; set; }
}

class Channel
{
    public string Name { get; set; }
    public string Address { get; set; }
}
