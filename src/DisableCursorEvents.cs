/*
 * Nested filter that, added to a UI graphic, makes every raycast miss it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableCursorEvents : MonoBehaviour
{
    public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
    {
        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return false;
        }
    }
}
