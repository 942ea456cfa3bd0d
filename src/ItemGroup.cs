/*
 * A serializable record of settings for one category of items: the parents holding its sprites,
 * buttons and tools, plus depth, button layout, tool placement and the category IDs it conflicts
 * with.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemGroup
{
	public int[] ConflictingCategoryIDs;
	public GameObject Items;
	public GameObject HResItems;
	public int Depth;
	public GameObject CategoryButton;
	public bool UserCanRemoveItems;
	public int ItemTypeId = -1;

	public ParticleSystem ItemFX;
	public GameObject ItemButtons;

	public GameObject ItemTools;
	public float ButtonRotation;
	public float ButtonOffset;
	public float ButtonSpacing;

	public string MaskPrefabName;

	public Vector2 TooPosition;
	public float ToolDefaultZAngle = 25;
	public bool CanBeChangedViaUI = true;
	public bool UseButtonBG;

	public bool useSwipeShow;

	public string SubcatName = "dressup";

	// CCT items specific parameters
	public bool SimpleItem;
	public bool DraggableItem;

}
