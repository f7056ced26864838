using UnityEngine;

namespace Stuff
{
	public class InstantiateUtilities
	{
		public static GameObject CopyObjectAsMeshRenderer(GameObject obj)
		{
			var obj2 = new GameObject(obj.name + "copy");
			obj2.transform.parent = obj.transform.parent;
			obj2.transform.localPosition = obj.transform.localPosition;
			obj2.transform.localRotation = obj.transform.localRotation;
			obj2.transform.localScale = obj.transform.localScale;
			obj2.AddComponent<MeshFilter>();
			// Reading mesh and material here gives per-object instances in Unity, not the shared
			// assets.
			obj2.GetComponent<MeshFilter>().mesh = obj.GetComponent<MeshFilter>().mesh;
			obj2.AddComponent<MeshRenderer>();
			obj2.GetComponent<MeshRenderer>().renderer.material = obj.GetComponent<MeshRenderer>().renderer.material;
			return obj2;
		}
	}
}
