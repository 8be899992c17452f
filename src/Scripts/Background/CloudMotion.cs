/*
 * Holds a cloud sprite reference that Start does not use.
 */
using UnityEngine;

public class CloudMotion : MonoBehaviour
{
	[SerializeField]
	private tk2dSprite cloud;
	
    void Start()
    {
    }
}
