/*
 * Joins any number of values in order through one StringBuilder. Append writes nothing for a null
 * item and ToString text for any other.
 */
using System.Text;

/// <summary>
/// 文字列の連結（StringBuilderで繋ぐ）
/// </summary>
public static class MyStringBuild
{
	public static string StringBuild(params object[] _strings)
	{
		StringBuilder _builder = new StringBuilder();
		for (int i = 0; i < _strings.Length; i++)
		{
			_builder.Append(_strings[i]);
		}
		return _builder.ToString();
	}
}
