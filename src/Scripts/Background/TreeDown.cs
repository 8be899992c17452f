/*
 * ShakeEffect plays the default animation on both tk2d cameras' Animation components. EndAnime
 * reports the end of an animation to btnManager through DisableDefece.
 */
using UnityEngine;

public class TreeDown : MonoBehaviour
{

		[SerializeField]
		private tk2dCamera mainCamera;
		[SerializeField]
		private tk2dCamera bgCamera;
		[SerializeField]
		private tk2dSprite stick;
		[SerializeField]
		private BtnManager btnManager;
		
		//木を倒したら揺れます
		public void ShakeEffect()
		{
				mainCamera.animation.Play();
				bgCamera.animation.Play();
		}
		
		//アニメーションの終了したことをマネージャに伝えるゾ
		public void EndAnime()
		{
				btnManager.DisableDefece();
		}
}
