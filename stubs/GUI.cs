// Stand-in for Unity's immediate-mode GUI: nothing is drawn. GUI.Button answers true when this
// frame's mouse click (Engine.Click) lies in its rect, on a screen of 800 by 480 points.
namespace UnityEngine
{
	public class Texture : Object { }

	public class GUISkin : Object { }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) { }

		public static bool Button(Rect position, Texture image)
		{
			return Engine.Click.HasValue && position.Contains(Engine.Click.Value);
		}
	}
}
