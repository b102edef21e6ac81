// Stand-in for the game's level server and for the link shortener the share screen calls (outside
// servers, not available here): serves the level list from a data file and shortens links in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class StandInServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly string levelsFile;
	readonly Dictionary<string, string> shortLinks = new Dictionary<string, string>();
	public readonly string Address;

	// GET /json/<name>_levels.json    -> the contents of levelsFile (a JSON list of levels)
	// GET /v3/shorten?longUrl=<url>   -> a shortener answer whose "url" is http://<this server>/<hash>
	// GET /<hash>                     -> a redirect to the long link
	public StandInServer(int port, string levelsFile)
	{
		this.levelsFile = levelsFile;
		Address = "http://127.0.0.1:" + port;
		listener.Prefixes.Add(Address + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (listener.IsListening) {
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); } catch (Exception) { return; }
			try { Answer(ctx); } catch (Exception) { ctx.Response.StatusCode = 500; }
			ctx.Response.Close();
		}
	}

	void Answer(HttpListenerContext ctx)
	{
		string path = ctx.Request.Url.AbsolutePath;
		string body;
		if (path.StartsWith("/json/") && path.EndsWith("_levels.json")) body = File.ReadAllText(levelsFile);
		else if (path == "/v3/shorten") body = Shorten(ctx.Request.QueryString["longUrl"]);
		else {
			string target;
			lock (shortLinks) shortLinks.TryGetValue(path.TrimStart('/'), out target);
			if (target == null) { ctx.Response.StatusCode = 404; return; }
			ctx.Response.Redirect(target);
			return;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		ctx.Response.ContentType = "application/json";
		ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	string Shorten(string longUrl)
	{
		if (string.IsNullOrEmpty(longUrl)) return "{\"status_code\":500,\"status_txt\":\"MISSING_ARG_LONGURL\",\"data\":[]}";
		string hash;
		lock (shortLinks) { hash = (shortLinks.Count + 1).ToString("x4"); shortLinks[hash] = longUrl; }
		string shortUrl = (Address + "/" + hash).Replace("/", "\\/");
		return "{\"status_code\":200,\"status_txt\":\"OK\",\"data\":{\"long_url\":\"" + longUrl.Replace("/", "\\/") + "\",\"url\":\"" + shortUrl + "\",\"hash\":\"" + hash + "\",\"new_hash\":1}}";
	}

	public void Dispose() { listener.Stop(); listener.Close(); }
}
