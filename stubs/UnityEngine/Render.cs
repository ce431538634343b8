// Stands in for the Unity engine: renderers, sprites, materials, the animator and the camera, as data
// holders with no drawing.
namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture : Object
	{
		public TextureWrapMode wrapMode;
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public class Material : Object
	{
		public Texture mainTexture = new Texture();
		public Vector2 mainTextureScale = Vector2.one;
		readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mMaterials;

		public Material[] materials
		{
			get { return mMaterials ?? (mMaterials = new Material[] { new Material() }); }
			set { mMaterials = value; }
		}
		public Material material { get { return materials[0]; } set { materials[0] = value; } }

		internal override void OnCloned()
		{
			if (mMaterials == null) return;
			// Each copy gets its own materials, as Unity makes them on first use.
			mMaterials = System.Array.ConvertAll(mMaterials, m => { var n = (Material)m.CloneRaw(); n.name = m.name; return n; });
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The last trigger set (there is no animation to play).</summary>
		public string lastTrigger;

		public void SetTrigger(string name) { lastTrigger = name; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		// One screen unit is one world unit.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
