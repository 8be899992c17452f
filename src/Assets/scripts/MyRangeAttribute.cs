/*
 * Attribute that stores a float min and max for an inspector field; it only holds the two values.
 */
using UnityEngine;

/// <summary>
/// インスペクターで値の範囲を指定する属性（UnityのRangeと同じ）
/// </summary>
public class MyRangeAttribute : PropertyAttribute
{
	public readonly float min;
	public readonly float max;

	public MyRangeAttribute(float _min, float _max)
	{
		min = _min;
		max = _max;
	}
}
