// Stand-in for the game engine (UnityEngine 4.x API), not the engine: only what the project calls.
using System;

namespace UnityEngine {
	public class Renderer : Component {
		static Material defaultMaterial = new Material(Shader.Find("Diffuse")) { name = "Default-Diffuse" };
		Material shared = defaultMaterial;
		bool own;

		public bool enabled { get; set; } = true;
		/// <summary>The first read replaces the shared material by the renderer's own copy.</summary>
		public Material material {
			get {
				if (!own && !(shared is null)) { shared = new Material(shared); own = true; }
				return shared;
			}
			set { shared = value; own = false; }
		}

		internal override Component CloneFor(GameObject g) {
			Renderer c = (Renderer)base.CloneFor(g);
			c.own = false;
			return c;
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Nothing is drawn; the vertices are kept for reading.</summary>
	public class LineRenderer : Renderer {
		Vector3[] points = new Vector3[0];

		/// <summary>Not engine API: a copy of the vertices set, as many as the vertex count.</summary>
		public Vector3[] positions { get { return (Vector3[])points.Clone(); } }
		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }

		internal override Component CloneFor(GameObject g) {
			LineRenderer c = (LineRenderer)base.CloneFor(g);
			c.points = positions;
			return c;
		}
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) {
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTextureScale = source.mainTextureScale;
		}
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
