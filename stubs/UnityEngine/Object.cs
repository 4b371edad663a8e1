// Stand-in for the Unity engine: the base of every scene object.
namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its components into the scene.
		/// </summary>
		public static GameObject Instantiate (GameObject original)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.components.Clear ();
			foreach (Component component in original.components)
			{
				Component clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.SetActive (original.activeSelf);
			return copy;
		}
	}
}
