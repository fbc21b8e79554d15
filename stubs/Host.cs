// Stand-in entry that runs the engine's frames for the example and the tests; it is no Unity API.
// A frame: Start (once) and Update on each component, then the coroutines due (a yielded WWW when done), then a pending level load.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private class Routine { public IEnumerator steps; public float resume; }

		public static readonly List<GameObject> Scene = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		internal static bool loading;

		public static int Coroutines => routines.Count;

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (GameObject gameObject in Scene.ToArray())
				foreach (Component component in gameObject.components.ToArray())
				{
					if (!component.started) { component.started = true; Send(component, "Start"); }
					Send(component, "Update");
				}
			foreach (Routine routine in routines.ToArray())
				if (routine.resume < Time.time && (routine.steps.Current as WWW)?.isDone != false && !Step(routine)) routines.Remove(routine);
			if (loading) { loading = false; Scene.Clear(); routines.Clear(); }
		}

		internal static void StartCoroutine(IEnumerator steps)
		{
			Routine routine = new Routine { steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		private static bool Step(Routine routine)
		{
			if (!routine.steps.MoveNext()) return false;
			routine.resume = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0f);
			return true;
		}

		internal static void Send(Component component, string methodName)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			component.GetType().GetMethod(methodName, flags, null, System.Type.EmptyTypes, null)?.Invoke(component, null);
		}
	}
}
