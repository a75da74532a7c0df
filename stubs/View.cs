// Stand-in for the Unity engine's (UnityEngine) view of the game: the screen, the immediate-mode GUI, the camera
// and the physics raycast that finds a tapped object. No renderer: the GUI records what it draws in a frame for
// the host to print, and the camera is a fixed straight-down view of the board.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// This stub fixes the size at 800 by 550, while Unity reports the real screen's size.
		/// </summary>
		public static readonly int width = 800;
		public static readonly int height = 550;
	}

	public class GUISkin : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
		public static readonly List<string> drawn = new List<string>(); // the stand-in's own: what this frame drew
		internal static bool repaint; // the stand-in's own: the repaint pass, which takes no tap

		public static void Label(Rect position, string text, string style)
		{
			Draw("label", style, text, position);
		}

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Draw("texture", "", image.name, position);
		}

		// true in the input pass of the frame that has a tap inside the button
		public static bool Button(Rect position, string text, string style)
		{
			Draw("button", style, text, position);
			return !repaint && Input.touchCount > 0 && position.Contains(new Vector2(Input.touches[0].position.x / matrix.scale.x, Input.touches[0].position.y / matrix.scale.y));
		}

		static void Draw(string kind, string style, string text, Rect position)
		{
			drawn.Add(kind + " " + style + " \"" + text + "\" " + position);
		}
	}

	public class Camera : Component
	{
		const float pointsPerUnit = 6;

		// the Camera on the object tagged "MainCamera"
		public static Camera mainCamera { get { return GameObject.FindWithTag("MainCamera").GetComponent<Camera>(); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3((position.x - Screen.width / 2f) / pointsPerUnit, 50, (Screen.height / 2f - position.y) / pointsPerUnit), new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(Screen.width / 2f + position.x * pointsPerUnit, Screen.height / 2f - position.z * pointsPerUnit, 50 - position.y);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	// a small sphere round its object's position
	public class Collider : Component
	{
		public float radius = 2;
	}

	public static class Physics
	{
		// the nearest collider on a layer in the mask that the ray meets within distance
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject o in Engine.objects)
			{
				Collider c = o.GetComponent<Collider>();
				if (c == null || (layerMask & 1 << o.layer) == 0)
					continue;
				Vector3 d = o.transform.position - ray.origin;
				float along = d.x * ray.direction.x + d.y * ray.direction.y + d.z * ray.direction.z;
				float off = d.x * d.x + d.y * d.y + d.z * d.z - along * along;
				if (off > c.radius * c.radius)
					continue;
				float t = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}
	}
}
