/*
 * Runs an ending scene. Start records progress in PlayerPrefs, finds its scene objects by name and
 * fades the overlay out. Start_ then fades in the logo and character, steps the caption through
 * three texts and reveals the home button. A clear record is posted to the server at the same
 * time. SceneChange fades the overlay back in, shows the announcement label and loads Title two
 * seconds later. The four fade coroutines share one shape: time advances at half of deltaTime, so
 * a fade of sec seconds takes about 2*sec real seconds, and the callback runs once the loop ends.
 */
using System;
using UnityEngine;
using System.Collections;

public class AnotherEnd : MonoBehaviour
{

	UISprite BtnHome;

	UISprite FadeAnime;

	tk2dSprite Logo;

	tk2dSprite Alice;

	GameObject Words;

	UILabel AnnouncementText;

	private void Start()
	{
		PlayerPrefs.SetString("PlayName", "Third");
		PlayerPrefs.SetString("ThirdFirst", string.Empty);
		this.BtnHome = GameObject.Find("BtnHome").GetComponent<UISprite>();
		this.FadeAnime = GameObject.Find("FadeAnime").GetComponent<UISprite>();
		this.Logo = GameObject.Find("Logo").GetComponent<tk2dSprite>();
		this.Alice = GameObject.Find("Alice").GetComponent<tk2dSprite>();
		this.Words = GameObject.Find("Words");
		// Words stays hidden until the logo fade-in completes in Start_.
		this.Words.SetActive(false);
		this.AnnouncementText = GameObject.Find("AnnouncementText").GetComponent<UILabel>();
		// Start_ begins only after the overlay has faded out, and its collider is disabled first
		// so the overlay stops catching input.
		base.StartCoroutine(this.UIGoAlpha0(this.FadeAnime, 1f, delegate {
			this.FadeAnime.gameObject.collider.enabled = false;
			base.StartCoroutine(this.Start_());
		}));
		base.StartCoroutine("logToServer");
	}

	private IEnumerator Start_()
	{
		base.StartCoroutine(this.GoAlpha255(this.Logo, 1f, delegate {
			this.Words.SetActive(true);
		}));
		base.StartCoroutine(this.GoAlpha255(this.Alice, 1f, delegate {
		}));
		// Each caption stays for 3.5 seconds. The logo fade started above takes about 2 seconds
		// because of the halved time step.
		yield return new WaitForSeconds(3.5f);
		UILabel WordsText = GameObject.Find("WordsText").GetComponent<UILabel>();
		WordsText.text = "人々にまつり上げられ\n不思議の国の女王となりました。";
		yield return new WaitForSeconds(3.5f);
		WordsText.text = "アリスの治めるようになった\n不思議の国は\nいつまでも、いつまでも栄えました。";
		yield return new WaitForSeconds(3.5f);
		WordsText.text = "そしてアリスも\n不思議の国と共に\nいつまでも・・・";
		yield return new WaitForSeconds(1f);
		// The home button's collider is enabled only after the button has fully appeared, so it
		// can't be pressed while invisible.
		base.StartCoroutine(this.UIGoAlpha255(this.BtnHome, 0.5f, delegate {
			this.BtnHome.gameObject.collider.enabled = true;
		}));
		yield return new WaitForSeconds(1f);
		yield break;
	}

	private void SceneChange()
	{
		// Disabling the button first stops repeated presses from starting overlapping fades and
		// loads.
		this.BtnHome.gameObject.collider.enabled = false;
		Singleton<SoundManager>.Instance.PlaySE("Btn");
		// Alpha is reset to 0 so the fade-in starts from fully transparent black.
		this.FadeAnime.color = new Color(0f, 0f, 0f, 0f);
		base.StartCoroutine(this.UIGoAlpha255(this.FadeAnime, 0.5f, delegate {
			this.AnnouncementText.enabled = true;
			base.StartCoroutine(this.GoHome());
		}));
	}

	private IEnumerator GoHome()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Title");
		yield break;
	}

	private IEnumerator logToServer()
	{
		WWWForm form = new WWWForm();
		form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
		form.AddField("os", PlayerPrefs.GetInt("os"));
		// This ending always reports clearstage 2.
		form.AddField("clearstage", 2);
		WWW www = new WWW("http://game.example/app/clear_update.php", form);
		yield return www;
		yield break;
	}

	public IEnumerator UIGoAlpha255(UISprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			// Example: with sec = 1 at 60 fps, aTime grows by about 0.0083 per frame, so the loop
			// runs for about 120 frames, or 2 seconds.
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public IEnumerator UIGoAlpha0(UISprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f - aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f - aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}
}
