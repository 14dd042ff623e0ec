// Stand-ins for UnityEngine's Camera, Animator, AudioSource, AudioClip, Material, MeshRenderer,
// Sprite, CanvasGroup, StateMachineBehaviour and the HideInInspector and ExecuteInEditMode
// attributes: nothing is drawn or heard; they hold what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first active camera of the scene.
		public static Camera main
		{
			get
			{
				foreach(GameObject gameObject in FrameDriver.objects)
				{
					if(gameObject.activeInHierarchy && gameObject.GetComponent<Camera>() is Camera camera)
						return camera;
				}
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		public bool stopped;

		public void Stop()
		{
			stopped = true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public int timesPlayed;

		public void Play()
		{
			timesPlayed++;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			vectors = new Dictionary<string, Vector2>(source.vectors);
		}

		public Vector2 GetVector(string name)
		{
			vectors.TryGetValue(name, out Vector2 value);
			return value;
		}

		public void SetVector(string name, Vector2 value)
		{
			vectors[name] = value;
		}
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		Material instance;

		// The first read after sharedMaterial changes gives this renderer its own copy.
		public Material material
		{
			get
			{
				if(instance != sharedMaterial)
					instance = sharedMaterial = new Material(sharedMaterial);
				return instance;
			}
			set { sharedMaterial = value; }
		}

		// A unit mesh placed and scaled by the transform.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}

	public class Sprite : Object
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public class StateMachineBehaviour : Object
	{
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}
}
