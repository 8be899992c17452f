/*
 * Checks the title scene's boot. With the settings served, it stores the version, ad flag, links
 * and a device hash, and posts that hash. A raised ad rate makes boot show the ad wall. With
 * requests sent to a closed port, or with one setting taken out of settings.xml, the title still
 * comes up with the values it could get.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class TitleTest
{
	[Fact]
	public void TheTitleBootsFromTheServedSettings()
	{
		Play.Start("Title");
		Assert.Empty(Engine.Errors);
		Assert.Equal("102", PlayerPrefs.GetString("version"));
		Assert.Equal("adon", PlayerPrefs.GetString("adEnable"));
		Assert.True(PlayerPrefs.HasKey("lineurl") && PlayerPrefs.HasKey("reviewurl") && PlayerPrefs.HasKey("jointwaittime") && PlayerPrefs.HasKey("ToolPos"));
		Assert.True(PlayerPrefs.HasKey("myHash") && PlayerPrefs.HasKey("MyScore") && PlayerPrefs.HasKey("os"));
		Assert.True(Play.Posted("app/clear_update.php", "myHash=" + PlayerPrefs.GetInt("myHash")));
		for (int i = 0; i < 3; i++) Assert.True(File.Exists(Application.persistentDataPath + "/SSName" + i + ".png"));
		Assert.Contains("Music タイトル・オープニング", Play.Log);
		// The hash is read before the restart so the two installs' hashes can be compared.
		int hash = PlayerPrefs.GetInt("myHash");
		Play.Start("Title");	// 別の端末に新しくインストール
		Assert.NotEqual(hash, PlayerPrefs.GetInt("myHash"));
	}

	[Fact]
	public void WhenTheSettingsAskForItTheTitleShowsTheAdWall()
	{
		Play.Start("Title");
		// The rate is written after the first boot, so boot is run again by hand to pick it up.
		PlayerPrefs.SetInt("actadrate", 10);
		var title = Game.Get<TitleManager>("TitleManager");
		title.StartCoroutine(title.boot());
		Game.Wait(0.5f);
		var wall = Game.Get<WebViewObject>("webViewObjectMenu");
		Assert.True(wall.visibility);
		Assert.Contains("escape_wall_and.php", wall.url);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WithTheServerDownOrASettingLeftOutTheTitleStillComesUp()
	{
		Play.Server();
		// Binding port 0 and stopping at once gives a local port with nothing listening. Routing
		// HttpClient through it as the proxy makes each request fail, and the finally puts the old
		// proxy back.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var closed = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		var proxy = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy(closed);
		try
		{
			Game.Start("Title");
		}
		finally { HttpClient.DefaultProxy = proxy; }
		Assert.Empty(Engine.Errors);
		// Without the server adEnable stays unset, yet version and myHash are still written.
		Assert.Equal("102", PlayerPrefs.GetString("version"));
		Assert.False(PlayerPrefs.HasKey("adEnable"));
		Assert.True(PlayerPrefs.HasKey("myHash"));

		var settings = Path.Combine(System.AppContext.BaseDirectory, "settings.xml");
		var xml = File.ReadAllText(settings);
		// The edit is undone in the finally; a setting left out leaves only its own key unset
		// while the others still arrive.
		File.WriteAllText(settings, xml.Replace("<actadpackage>example.momotaro.other</actadpackage>", ""));
		try
		{
			Play.Start("Title");
		}
		finally { File.WriteAllText(settings, xml); }
		Assert.Empty(Engine.Errors);
		Assert.False(PlayerPrefs.HasKey("actadPackage"));
		Assert.Equal("adon", PlayerPrefs.GetString("adEnable"));
		Assert.Equal("http://store.example/apps/momotaro", PlayerPrefs.GetString("reviewurl"));
	}
}
