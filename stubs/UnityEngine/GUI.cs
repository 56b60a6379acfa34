// Stand-in for the Unity engine: immediate-mode GUI calls, recorded for the host instead of drawn,
// and the textures, fonts, styles and skins they take. Not Unity's code.
namespace UnityEngine
{
	/// <summary>One GUI call of a frame, as the host reads it; its rect in screen pixels.</summary>
	public class GuiCall
	{
		public string kind, text;
		public Texture image;
		public Rect rect;
		public Color color;

		public override string ToString()
		{
			string what = image != null ? "[" + (image.name ?? image.width + "x" + image.height) + "]" : "\"" + text + "\"";
			return kind + " " + what + (color.r < 1 ? " (grey)" : "");
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);

		/// <summary>Places the rect on the screen by the matrix's scale, the only part the scripts set.</summary>
		static void Draw(string kind, Rect position, string text, Texture image)
		{
			Rect onScreen = new Rect(position.x * matrix.scale.x, position.y * matrix.scale.y, position.width * matrix.scale.x, position.height * matrix.scale.y);
			Engine.drawn.Add(new GuiCall { kind = kind, rect = onScreen, text = text, image = image, color = color });
		}

		public static void Label(Rect position, string text) { Draw("Label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, null); }
		public static void Label(Rect position, Texture image) { Draw("Label", position, null, image); }
		public static void Box(Rect position, string text) { Draw("Box", position, text, null); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, null, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Draw("Texture", position, null, image); }

		/// <summary>True in the frame the host clicks this text.</summary>
		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text, null);
			return Engine.click == text;
		}

		/// <summary>The host's value, clamped, else the one passed.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Engine.slider.HasValue) value = Mathf.Clamp(Engine.slider.Value, leftValue, rightValue);
			Draw("Slider", position, value.ToString(), null);
			return value;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object { }

	public class Font : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }
	}
}
