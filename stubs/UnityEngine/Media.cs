// Stand-in for Unity's engine (UnityEngine): sound, rendering and physics components. They keep
// the values they are given; no audio device or renderer plays or draws them.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void Cloned()
		{
			material = new Material { color = material.color, mainTexture = material.mainTexture, mainTextureOffset = material.mainTextureOffset };
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Light : Component
	{
		public float intensity = 1f;
	}

	/// <summary>Keeps the last trigger and state it was given.</summary>
	public class Animator : Component
	{
		public string lastTrigger;
		public string state;

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			state = stateName;
		}
	}

	/// <summary>Its velocity moves its object every frame.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>A box of the given size about its object's position.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2f < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2f < size.y + other.size.y;
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;

		internal Collision2D(Collider2D other)
		{
			collider = other;
		}
	}
}
