/*
 * Rejects every raycast location, so UI raycasts never hit this object's graphic.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 
public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter {
	
	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) {
		return false;
	}
}
