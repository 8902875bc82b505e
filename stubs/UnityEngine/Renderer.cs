// Stand-in for the Unity engine's Renderer, MeshRenderer, Material and Shader: state and bounds only, nothing is drawn.
namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(Shader shader) { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
		public Material() { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool ownMaterial;

		// As in the engine, reading material gives this renderer its own copy of the shared one.
		public Material material
		{
			get
			{
				if (!ownMaterial) { shared = shared is null ? new Material() : new Material(shared); ownMaterial = true; }
				return shared;
			}
			set { shared = value; ownMaterial = true; }
		}
		internal override void CopiedFrom(Component original) { ownMaterial = false; }

		/// <summary>World bounds: a TextMesh's text on the same object, else a unit square scaled by the transform.</summary>
		public Bounds bounds
		{
			get
			{
				TextMesh text = gameObject.GetComponent<TextMesh>();
				if (!(text is null)) return text.WorldBounds();
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }
}
