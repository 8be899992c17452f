/*
 * Finds and caches one scene object of type T on first Instance read, logging an error if none
 * exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get{
			if (instance == null) {
				instance = ( T )FindObjectOfType (typeof(T));

				if (instance == null) {
					Debug.LogError (typeof(T) + "is nothing");
				}
			}

			return instance;
		}
	}
}
