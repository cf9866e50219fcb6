// Stand-in for the Unity 4 engine (not rebuilt): the built-in components and assets that the scripts
// use. No physics, rendering or sound: the changes the scripts make are printed instead.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		Vector3 currentVelocity;
		bool kinematic;

		public Vector3 angularVelocity;

		public Vector3 velocity
		{
			get { return currentVelocity; }
			set
			{
				if (currentVelocity != value)
					Host.Report(name + " velocity " + value);
				currentVelocity = value;
			}
		}

		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				if (kinematic != value)
					Host.Report(name + (value ? " held still" : " set free"));
				kinematic = value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("sound " + clip.name + " pitch " + pitch.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		public TreeInstance[] treeInstances;
	}

	/// <summary>A tree on the terrain: its position is normalised to 0..1 of the terrain's size.</summary>
	public struct TreeInstance
	{
		public Vector3 position;
		public int prototypeIndex;
	}

	public class Texture : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		protected Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>Pixels are not kept: nothing is rendered.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
		}

		public void Apply()
		{
		}
	}

	public enum TextureFormat { ARGB32 }
	public enum ScaleMode { StretchToFill }
	public enum TextAnchor { MiddleCenter, LowerCenter }
}
