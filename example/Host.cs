// The host's commands, one a line: the example plays Unity's part of reading the player's input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Invariant culture makes numbers parse and print with a dot on any machine, so "1.5" in a
	/// drag line and "(0.50, 2.00, 0.00)" in tree output read the same everywhere.
	/// </summary>
	static readonly CultureInfo En = CultureInfo.InvariantCulture;

	/// <summary>Registers the scenes and prefabs and starts at the menu.</summary>
	public static void Start(string scene = "menu")
	{
		Player.Reset();
		Scenes.Register();
		Player.Load(scene);
	}

	/// <summary>
	/// Drops everything after the first '#', splits the rest into words, and lets the first word
	/// pick the command. A missing argument, a bad number or an unknown key name is reported as
	/// "cannot read" so that a script carries on past the bad line; any other exception is not
	/// caught here.
	/// </summary>
	public static void Run(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs of
		// spaces, so "click  Btn 2  # note" gives click, Btn, 2.
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// A blank or comment-only line does nothing.
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				// The optional number picks among objects with the same name: "click Btn 2" clicks
				// the second one, and no number means the first.
				case "click": Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 1); break;
				// Enum.Parse is case-sensitive, so "key Escape" works while "key escape" throws
				// ArgumentException and is reported.
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
				case "drag": Drag(w[1], F(w[2]), F(w[3]), F(w[4]), F(w[5])); break;
				case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
				// The single number is parsed with the invariant culture and handed to Player.Run.
				case "wait": Player.Run(F(w[1])); break;
				case "tree": Tree(); break;
				default: Player.Output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Player.Output.WriteLine("cannot read: " + line.Trim());
		}
	}
	/// <summary>
	/// Throws FormatException on text that is not a number, which Run catches.
	/// </summary>
	static float F(string s) => float.Parse(s, En);

	/// <summary>The n-th active object of that name, in the order `tree` prints them.</summary>
	public static GameObject Find(string name, int n = 1)
	{
		// Skip(n - 1) makes n = 1 the first match and n = 2 the second; n of 0 or less skips
		// nothing and also gives the first.
		GameObject go = Player.Active.Where(g => g.name == name).Skip(n - 1).FirstOrDefault();
		// Callers return at once on null, so a miss only prints this line.
		if (go == null) Player.Output.WriteLine("no active object " + name + (n > 1 ? " " + n : ""));
		return go;
	}

	/// <summary>
	/// The Vector2 cast drops the depth from WorldToScreenPoint, so the point is the object's pixel
	/// position with z set to 0.
	/// </summary>
	static Vector3 ScreenPoint(GameObject go) => (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);

	/// <summary>Press and release: pointer handlers, OnMouseUp, then the Button.</summary>
	public static void Click(string name, int n = 1)
	{
		GameObject go = Find(name, n);
		if (go == null) return;
		Vector3 point = ScreenPoint(go);
		// If any raycast filter on the object rejects the point, nothing is pressed. With no
		// filters, Any is false and the click goes ahead.
		if (go.GetComponents<ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(point, Camera.main)))
		{
			Player.Output.WriteLine("click: " + name + " lets the pointer through");
			return;
		}
		// The same data goes to the down and up handlers; position equals pressPosition because a
		// click does not move.
		var data = new PointerEventData { position = point, pressPosition = point };
		Player.Pointer(point, true, false);
		foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
		// One step between press and release lets frame-based code see the pointer held for a
		// frame.
		Player.Step();
		Player.Pointer(point, false, true);
		foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
		Player.Send(go, "OnMouseUp", null);
		Button button = go.GetComponent<Button>();
		// The listeners run last, after the up handlers and OnMouseUp, and only for an enabled,
		// interactable Button.
		if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
		Player.Step();
	}

	public static void Key(KeyCode key)
	{
		Player.PressKey(key);
		Player.Step();
	}

	/// <summary>A drag over ten frames in screen pixels; with "-" for the name, a bare swipe.</summary>
	public static void Drag(string name, float x1, float y1, float x2, float y2)
	{
		// "-" leaves go null, so only the pointer moves and no handler is called; an unknown name
		// stops the drag.
		GameObject go = name == "-" ? null : Find(name);
		if (go == null && name != "-") return;
		var data = new PointerEventData { position = new Vector2(x1, y1), pressPosition = new Vector2(x1, y1) };
		Player.Pointer(data.position, true, false);
		if (go != null)
		{
			foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
			foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
		}
		Player.Step();
		// Ten equal steps; the last lands exactly on the end point. From (100, 200) to (400, 200),
		// the positions are (130, 200), (160, 200) and so on up to (400, 200).
		for (int i = 1; i <= 10; i++)
		{
			Vector2 p = new Vector2(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
			// Delta is taken before position is overwritten, so it is the move since the last
			// frame: 30 pixels in the example.
			data.delta = p - data.position;
			data.position = p;
			Player.Pointer(p, false, false);
			if (go != null) foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
			Player.Step();
		}
		// Release happens at the final position, and end-drag runs before pointer-up.
		Player.Pointer(data.position, false, true);
		if (go != null)
		{
			foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
			foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
		}
		Player.Step();
	}

	/// <summary>SendMessage with an optional string, as a scene's button calls a public method; a value
	/// the method returns is printed.</summary>
	public static void Send(string name, string method, string arg = null)
	{
		GameObject go = Find(name);
		if (go == null) return;
		// Requiring a receiver means a misspelled method is not silently skipped.
		object result = Player.Send(go, method, arg, SendMessageOptions.RequireReceiver);
		// A coroutine's IEnumerator is not printed; a method returning 3 prints "Method => 3".
		if (result != null && !(result is IEnumerator)) Player.Output.WriteLine(method + " => " + result);
		Player.Step();
	}

	/// <summary>The screen: every active object with its world position, scale, sprite or image,
	/// text, animator state and mask, then the GUI boxes.</summary>
	public static void Tree()
	{
		Player.Output.WriteLine("scene " + Player.Scene);
		foreach (GameObject root in Player.Roots) Print(root, "");
		foreach (var box in Player.GuiBoxes)
			Player.Output.WriteLine("GUI.Box " + box.Key + ": " + box.Value.TrimEnd());
	}

	static void Print(GameObject go, string indent)
	{
		// Returning before the recursion skips the whole subtree of an inactive or hidden object.
		if (!go.activeInHierarchy || (go.hideFlags & HideFlags.HideInHierarchy) != 0) return;
		Vector3 p = go.transform.position, s = go.transform.localScale;
		string line = indent + go.name + string.Format(En, " ({0:F2}, {1:F2}, {2:F2})", p.x, p.y, p.z);
		// Scale and rotation appear only when they differ from the default, which keeps most lines
		// short.
		if (s != Vector3.one) line += string.Format(En, " scale ({0:F2}, {1:F2}, {2:F2})", s.x, s.y, s.z);
		if (go.transform.eulerAngles.z != 0) line += string.Format(En, " rot {0:F1}", go.transform.eulerAngles.z);
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr != null && sr.sprite != null) line += " sprite " + sr.sprite.name + Alpha(sr.color);
		Image image = go.GetComponent<Image>();
		if (image != null && image.sprite != null) line += " image " + image.sprite.name + Alpha(image.color);
		Text text = go.GetComponent<Text>();
		if (text != null) line += " text \"" + text.text + "\"";
		Animator animator = go.GetComponent<Animator>();
		if (animator != null && animator.State != "") line += " animator " + animator.State;
		SpriteMask mask = go.GetComponent<SpriteMask>();
		// Lists the names of the masked sprites, then the number of parts.
		if (mask != null) line += " mask over " + string.Join(",", mask.MaskedSprites.Select(m => m.name)) + ", " + mask.Parts.Count + " parts";
		Player.Output.WriteLine(line);
		// Each level of children is indented two more spaces, in transform child order.
		foreach (Transform child in go.transform) Print(child.gameObject, indent + "  ");
	}
	/// <summary>
	/// An opaque colour adds nothing; alpha 0 adds " alpha 0.00".
	/// </summary>
	static string Alpha(Color c) => c.a < 1 ? string.Format(En, " alpha {0:F2}", c.a) : "";
}
