// Helpers the host uses to build the scenes in code; art is a blank placeholder.
using UnityEngine;

public static class Kit
{
	/// <summary>Layer of every touchable (TalvemexInputManager's layermask).</summary>
	public const int TouchLayer = 8;
	/// <summary>Layer of the steering overlay's pedals and buttons (TouchSteering raycasts mask 4096).</summary>
	public const int SteeringLayer = 12;

	public static GameObject Obj(string name, Transform parent = null, Vector3 localPosition = default(Vector3))
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		go.transform.localPosition = localPosition;
		go.transform.localRotation = Quaternion.identity;
		// Parenting keeps the world pose, as in Unity; a new child starts at its parent's scale.
		go.transform.localScale = Vector3.one;
		return go;
	}

	/// <summary>A blank visible object: a renderer with its own material and a unit mesh.</summary>
	public static GameObject Visual(string name, Transform parent = null, Vector3 localPosition = default(Vector3))
	{
		var go = Obj(name, parent, localPosition);
		go.AddComponent<MeshFilter>().mesh = new Mesh();
		go.AddComponent<MeshRenderer>().material = new Material((Shader)null);
		return go;
	}

	/// <summary>A blank object with a box collider of the given size, on the given layer.</summary>
	public static GameObject Box(string name, Transform parent, Vector3 localPosition, Vector3 size, int layer = 0)
	{
		var go = Visual(name, parent, localPosition);
		go.AddComponent<BoxCollider>().size = size;
		go.layer = layer;
		return go;
	}

	/// <summary>A touchable button of type T (Touchable and its subclasses) with a 1 x 1 collider.</summary>
	public static T Button<T>(string name, Transform parent, Vector3 localPosition) where T : Component
	{
		var go = Box(name, parent, localPosition, new Vector3(1f, 1f, 0.1f), TouchLayer);
		return go.AddComponent<T>();
	}

	public static TextMesh Text(string name, Transform parent, Vector3 localPosition, string text = "")
	{
		var go = Visual(name, parent, localPosition);
		var mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}
}
