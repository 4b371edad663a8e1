// Stand-in for the Unity engine: an object of the scene and its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform
		{
			get { return GetComponent<Transform> (); }
		}

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			PlayerLoop.scene.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Finds active objects only, as in Unity.
		/// </summary>
		public static GameObject Find (string name)
		{
			return PlayerLoop.scene.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Calls the method of that name on every behaviour of the object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
			{
				behaviour.Call (methodName, value);
			}
		}
	}
}
