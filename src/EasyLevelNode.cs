using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The level data of its object: named values kept as text, as a level's XML node holds them.
/// </summary>
public class EasyLevelNode : MonoBehaviour
{
	public Dictionary<string, string> values = new Dictionary<string, string>();

	public float getFloat(string name)
	{
		return float.Parse(values[name], CultureInfo.InvariantCulture);
	}

	public int getInt(string name)
	{
		return int.Parse(values[name], CultureInfo.InvariantCulture);
	}
}
