/*
 * Lets the player drag a tool with the pointer and springs it back to
 * GameLogic.currentToolPosition on release. During a drag, DraggedInstance points to this object
 * and the CircleCollider2D on each active child is enabled; both are cleared at the end. Each drag
 * callback returns at once while a hint is playing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class ToolContainer : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public static GameObject DraggedInstance;
	private float _backAnimTime = 0.25f;
	private Vector3 _offsetToMouse;
	private float _zDistanceToCamera;


	private void Update()
	{
		
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (GameLogic.isHintPlaying)
		{
			return;
		}

		setToolColliderEnabled(true);
		
		Transform handAnimation = transform.Find ("hintAnimation");
		// Requires a direct child named hintAnimation with a HintAnimator, whose tween is hidden
		// when dragging starts.
		handAnimation.GetComponent<HintAnimator> ().HideTweenAnimation ();

		DraggedInstance = gameObject;
		_zDistanceToCamera = Mathf.Abs(GameLogic.currentToolPosition.z - Camera.main.transform.position.z);
		// Stores the tool's offset from the pointer's world point at the tool's depth, so OnDrag
		// moves the tool without snapping its centre under the pointer.
		_offsetToMouse = GameLogic.currentToolPosition - Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _zDistanceToCamera));
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (GameLogic.isHintPlaying)
		{
			return;
		}

		// While several fingers touch the screen, the tool stays where it is.
		if (Input.touchCount > 1)
		{
			return;
		}

		transform.position = Camera.main.ScreenToWorldPoint(
			new Vector3(Input.mousePosition.x, Input.mousePosition.y, _zDistanceToCamera)) + _offsetToMouse;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (GameLogic.isHintPlaying)
		{
			return;
		}

		setToolColliderEnabled(false);
		DraggedInstance = null;
		_offsetToMouse = Vector3.zero;
		
		// Tweens back to the stored position over 0.25 seconds, whereas resetToolPosition jumps
		// there at once.
		LeanTween.move (gameObject, GameLogic.currentToolPosition, _backAnimTime).setEase(LeanTweenType.easeInOutCirc);
	}

	public void resetToolPosition()
	{
		gameObject.transform.position = GameLogic.currentToolPosition;
	}


	/// <summary>
	/// Inactive children are skipped, so their colliders keep whatever enabled state they already
	/// had.
	/// </summary>
	private void setToolColliderEnabled(bool enabled)
	{
		CircleCollider2D cc2d;
		foreach (Transform child in transform.Cast<Transform>())
		{
			if (child.gameObject.activeSelf)
			{
				cc2d = child.GetComponent<CircleCollider2D>();
				if (cc2d != null)
				{
					cc2d.enabled = enabled;
				}
			}
		}
	}

}
