/*
 * Start gives the two BackParticleSystem layers the scales 1 and 0.75. createBackground fills a
 * screen-sized grid with WeeMolecule prefabs, each given a tint, a layer, a slightly random scale
 * and position, and the grid's half-extents as its movement bounds.
 */
using System;
using UnityEngine;

public class BackFactory : MonoBehaviour
{
	public bool playing;

	public BackParticleSystem bps1;

	public BackParticleSystem bps2;

	private void Start()
	{
		this.bps1.setIt(1f);
		this.bps2.setIt(0.75f);
	}

	private void Update()
	{
	}

	private void createBackground(int toLayer, Color toColor, float scaleMe, float depthIs)
	{
		float num = 2.4f * scaleMe;
		float num2 = 2.4f * scaleMe;
		// The visible width is the aspect ratio times a height of 10 units. At 16:9 with scale 1
		// this is 17.78, giving ceil(17.78/2.4) = 8 columns stretched to 2.22 each; adding 2 gives
		// 10 columns.
		float num3 = (float)Screen.width * 1f / (float)Screen.height * 10f;
		float num4 = 10f;
		int num5 = Mathf.CeilToInt(num3 / num);
		int num6 = Mathf.CeilToInt(num4 / num2);
		num = num3 / (float)num5;
		num2 = num4 / (float)num6;
		num5 += 2;
		num6 += 2;
		// These half-extents of the padded grid become each molecule's maxX and maxY.
		float num7 = 0.5f * (float)num5 * num;
		float num8 = 0.5f * (float)num6 * num2;
		for (int i = 0; i < num5; i++)
		{
			for (int j = 0; j < num6; j++)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BonusUI/WeeMolecule"));
				gameObject.transform.parent = base.transform;
				// Each molecule is jittered by up to ±0.2 of a cell around its grid slot.
				float x = ((float)i - 0.5f * (float)num5 + (UnityEngine.Random.value - 0.5f) * 0.4f) * num;
				float y = ((float)j - 0.5f * (float)num6 + (UnityEngine.Random.value - 0.5f) * 0.4f) * num2;
				// z = 1 - scaleMe, so smaller layers sit further back.
				gameObject.transform.localPosition = new Vector3(x, y, 1f - scaleMe);
				float num9 = scaleMe - UnityEngine.Random.value * 0.1f;
				gameObject.transform.localScale = new Vector3(num9, num9, 1f);
				gameObject.GetComponent<SpriteRenderer>().color = toColor;
				FloatingMolecule component = gameObject.GetComponent<FloatingMolecule>();
				component.theBFactory = this;
				component.maxX = num7;
				component.maxY = num8;
				gameObject.layer = toLayer;
			}
		}
	}
}
