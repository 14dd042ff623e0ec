// Stand-in for UnityEngine's Object, Component, Behaviour and MonoBehaviour: the engine is not
// rebuilt here; FrameDriver plays its part.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False once destroyed, as the engine's objects read.
		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		// The object goes at the end of the first frame that reaches the delay.
		public static void Destroy(Object o, float delay = 0)
		{
			FrameDriver.destroys.Add((o, Time.time + delay));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			FrameDriver.invokes.Add((this, methodName, Time.time + time));
		}

		// Runs to the first yield now, then one step a frame after Update.
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				FrameDriver.coroutines.Add((this, routine));
		}
	}
}
