/*
 * Drives the opening. It fades the overlay out, then shows each text page by fading a text sprite
 * in and enabling the advance button once the page is visible. Each tap plays a sound, shows the
 * next text sprite and advances tapCount. The second tap also cross-fades the picture while the
 * character moves. The fourth tap fades the overlay in and loads st1.
 */
using UnityEngine;

public class Opening : MonoBehaviour
{

	[SerializeField]
	
private tk2dSprite fadeAnime;

	[SerializeField]
	
private tk2dSprite adbanceBtn;

	[SerializeField]
	
private tk2dSprite picture;

	[SerializeField]
	
private tk2dSprite textImage;

	[SerializeField]
	
private tk2dSprite momo;

	/// <summary>
	/// Starts at 2, so the taps show op_font_2, 3 and 4; on the fourth tap the count is 5 and the
	/// scene is left.
	/// </summary>
	private int tapCount = 2;

	private bool screenChanged;

	private void Awake()
	{
		if (!MyException.ActiveSelf(this.fadeAnime)) {
			MyException.SetActive(this.fadeAnime, true);
		}
	}

	private void Start()
	{
		AudioController.PlayMusic("タイトル・オープニング");
		this.momo.animation.Play("OpMomoMotion");
		StartCoroutine(MyEffect.AlphaFade(this.fadeAnime, 1f, 0f, delegate {
			MyException.InVailCollider(this.fadeAnime);
			this.FadeIntext();
		}));
	}

	private void FadeIntext()
	{
		MyException.Invaild(this.adbanceBtn);
		MyException.InVisible(this.textImage);
		StartCoroutine(MyEffect.AlphaFade(this.textImage, 1f, 255f, delegate {
			MyException.Vaild(this.adbanceBtn);
		}));
	}

	public void AdbanceOpeningText()
	{
		AudioController.Play("UIボタン系");
		if (this.tapCount == 5) {
			this.GoToSt1();
			MyException.Invaild(this.adbanceBtn);
			return;
		}
		if (this.tapCount == 3) {
			this.ChangePicture();
		}
		this.textImage.SetSprite("op_font_" + this.tapCount);
		this.FadeIntext();
		this.tapCount++;
	}

	private void ChangePicture()
	{
		// The overlay's collider blocks taps while the picture changes and is turned off again
		// once the new picture starts fading in.
		MyException.VailCollider(this.fadeAnime);
		this.momo.GetComponent<tk2dSpriteAnimator>().Play();
		this.momo.animation.Play("OpMomoRightMove");
		StartCoroutine(MyEffect.AlphaFade(this.picture, 0.6f, 0f, delegate {
		this.picture.SetSprite("op_pic_2");
		StartCoroutine(MyEffect.AlphaFade(this.picture, 0.4f, 255f, null));
		this.momo.animation.Play("OpMomoMotion2");
		MyException.InVailCollider(this.fadeAnime);
		}));
	}

	private void GoToSt1()
	{
		// screenChanged stops a second call from starting another fade and load.
		if (this.screenChanged) {
			return;
		}
		this.screenChanged = true;
		MyException.VailCollider(this.fadeAnime);
		StartCoroutine(MyEffect.AlphaFade(this.fadeAnime, 1.5f, 255f, delegate {
			Application.LoadLevel("st1");
		}));
	}
}
