// Stand-in for the Unity engine: hides a field from the editor.
namespace UnityEngine
{
	public class HideInInspector : System.Attribute
	{
	}
}
