// Stand-in for the engine's player loop: it keeps the scene's objects and runs frames. Each frame
// advances Time, calls Awake and Start once, runs due Invokes, calls Update, steps coroutines and
// tweens, calls LateUpdate and ends due Destroys. Messages are called by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class FrameDriver
{
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
	internal static List<(MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
	internal static List<Func<float, bool>> tweens = new List<Func<float, bool>>();
	internal static List<(UnityEngine.Object target, float time)> destroys = new List<(UnityEngine.Object, float)>();

	// An empty scene at time 0.
	public static void Reset()
	{
		objects.Clear();
		invokes.Clear();
		coroutines.Clear();
		tweens.Clear();
		destroys.Clear();
		Time.time = 0;
		Time.timeSinceLevelLoad = 0;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Each frame here lasts a fixed 0.02 s unless told otherwise, unlike Unity, whose frame times
	/// vary.
	/// </summary>
	public static void Step(int frames = 1, float deltaTime = 0.02f)
	{
		for(int frame = 0; frame < frames; frame++)
		{
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			// Awake waits for the next Step here, unlike Unity, which calls it as the component is
			// added to an active object.
			Each(b => !b.awoken, b => { b.awoken = true; Send(b, "Awake"); });
			Each(b => b.enabled && !b.started, b => { b.started = true; Send(b, "Start"); });
			foreach(var invoke in invokes.ToArray())
			{
				if(invoke.time > Time.time)
					continue;
				invokes.Remove(invoke);
				if(invoke.behaviour)
					Send(invoke.behaviour, invoke.method);
			}
			Each(b => b.enabled && b.started, b => Send(b, "Update"));
			foreach(var coroutine in coroutines.ToArray())
			{
				if(!coroutine.behaviour || !coroutine.routine.MoveNext())
					coroutines.Remove(coroutine);
			}
			tweens.RemoveAll(tween => !tween(Time.deltaTime));
			Each(b => b.enabled && b.started, b => Send(b, "LateUpdate"));
			foreach(var destroy in destroys.ToArray())
			{
				if(destroy.time > Time.time)
					continue;
				destroys.Remove(destroy);
				End(destroy.target);
			}
		}
	}

	static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> call)
	{
		foreach(MonoBehaviour behaviour in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
		{
			if(behaviour && behaviour.gameObject.activeInHierarchy && when(behaviour))
				call(behaviour);
		}
	}

	static void Send(MonoBehaviour behaviour, string method)
	{
		for(Type type = behaviour.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if(info != null)
			{
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
				return;
			}
		}
	}

	static void End(UnityEngine.Object target)
	{
		target.destroyed = true;
		if(target is GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach(Component component in gameObject.components)
				component.destroyed = true;
			foreach(Transform child in gameObject.transform)
				End(child.gameObject);
		}
	}
}
