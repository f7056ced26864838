/*
 * Draws a flat shadow mesh under target that stretches and bends with a direction transform. Start
 * caches the vertices of this mesh and of m2 and m3, then detaches the object so it can be placed
 * in world space. Each LateUpdate rebuilds the second half of the vertices from the first half,
 * recomputes the UVs and sets the shadow onto the ground under target.
 */
using UnityEngine;

public class MeshShadow : MonoBehaviour
{
	MeshFilter mf;

	public GameObject m2;
	public GameObject m3;

	public Transform target;

	public float high = 10f;
	int count;

	Vector3[] verticles;
	Vector3[] verticles2;
	Vector3[] verticles3;

	Vector2[] uv;

	int[] triangles;

	public Transform direction;

	public int k;

	public float scale = 1;

	void Awake()
	{

	}

	Vector3 start_position;

	// Use this for initialization
	void Start()
	{
		mf = GetComponent<MeshFilter>();
		verticles2 = m2.GetComponent<MeshFilter>().mesh.vertices;
		verticles3 = m3.GetComponent<MeshFilter>().mesh.vertices;
		start_position = transform.localPosition;

		transform.parent = null;

		count = mf.mesh.vertexCount;

		verticles = new Vector3[count];

		for (int i = 0; i < count; i++)
		{
			verticles[i] = mf.mesh.vertices[i];
		}
		uv = mf.mesh.uv;
	}

	void LateUpdate()
	{
		if (target == null)
			return;
		RaycastHit hit;

		Vector3 fwd = target.transform.InverseTransformDirection(direction.rotation * Vector3.forward);
		fwd = high * (Vector3.forward * fwd.z + Vector3.right * fwd.x);

		// This dot product of the two right vectors runs from -1 to 1 and picks both the shape and
		// the blend weight. At -0.5 each far vertex moves halfway toward m3's matching vertex, and
		// at 0.5 halfway toward m2's. Both m2 and m3 need at least count/2 vertices in the same
		// order.
		float angle = Vector3.Dot(direction.rotation * Vector3.right, target.transform.right);

		for (int i = count / 2; i < count; i++)
		{

			if (angle < 0)
				verticles[i] = Vector3.Lerp(verticles[i - count / 2], verticles3[i - count / 2], -angle) + fwd;
			else
				verticles[i] = Vector3.Lerp(verticles[i - count / 2], verticles2[i - count / 2], angle) + fwd;


			verticles[i].y = 0;
		}

		for (int i = 0; i < count; i++)
		{
			// With scale 2, a vertex at x 1, z 3 gets UV (0, 1).
			uv[i] = new Vector2(verticles[i].x - 0.5f * scale, verticles[i].z - 0.5f * scale) / scale;
		}

		mf.mesh.uv = uv;
		mf.mesh.vertices = verticles;

		// The ray starts 1 unit above target and reaches 20 units down. On a hit the shadow sits
		// 0.015 above the surface, its up along the surface normal and its forward along target's
		// forward flattened onto the surface.
		if (Physics.Raycast(target.position + Vector3.up, -Vector3.up, out hit, 20f))
		{
			transform.position = target.transform.TransformPoint(start_position);
			transform.position = hit.point + Vector3.up * 0.015f;
			transform.rotation = Quaternion.LookRotation(target.forward - Vector3.Dot(target.forward, hit.normal) * hit.normal, hit.normal);
		}
		else
		{
			transform.position = target.transform.TransformPoint(start_position);
			transform.position = transform.position.x * Vector3.right + transform.position.z * Vector3.forward + Vector3.up * 0.015f;

			transform.rotation = Quaternion.identity;
			Vector3 t = target.transform.forward;
			t.y = 0;
			transform.up = Vector3.up;
			transform.forward = t;
		}

		// Lifts the shadow 0.01 per degree of tilt, so a 10 degree slope adds 0.1.
		transform.position += Vector3.up * 0.01f * Vector3.Angle(transform.up, Vector3.up);
	}
}
