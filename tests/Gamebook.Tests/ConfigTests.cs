/*
 * Each test starts a scene with TestWorld.start, drives it with TestWorld.run commands or direct
 * calls, and advances simulated time with Simulation.Run before checking scene objects,
 * Simulation.Log or Simulation.OpenedURLs. The cross-promo test also runs an HttpListener on a
 * background thread, which answers the config request with JSON and every other path with a PNG,
 * while the test polls the scene.
 */
using System.Collections;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The skin mode setting, scene changes, metrics and the cross-promo tab through the host's scenes.
public class ConfigTests {

	/// <summary>
	/// Reaches the reading page the way a player does, through the cover's Begin button.
	/// </summary>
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
		// Loading the menu scene again checks that the ticked box survives a scene change.
		Application.LoadLevel("mainMenu");
		Simulation.Run(1f);
		Assert.Contains("SkinMode \"Black-and-white pictures\" [x]", TestWorld.run("tap Settings"));
	}

	[Fact]
	public void sceneLoaderLoadsByIndex() {
		gamePage();
		// Setting index 3 on the button means the scene name asserted below can only come from
		// loading by number.
		GameObject.Find("MainMenu").GetComponent<BBSimpleSceneLoadAction>().sceneToLoadNumber = 3;
		TestWorld.run("tap MainMenu");
		Assert.Equal("Achievements", Application.loadedLevelName);
	}

	[Fact]
	public void menuButtonLogsItsMetric() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap NewGame");
		Assert.Contains("Metric event: button_metric action=NewGame", Simulation.Log);
	}

	// A picture that fails to download leaves the tab without it and still takes the spinner away.
	[Theory]
	[InlineData("tab")]
	[InlineData("missing")]
	public void crossPromoTabReadsItsWebConfigFromTheConfiguredAddressAndOpensItsLink(string picture) {
		// A blank 2x2 PNG; the stub WWW takes the texture's size from its header.
		byte[] png = new Texture2D(2, 2).EncodeToPNG();
		string json = "{\"default\":{\"doShow\":\"YES\",\"tabImageURL\":\"http://127.0.0.1:8787/img/" + picture + ".png\",\"tabLinkURL\":\"https://example.invalid/promo\"}}";
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:8787/");
		server.Start();
		// GetContext blocks until a request comes; server.Stop in the finally block makes it throw
		// HttpListenerException, which ends the thread.
		new Thread(() => {
			try {
				while (true) {
					HttpListenerContext c = server.GetContext();
					byte[] body = c.Request.Url.AbsolutePath.EndsWith(".json") ? Encoding.UTF8.GetBytes(json) : png;
					// The missing picture still gets the PNG body, but with status 404, so the
					// download reports an error.
					if (c.Request.Url.AbsolutePath.Contains("missing")) c.Response.StatusCode = 404;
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
			// Polls up to 100 times, giving 0.1 s of simulated time and 20 ms of real time each
			// round so the listener thread can answer; the assertion after it fails if the spinner
			// never goes.
			for (int i = 0; i < 100 && GameObject.Find("Spinner") != null; i++) {
				Simulation.Run(0.1f);
				Thread.Sleep(20);
			}
			Assert.Null(GameObject.Find("Spinner"));
			if (picture == "missing") return;
			Assert.Equal("img_tab.png", tab.GetComponent<BBWebTexture>().textureName);
			Assert.True(tab.renderer.material.mainTexture is Texture2D);
			TestWorld.run("tap CrossPromoTab");
			Assert.Contains("https://example.invalid/promo", Simulation.OpenedURLs);
		} finally {
			server.Stop();
		}
	}
}
