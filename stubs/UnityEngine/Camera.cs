// Stand-in for the Unity engine: a camera; nothing is rendered.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		/// <summary>
		/// The camera on the active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get { return PlayerLoop.scene.FirstOrDefault (o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera> (); }
		}
	}
}
