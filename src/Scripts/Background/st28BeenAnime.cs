/*
 * Fades honey sprites in turn. HoneyFade0 first hides every sprite, then each HoneyFade method
 * sets its sprite to white and runs MyEffect.AlphaFade on it.
 */
using UnityEngine;

public class st28BeenAnime : MonoBehaviour
{
		[SerializeField]
		private tk2dSprite[] beenHoney;
		
		private void ResetVisible()
		{
				for (int i = 0; i < beenHoney.Length; i++)
				{
						MyException.InVisible (beenHoney[i]);
				}
		}
		
		/// <summary>
		/// Only this step resets the sprites, so calling 0, 1 and 2 in turn leaves earlier sprites
		/// as their fades left them; beenHoney needs at least three entries.
		/// </summary>
		public void HoneyFade0()
		{
				ResetVisible();
				beenHoney[0].color = Color.white;
				StartCoroutine(MyEffect.AlphaFade(beenHoney[0], 0.8f, 0.0f));
		}
		
		public void HoneyFade1()
		{
				beenHoney[1].color = Color.white;
				StartCoroutine(MyEffect.AlphaFade(beenHoney[1], 0.8f, 0.0f));
		}
		
		public void HoneyFade2()
		{
				beenHoney[2].color = Color.white;
				StartCoroutine(MyEffect.AlphaFade(beenHoney[2], 0.8f, 0.0f));
		}

}
