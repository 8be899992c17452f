/*
 * Plays the "UpFishAnime" clip on each animator in fishMotion order, one every 0.1 s, so five fish
 * start over 0.4 s.
 */
using UnityEngine;
using System.Collections;

public class UpFishAnime : MonoBehaviour
{

		public tk2dSpriteAnimator[] fishMotion;
    void Start()
    {
					StartCoroutine("StartFishMotion");
    }
				
		IEnumerator StartFishMotion()
		{
				for (int i = 0; i < fishMotion.Length; i++)
				{
						fishMotion[i].Play("UpFishAnime");
		
						yield return new WaitForSeconds(0.1f);
				}
		}
}
