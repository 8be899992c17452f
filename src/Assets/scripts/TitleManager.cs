/*
 * Sets up the title screen. Awake writes each bundled texture to a PNG in persistent storage
 * unless the file already exists, then asks the LoadXml object to load its data. Start fills
 * missing PlayerPrefs defaults (a random myHash, score 0, os 1) and posts them to the server. On
 * the Title scene it shows a native alert 10% of the time, then starts the music and enables the
 * social buttons after one second. boot may run an install check after 0.3 seconds; if the
 * configured package is not installed, it moves the ad panel into view.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;

public class TitleManager : MonoBehaviour
{

	InstallCheckPlugin IC;

	string URL;

	GameObject AdPackegeBg;

	[SerializeField]
	private tk2dSprite[] socialBnts;

	[SerializeField]
	private Texture2D[] textures;

	private void Awake()
	{
		this.TextureSave();
		this.AdPackegeBg = GameObject.Find("AdPackegeBg");
		GameObject.Find("LoadXml").SendMessage("LoadingXml");
	}

	private void Start()
	{
		base.StartCoroutine(this.boot());
		if (!PlayerPrefs.HasKey("myHash")) {
			// Integer Random.Range excludes its upper bound, so the value lies between 111111111
			// and 999999998.
			PlayerPrefs.SetInt("myHash", UnityEngine.Random.Range(111111111, 999999999));
		}
		if (!PlayerPrefs.HasKey("MyScore")) {
			PlayerPrefs.SetInt("MyScore", 0);
		}
		if (!PlayerPrefs.HasKey("os")) {
			PlayerPrefs.SetInt("os", 1);
		}
		base.StartCoroutine(this.logToServer());
		if (Application.loadedLevelName == "Title" && UnityEngine.Random.Range(0, 100) < 10) {
			NativeAlertObject.ShowAlert("aid=APP_ID_PLACEHOLDER");
		}
		AudioController.PlayMusic("タイトル・オープニング");
		base.Invoke("VailSocialBtns", 1f);
	}

	private void VailSocialBtns()
	{
		for (int i = 0; i < this.socialBnts.Length; i++) {
			MyException.VailCollider(this.socialBnts[i]);
		}
	}

	private void TextureSave()
	{
		for (int i = 0; i < this.textures.Length; i++) {
			// Example: the first texture goes to persistentDataPath + "/SSName0.png".
			string filePath = MyStringBuild.StringBuild(new object[] {
			Application.persistentDataPath,
			"/SSName",
			i,
			".png"
			});
			// Files already on disk are never overwritten.
			if (File.Exists(filePath)) {
				continue;
			}
			Debug.Log("FilePath ======= " + filePath);
			byte[] bytes = this.textures[i].EncodeToPNG();
			using (FileStream fileStream = new FileStream(filePath, FileMode.Create)) {
				try {
					BinaryWriter binaryWriter = new BinaryWriter(fileStream);
					binaryWriter.Write(bytes);
					Debug.Log("ScreenshotPath---->" + filePath);
					binaryWriter.Close();
				} catch (Exception ex) {
					Debug.LogWarning("ScreenshotPath---->" + filePath);
					Debug.LogWarning(ex.Message);
				}
			}
		}
	}

	public IEnumerator boot()
	{
		yield return new WaitForSeconds(0.3f);
		Debug.Log("MoveCheck ======= " + 0);
		// actadrate works as a chance out of 10: a value of 3 gives a 30% check, and 0 or a
		// missing key never checks.
		if (UnityEngine.Random.Range(0, 10) < PlayerPrefs.GetInt("actadrate")) {
			this.InstallCheck();
			if (!this.ableDisplay()) {
				Debug.Log("MoveCheck ======= " + 1);
				// Placing the panel at these local coordinates brings it into view before the
				// AdView object is messaged.
				this.AdPackegeBg.transform.localPosition = new Vector3(320f, 480f, -300f);
				GameObject.Find("AdView").SendMessage("escape_wall_on");
			}
		}
		yield break;
	}

	private void InstallCheck()
	{
		this.URL = "http://game.example/app/actad.php?os=" + PlayerPrefs.GetInt("os") + "&version=" + PlayerPrefs.GetString("version");
		this.IC = base.gameObject.AddComponent<InstallCheckPlugin>();
	}

	/// <summary>
	/// Uses IC, so it must be called after InstallCheck has created it.
	/// </summary>
	public bool ableDisplay()
	{
		if (this.IC.isInstalled(PlayerPrefs.GetString("actadPackage"))) {
			Debug.Log("MoveCheck ======= " + 2);
			return true;
		}
		Debug.Log("MoveCheck ======= " + 3);
		return false;
	}

	private IEnumerator logToServer()
	{
		WWWForm form = new WWWForm();
		form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
		form.AddField("MyScore", PlayerPrefs.GetInt("MyScore"));
		form.AddField("os", PlayerPrefs.GetInt("os"));
		form.AddField("getitemcount", PlayerPrefs.GetInt("GetItemCnt"));
		WWW www = new WWW("http://game.example/app/clear_update.php", form);
		yield return www;
		yield break;
	}
}
