// Part of the Unity engine stand-in: renderers. Nothing is drawn; materials and settings are kept.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int lightmapIndex = -1;
		public Material sharedMaterial;

		// As in Unity, the first read makes a copy of the shared material that this renderer alone
		// uses (a copy of the object also gets its own).
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.m_Owner != this)
				{
					sharedMaterial = new Material(sharedMaterial);
					sharedMaterial.m_Owner = this;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class TrailRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public void SetWidth(float start, float end)
		{
		}

		public void SetPosition(int index, Vector3 position)
		{
		}
	}

	public class Mesh : Object
	{
	}
}
