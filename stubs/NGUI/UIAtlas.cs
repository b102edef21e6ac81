// Stand-in for NGUI's UIAtlas and UISpriteData (NGUI plug-in, not available here): the host fills the atlas's sprite list.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList) if (sd != null && sd.name == name) return sd;
		return null;
	}
}
