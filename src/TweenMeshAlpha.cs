/*
 * NGUI alpha tween that reads and writes the alpha of the MeshRenderer material's "_Color" and
 * keeps its red, green and blue.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("NGUI/Tween/Tween Mesh Alpha")]
public class TweenMeshAlpha : TweenAlpha
{
	public override float value 
	{
		get 
		{
            return GetComponent<MeshRenderer>().material.GetColor("_Color").a; 
		}

		set 
		{ 
			// Reading material gives this renderer its own material copy.
			Color CurrentColor = GetComponent<MeshRenderer>().material.GetColor("_Color");
            GetComponent<MeshRenderer>().material.color = new Color(CurrentColor.r, CurrentColor.g, CurrentColor.b, value); 
		}
	}
}
