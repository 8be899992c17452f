/*
 * Fetches a remote XML settings document for the Android build and copies chosen values under
 * settings/ into PlayerPrefs for other code to read. LoadingXml builds the request query from os,
 * an app id and the version, and also stores that version under "version". Each setting is written
 * only when its element exists, and numeric settings only when they parse, so keys absent from the
 * response keep whatever PlayerPrefs already held. A failed download or parse logs a warning and
 * leaves every setting key except version untouched. The closing logs then echo the stored values,
 * including two escape keys that this class never writes.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

public class LoadXml : MonoBehaviour
{
	/// <summary>
	/// Full request address, built in LoadingXml from a base address, initpath and the query
	/// parameters.
	/// </summary>
	private string XMLFilePath;
	/// <summary>
	/// Endpoint name with a trailing "?" so that the query parameters can be appended directly.
	/// </summary>
	private string initpath = "init_and.php?";
	private int actadrate;
	private int bignendrate;
	private int reviewdisp;
	private int toolpos;
	/// <summary>
	/// Parsed as a double and stored in PlayerPrefs as a float.
	/// </summary>
	private double jointwaittime;
	private string adEnable;
	private string bannermode;
	private string bigbannermode;
	private string iconadmode;
	private string wallmode;
	private string onpausead;
	private XmlDocument doc;
	/// <summary>
	/// Reused for every lookup; only the first matching node of each query is read.
	/// </summary>
	private XmlNodeList nodeListtext;
	
	private void LoadingXml()
	{
		PlayerPrefs.SetString("version", "102");
		this.XMLFilePath = "http://settings-host.example/app/" + this.initpath + "os=android&aid=YOUR_APP_ID&version=102";
		Debug.Log("LoadXml==XMLFilePath:" + this.XMLFilePath);
		this.doc = new XmlDocument();
		XmlReaderSettings settings = new XmlReaderSettings();
		// Rejects documents that carry a DTD: the reader throws, and the catch below logs the
		// error and stops.
		settings.ProhibitDtd = true;
		try
		{
			// XmlReader.Create with an address string fetches it synchronously, so this call
			// blocks the calling frame until the response arrives or fails.
			using (XmlReader reader = XmlReader.Create(this.XMLFilePath, settings))
			{
				this.doc.Load(reader);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogWarning("LoadXml==" + ex.Message);
			return;
		}
		this.nodeListtext = this.doc.SelectNodes("settings/actadrate");
		// On failure TryParse writes 0 into the field, but the pref is set only on success; for
		// example, "abc" keeps the previous actadrate.
		if (this.nodeListtext.Count > 0 && int.TryParse(this.nodeListtext[0].InnerText, out this.actadrate))
		{
			PlayerPrefs.SetInt("actadrate", this.actadrate);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/actadpackage");
		if (this.nodeListtext.Count > 0)
		{
			// String settings are copied verbatim, so an empty element stores empty text.
			PlayerPrefs.SetString("actadPackage", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/bignendrate");
		if (this.nodeListtext.Count > 0 && int.TryParse(this.nodeListtext[0].InnerText, out this.bignendrate))
		{
			PlayerPrefs.SetInt("bignendrate", this.bignendrate);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/reviewdisp");
		if (this.nodeListtext.Count > 0 && int.TryParse(this.nodeListtext[0].InnerText, out this.reviewdisp))
		{
			PlayerPrefs.SetInt("reviewdisp", this.reviewdisp);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/adenable");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("adEnable", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/bannermode");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("BannerMode", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/bannermode1");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("BannerMode1", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/bannermode2");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("BannerMode2", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/bigbannermode");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("BigBannerMode", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/iconadmode");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("IconadMode", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/wallmode");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("WallMode", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/onpausead");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("onPauseAdmode", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/toolpos");
		if (this.nodeListtext.Count > 0 && int.TryParse(this.nodeListtext[0].InnerText, out this.toolpos))
		{
			PlayerPrefs.SetInt("ToolPos", this.toolpos);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/jointwaittime");
		// The invariant culture makes "1.5" parse as one and a half even on devices whose locale
		// uses a decimal comma.
		if (this.nodeListtext.Count > 0 && double.TryParse(this.nodeListtext[0].InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out this.jointwaittime))
		{
			PlayerPrefs.SetFloat("jointwaittime", (float)this.jointwaittime);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/lineurl");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("lineurl", this.nodeListtext[0].InnerText);
		}
		this.nodeListtext = this.doc.SelectNodes("settings/reviewurl");
		if (this.nodeListtext.Count > 0)
		{
			PlayerPrefs.SetString("reviewurl", this.nodeListtext[0].InnerText);
		}
		// GetInt and GetFloat return 0, and GetString returns an empty string, for keys never
		// stored, so these lines also show settings that no response has supplied yet.
		Debug.Log("actadrate=" + PlayerPrefs.GetInt("actadrate"));
		Debug.Log("actadPackage=" + PlayerPrefs.GetString("actadPackage"));
		Debug.Log("bignendrate=" + PlayerPrefs.GetInt("bignendrate"));
		Debug.Log("lineurl=" + PlayerPrefs.GetString("lineurl"));
		Debug.Log("reviewurl=" + PlayerPrefs.GetString("reviewurl"));
		Debug.Log("adEnable=" + PlayerPrefs.GetString("adEnable"));
		Debug.Log("WallMode=" + PlayerPrefs.GetString("WallMode"));
		Debug.Log("IconAdMode=" + PlayerPrefs.GetString("IconadMode"));
		Debug.Log("BannerMode=" + PlayerPrefs.GetString("BannerMode"));
		Debug.Log("BannerMode1=" + PlayerPrefs.GetString("BannerMode1"));
		Debug.Log("BannerMode2=" + PlayerPrefs.GetString("BannerMode2"));
		// Neither escape key is written here, so the log shows 0 unless other code stored a value.
		Debug.Log("escapeiconmode=" + PlayerPrefs.GetInt("escapeiconmode"));
		Debug.Log("escapewallmode=" + PlayerPrefs.GetInt("escapewallmode"));
		Debug.Log("ToolPos=" + PlayerPrefs.GetInt("ToolPos"));
		Debug.Log("reviewdisp=" + PlayerPrefs.GetInt("reviewdisp"));
		Debug.Log("onPauseAdmode=" + PlayerPrefs.GetString("onPauseAdmode"));
		Debug.Log("jointwaittime=" + PlayerPrefs.GetFloat("jointwaittime"));
	}
}
