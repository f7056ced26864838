/*
 * CopyObjectAsMeshRenderer builds a sibling named obj.name + "copy" with the same local position,
 * rotation and scale, carrying over only the mesh and material; no other components or children
 * are recreated.
 */
using UnityEngine;

namespace Stuff
{
	public class InstantiateUtilities
	{
		public static GameObject CopyObjectAsMeshRenderer(GameObject obj)
		{
			var copy = new GameObject(obj.name + "copy");
			copy.transform.parent = obj.transform.parent;
			copy.transform.localPosition = obj.transform.localPosition;
			copy.transform.localRotation = obj.transform.localRotation;
			copy.transform.localScale = obj.transform.localScale;
			// obj must have both a MeshFilter and a MeshRenderer for these reads.
			copy.AddComponent<MeshFilter>();
			copy.GetComponent<MeshFilter>().mesh = obj.GetComponent<MeshFilter>().mesh;
			copy.AddComponent<MeshRenderer>();
			copy.GetComponent<MeshRenderer>().renderer.material = obj.GetComponent<MeshRenderer>().renderer.material;
			return copy;
		}
	}
}
