// Stand-in for Unity's UI, event system and events (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events). No renderer: graphics keep their colours and sprites, a scroll rect moves
// its content by drags and springs it back inside its view, a vertical layout stacks its children.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0, T1> : UnityEventBase
	{
		List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> call) { calls.Add(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (var call in calls.ToArray()) call(arg0, arg1); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 position, delta, pressPosition;
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
	public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
		public virtual void SetNativeSize() { }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	/// <summary>
	/// This Button has no pointer handling, so onClick fires only when something calls Invoke on
	/// it. Unity's Button invokes onClick itself on a click while interactable.
	/// </summary>
	public class Button : UIBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Shadow : UIBehaviour
	{
		public Vector2 effectDistance = new Vector2(1, -1);
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}

	public class LayoutElement : UIBehaviour { }

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	/// <summary>Stacks its active children from its top edge down, each frame.</summary>
	public class VerticalLayoutGroup : UIBehaviour
	{
		public RectOffset padding = new RectOffset();
		void Update()
		{
			RectTransform rt = (RectTransform)transform;
			// Only top, left and right padding are used, with no spacing, alignment or child
			// sizing, unlike Unity's group.
			float y = (1 - rt.pivot.y) * rt.sizeDelta.y - padding.top;
			foreach (Transform t in rt.children.Where(c => c.gameObject.activeSelf))
			{
				RectTransform c = t as RectTransform;
				float h = c == null ? 0 : c.sizeDelta.y * c.localScale.y;
				float x = c == null ? 0 : (c.pivot.x - 0.5f) * c.sizeDelta.x;
				t.localPosition = new Vector3(x + (padding.left - padding.right) / 2f, y - h * (1 - (c == null ? 0.5f : c.pivot.y)), t.localPosition.z);
				y -= h;
			}
		}
	}

	/// <summary>Vertical scrolling: a drag moves the content; released, the content springs back
	/// inside the view. Normalized positions run from 0 (bottom) to 1 (top) as in Unity.</summary>
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public RectTransform content;
		public float elasticity = 0.1f;
		bool _dragging;

		// The content's vertical extent in the view's space, at least as tall as the view, and the view's.
		void Extents(out float min, out float max, out float viewMin, out float viewMax)
		{
			RectTransform view = (RectTransform)transform;
			float h = content.sizeDelta.y * content.localScale.y, v = view.sizeDelta.y;
			min = content.localPosition.y - content.pivot.y * h;
			max = min + h;
			if (h < v) { min -= (v - h) * content.pivot.y; max += (v - h) * (1 - content.pivot.y); }
			viewMin = -view.pivot.y * v;
			viewMax = viewMin + v;
		}

		public float verticalNormalizedPosition
		{
			get
			{
				Extents(out float min, out float max, out float viewMin, out float viewMax);
				float hidden = max - min - (viewMax - viewMin);
				return hidden <= 0 ? (viewMin > min ? 1 : 0) : (viewMin - min) / hidden;
			}
			set
			{
				Extents(out float min, out float max, out float viewMin, out float viewMax);
				float hidden = max - min - (viewMax - viewMin);
				Move(viewMin - value * hidden - min);
			}
		}
		public Vector2 normalizedPosition => new Vector2(0, verticalNormalizedPosition);

		void Move(float dy) { content.localPosition = content.localPosition + new Vector3(0, dy, 0); }

		public void OnBeginDrag(PointerEventData eventData) { _dragging = true; }
		public void OnDrag(PointerEventData eventData)
		{
			if (content != null) Move(eventData.delta.y * Camera.main.orthographicSize * 2 / Screen.height / transform.lossyScale.y);
		}
		public void OnEndDrag(PointerEventData eventData) { _dragging = false; }

		void Update()
		{
			if (content == null || _dragging) return;
			Extents(out float min, out float max, out float viewMin, out float viewMax);
			float offset = viewMin - min < -0.001f ? viewMin - min : viewMax - max > 0.001f ? viewMax - max : 0;
			// Released content gets no inertia and only eases back within bounds, snapping once
			// less than half a unit off. Unity's ScrollRect also keeps drifting after a release.
			Move(Math.Abs(offset) < 0.5f ? offset : offset * Mathf.Min(1, Time.deltaTime / elasticity));
		}
	}
}
