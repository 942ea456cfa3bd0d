// Plain stand-in for the SpriteMask plug-in, as there is no renderer: a mask keeps which sprites it
// masks and which parts under it uncover them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpriteMask : MonoBehaviour
{
	public List<Transform> maskedObjects = new List<Transform>();
	public List<SpriteRenderer> MaskedSprites { get; private set; } = new List<SpriteRenderer>();
	public List<SpriteMaskingPart> Parts { get; private set; } = new List<SpriteMaskingPart>();

	public void updateMaskingComponents()
	{
		MaskedSprites = maskedObjects.Where(t => t).SelectMany(t => t.GetComponentsInChildren<SpriteRenderer>()).ToList();
	}

	public void updateMask()
	{
		Parts = GetComponentsInChildren<SpriteMaskingPart>().ToList();
	}

	public void update()
	{
		updateMaskingComponents();
		updateMask();
	}
}

public class SpriteMaskingPart : MonoBehaviour { }
