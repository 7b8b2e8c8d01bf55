// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, which here lists what each
// frame draws instead of rendering it. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;

		/// <summary>What OnGUI drew this frame: a label as its text, a button as [text], a text field as &lt;text&gt;.</summary>
		public static List<string> drawn = new List<string>();

		/// <summary>The host's typed input for this frame: the text of the button clicked, the text typed.</summary>
		public static string clicked, typed;

		public static void Label(Rect position, string text)
		{
			drawn.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return text == clicked;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			text = typed ?? text;
			drawn.Add("<" + text + ">");
			return text;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public enum TextAnchor
	{
		UpperCenter,
		MiddleLeft
	}
}
