// Stand-in for the game's web servers (settings-host.example, game.example, game-server.example, ads.example, share.example), on loopback only.
// The game's process reaches it through http_proxy=http://127.0.0.1:PORT; requests are matched by path, whatever the host.
using System.Net;

public static class GameServer
{
	// Each posted log or share request, as "path field=value ...", fields in ordinal order. Lock it to read it.
	public static readonly List<string> Posts = new List<string>();

	const string Title = "『謎解き桃太郎 〜鬼ヶ島からの脱出〜』";

	// Builds and starts the server on url (127.0.0.1 only; port 0 takes a free port). Stop it with StopAsync or DisposeAsync.
	public static WebApplication Start(string url = "http://127.0.0.1:0")
	{
		Uri uri = new Uri(url);
		if (uri.Scheme != "http" || !IPAddress.TryParse(uri.Host, out IPAddress ip) || !IPAddress.IsLoopback(ip))
		{
			throw new ArgumentException("GameServer binds to an http://127.0.0.1 address only: " + url);
		}
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Clear();
		app.Urls.Add(url);
		app.Run(Handle);
		app.Start();
		return app;
	}

	// The address the server is bound to, e.g. "http://127.0.0.1:41234": what http_proxy is set to.
	public static string Url(WebApplication app)
	{
		return app.Urls.First();
	}

	// The lines recorded so far, copied under the lock.
	public static string[] PostsSnapshot()
	{
		lock (Posts)
		{
			return Posts.ToArray();
		}
	}

	static async Task Handle(HttpContext context)
	{
		HttpRequest request = context.Request;
		string path = request.Path.Value ?? "";
		if (HttpMethods.IsGet(request.Method) && path == "/app/init_and.php")
		{
			string xml = await File.ReadAllTextAsync(Path.Combine(AppContext.BaseDirectory, "settings.xml"));
			await Results.Text(xml, "text/xml; charset=utf-8").ExecuteAsync(context);
			return;
		}
		if (!HttpMethods.IsPost(request.Method))
		{
			context.Response.StatusCode = 404;
			return;
		}
		switch (path)
		{
			case "/app/clear_update.php":
			case "/momo/clear_update.php":
			case "/momo/charenge_update.php":
			case "/momo/hint_update.php":
				await Record(request, path);
				await Results.Text("OK", "text/plain; charset=utf-8").ExecuteAsync(context);
				return;
			case "/momo/twitter/str_a.php":
				IFormCollection form = await Record(request, path);
				await Results.Text(ShareText(form["com"], form["point"]), "text/plain; charset=utf-8").ExecuteAsync(context);
				return;
		}
		context.Response.StatusCode = 404;
	}

	// Records the posted form as one line in Posts and prints it.
	static async Task<IFormCollection> Record(HttpRequest request, string path)
	{
		IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
		IEnumerable<string> fields = form.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + form[k]);
		string line = string.Join(" ", new[] { path.TrimStart('/') }.Concat(fields));
		lock (Posts)
		{
			Posts.Add(line);
		}
		Console.WriteLine("GameServer: " + line);
		return form;
	}

	// The text to share: com 1 is the escape from the peach, anything else the game itself; the score when one is posted.
	static string ShareText(string com, string point)
	{
		string text = Title + (com == "1" ? "で桃から脱出した！" : "で鬼ヶ島からの脱出に挑戦中！");
		return string.IsNullOrEmpty(point) ? text : text + "スコアは" + point + "点！";
	}

	static void Main(string[] args)
	{
		WebApplication app = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8080");
		Console.WriteLine("GameServer listening on " + Url(app) + " (set http_proxy=" + Url(app) + " for the game; Ctrl+C stops)");
		app.WaitForShutdown();
	}
}
