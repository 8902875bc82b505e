using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The skin mode setting, scene changes, metrics and the cross-promo tab through the host's scenes;
// then the config, JSON and notification rules.
public class ConfigTests {

	// Takes notifications as an observer.
	public class Recorder : MonoBehaviour {
		public List<string> got = new List<string>();
		void BBToggleMute() { got.Add("BBToggleMute"); }
		void BBConfigDidUpdate() { got.Add("BBConfigDidUpdate"); }
	}

	static Recorder recorder(params string[] names) {
		Recorder r = new GameObject("Recorder", typeof(Recorder)).GetComponent<Recorder>();
		foreach (string name in names) BBNotificationServer.instance.addObserver(r.gameObject, name);
		return r;
	}

	static void gamePage() {
		TestWorld.start("BookCover");
		TestWorld.run("tap Begin");
	}

	[Fact]
	public void skinModeCheckboxShowsTheBlackAndWhitePicturesAndIsKept() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap Settings");
		TestWorld.run("tap SkinMode");
		TestWorld.run("tap NewGame");
		Assert.Contains("[picture gate]", TestWorld.run("tap Begin"));
		Application.LoadLevel("mainMenu");
		Simulation.Run(1f);
		Assert.Contains("SkinMode \"Black-and-white pictures\" [x]", TestWorld.run("tap Settings"));
	}

	[Theory]
	[InlineData(-1, "mainMenu")]
	[InlineData(3, "Achievements")]
	public void sceneLoaderLoadsByNameOrIndex(int index, string scene) {
		gamePage();
		GameObject.Find("MainMenu").GetComponent<BBSimpleSceneLoadAction>().sceneToLoadNumber = index;
		TestWorld.run("tap MainMenu");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void menuButtonLogsItsMetric() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap NewGame");
		Assert.Contains("Metric event: button_metric action=NewGame", Simulation.Log);
	}

	[Fact]
	public void crossPromoTabReadsItsWebConfigFromTheConfiguredAddressAndOpensItsLink() {
		byte[] png = new Texture2D(2, 2).EncodeToPNG();
		string json = "{\"default\":{\"doShow\":\"YES\",\"tabImageURL\":\"http://127.0.0.1:8787/img/tab.png\",\"tabLinkURL\":\"https://example.invalid/promo\"}}";
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:8787/");
		server.Start();
		new Thread(() => {
			try {
				while (true) {
					HttpListenerContext c = server.GetContext();
					byte[] body = c.Request.Url.AbsolutePath.EndsWith(".json") ? Encoding.UTF8.GetBytes(json) : png;
					c.Response.OutputStream.Write(body, 0, body.Length);
					c.Response.Close();
				}
			} catch (HttpListenerException) { }
		}).Start();
		try {
			TestWorld.start("mainMenu");
			BBConfigManager.instance.addTempConfigEntries(new Hashtable { { "crossPromoWebConfigURL", "http://127.0.0.1:8787/crosspromo.json" } });
			Application.LoadLevel("mainMenu");
			Simulation.Run(1f);
			GameObject tab = GameObject.Find("CrossPromoTab");
			for (int i = 0; i < 100 && !(tab.renderer.material.mainTexture is Texture2D); i++) {
				Simulation.Run(0.1f);
				Thread.Sleep(20);
			}
			Assert.Equal("img_tab.png", tab.GetComponent<BBWebTexture>().textureName);
			Assert.Equal(2, ((Texture2D) tab.renderer.material.mainTexture).width);
			Assert.Null(GameObject.Find("Spinner"));
			TestWorld.run("tap CrossPromoTab");
			Assert.Contains("https://example.invalid/promo", Simulation.OpenedURLs);
		} finally {
			server.Stop();
		}
	}

	[Fact]
	public void missingKeysReadAsNothingAndYesReadsAsTrue() {
		TestWorld.start("mainMenu");
		BBConfigManager config = BBConfigManager.instance;
		Assert.Null(config.stringForKey("no such key"));
		Assert.Equal(0, config.intForKey("no such key"));
		Assert.Equal(0f, config.floatForKey("no such key"));
		Assert.False(config.boolForKey("no such key"));
		Assert.Equal(Vector3.zero, config.vector3ForKey("no such key"));
		Assert.Equal(new Vector3(0, 1, 0), config.vector3ForKey("unityPopupPortraitOffset"));
		Assert.False(config.boolForKey("freeReadModeActive"));
		Recorder r = recorder("BBConfigDidUpdate");
		config.addTempConfigEntries(new Hashtable { { "freeReadModeActive", "YES" } });
		Assert.True(config.boolForKey("freeReadModeActive"));
		Assert.Equal(new[] { "BBConfigDidUpdate" }, r.got);
	}

	[Fact]
	public void jsonRoundTripKeepsValuesAndWholeNumbersComeBackAsInt() {
		Hashtable table = new Hashtable { { "count", 3 }, { "ratio", 0.5 }, { "on", true }, { "none", null },
			{ "text", "hit for <damage>" }, { "list", new ArrayList { 1, "two", new Hashtable { { "x", 5000000000L } } } } };
		Hashtable back = (Hashtable) BBJSONParser.JsonDecode(BBJSONParser.JsonEncode(table));
		Assert.Equal(3, (int) back["count"]);
		Assert.Equal(0.5, (double) back["ratio"]);
		Assert.True((bool) back["on"]);
		Assert.True(back.ContainsKey("none") && back["none"] == null);
		Assert.Equal("hit for <damage>", back["text"]);
		ArrayList list = (ArrayList) back["list"];
		Assert.Equal(new object[] { 1, "two" }, list.GetRange(0, 2).ToArray());
		Assert.Equal(5000000000L, ((Hashtable) list[2])["x"]);
		Assert.Null(BBJSONParser.JsonDecode("{not json"));
	}

	[Fact]
	public void destroyedObserverIsSkippedAndATwiceAddedOneGetsOnePost() {
		TestWorld.start("mainMenu");
		Recorder gone = recorder("BBToggleMute");
		Recorder kept = recorder("BBToggleMute", "BBToggleMute");
		Object.Destroy(gone.gameObject);
		Simulation.Frame();
		BBNotificationServer.instance.postNotification("BBToggleMute");
		Assert.Equal(new[] { "BBToggleMute" }, kept.got);
	}
}
