// Stand-in for UnityEngine.GameObject: its components, its active flag and its layer.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public int layer;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			FrameDriver.objects.Add(this);
		}

		// Awake and Start come from FrameDriver's next frame, once the scene's fields are set.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach(Component component in components)
			{
				if(component is T found)
					return found;
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}
}
