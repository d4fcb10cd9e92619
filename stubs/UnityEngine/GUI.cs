// Stand-in for the Unity engine (a host these machines lack): the immediate-mode GUI, recording
// each call of a pass for the host to show, written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	[System.Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public bool stretchHeight, stretchWidth;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>One call of the last GUI pass: its kind, its rect on the screen, text, texture and style.</summary>
		public class Call
		{
			public string kind, text;
			public Rect rect;
			public Texture texture;
			public GUIStyle style;
			public Color color;
			public override string ToString() =>
				$"{kind} {rect}{(text != null ? " \"" + text + "\"" : "")}{(style != null ? " style " + style.name : "")}{(texture ? " texture " + texture.name : "")}{(color.a < 1 ? $" alpha {color.a:F2}" : "")}";
		}

		/// <summary>The calls of the last pass.</summary>
		public static readonly List<Call> calls = new List<Call>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		internal static void Begin()
		{
			calls.Clear();
		}

		/// <summary>Each behaviour's OnGUI starts from the plain state.</summary>
		internal static void Reset()
		{
			groups.Clear();
			offset = new Vector2(0, 0);
			matrix = Matrix4x4.identity;
			color = Color.white;
		}

		static Rect Place(Rect r) => new Rect(
			(r.x + offset.x) * matrix.scale.x + matrix.translation.x, (r.y + offset.y) * matrix.scale.y + matrix.translation.y,
			r.width * matrix.scale.x, r.height * matrix.scale.y);

		static Rect Record(string kind, Rect r, string text, Texture texture, GUIStyle style)
		{
			var placed = Place(r);
			calls.Add(new Call { kind = kind, rect = placed, text = text, texture = texture, style = style, color = color });
			return placed;
		}

		/// <summary>True for the first button of the pass that holds this frame's click.</summary>
		static bool Pressed(Rect placed)
		{
			if (Input.click is Vector2 c && placed.Contains(c)) { Input.click = null; return true; }
			return false;
		}

		public static bool Button(Rect r, string text, GUIStyle style) => Pressed(Record("Button", r, text, null, style));
		public static bool Button(Rect r, Texture image, GUIStyle style) => Pressed(Record("Button", r, null, image, style));
		public static void Label(Rect r, string text, GUIStyle style) => Record("Label", r, text, null, style);
		public static void Label(Rect r, string text) => Record("Label", r, text, null, skin.label);
		public static void Label(Rect r, Texture image) => Record("Label", r, null, image, null);
		public static void Box(Rect r, string text, GUIStyle style) => Record("Box", r, text, null, style);
		public static void Box(Rect r, string text) => Record("Box", r, text, null, null);
		public static void DrawTexture(Rect r, Texture image) => Record("DrawTexture", r, null, image, null);

		public static void BeginGroup(Rect r, GUIStyle style)
		{
			Record("Group", r, null, null, style);
			groups.Push(offset);
			offset = new Vector2(offset.x + r.x, offset.y + r.y);
		}

		public static void EndGroup() => offset = groups.Pop();
	}
}
