// Stand-in for the Unity engine: the scene and the player loop that runs it a frame at a time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<IEnumerator> coroutines = new List<IEnumerator> ();
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>
		/// Empties the scene.
		/// </summary>
		public static void Clear ()
		{
			scene.Clear ();
			coroutines.Clear ();
			awoken.Clear ();
			started.Clear ();
		}

		/// <summary>
		/// Awake and Start for the behaviours new to it, then FixedUpdate, Update, LateUpdate and the coroutines.
		/// </summary>
		public static void RunFrame ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ().Where (awoken.Add))
			{
				behaviour.Call ("Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (started.Add))
			{
				behaviour.Call ("Start");
			}
			foreach (string message in new [] { "FixedUpdate", "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour behaviour in Behaviours ())
				{
					behaviour.Call (message);
				}
			}
			foreach (IEnumerator routine in coroutines.ToList ())
			{
				if (!routine.MoveNext ())
				{
					coroutines.Remove (routine);
				}
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}
	}
}
