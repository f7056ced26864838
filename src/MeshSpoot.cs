/*
 * Animates a square, built as a seven-vertex triangle fan on the XZ plane, being wiped away
 * clockwise around its centre as time runs from 0 to 1. Start builds the mesh once. Each Update
 * either advances time itself (selfControl) or follows a time set from outside, then Iter rebuilds
 * the vertices and UvUpd the UVs. The setZero and setOne flags let the resting states at time 0
 * and at 1 or above be written once instead of every frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshSpoot : MonoBehaviour
{
	MeshFilter mf;
	Mesh ms;

	public bool tween_as_cube_power_function = true;

	public float speed = 4;

	public float time;

	public bool achieved;

	public bool loop;

	public bool selfControl = true;

	bool setZero = false;
	bool setOne = false;

	Vector3[] verticles = new Vector3[7];
	Vector2[] uv = new Vector2[7];
	int[] trianges = new int[15];
	Vector3[] normals = new Vector3[7];

	void Triangulate()
	{
		// Fan triangles (0, i+1, i+2): vertex 0 is the shared centre and vertices 1 to 6 form the
		// rim.
		for (int i = 0; i < 5; i++)
		{
			trianges[3 * i] = 0;
			trianges[3 * i + 1] = i + 1;
			trianges[3 * i + 2] = i + 2;
		}
	}

	void UvUpd()
	{
		for (int i = 0; i < 7; i++)
		{
			// Maps x and z from -1..1 onto 0..1, so the corner (1, 0, -1) gets UV (1, 0).
			uv[i] = new Vector2(0.5f + verticles[i].x / 2, 0.5f + verticles[i].z / 2);
		}
		ms.uv = uv;
	}

	void BulidMesh()
	{
		mf = GetComponent<MeshFilter>();
		ms = new Mesh();

		ms.MarkDynamic();

		mf.mesh = ms;
		verticles[0] = new Vector3(0, 0, 0);
		verticles[1] = new Vector3(0, 0, 1);
		verticles[2] = new Vector3(1, 0, 1);
		verticles[3] = new Vector3(1, 0, -1);
		verticles[4] = new Vector3(-1, 0, -1);
		verticles[5] = new Vector3(-1, 0, 1);
		verticles[6] = new Vector3(0, 0, 1);

		ms.vertices = verticles;

		normals[0] = Vector3.up;
		normals[1] = Vector3.up;
		normals[2] = Vector3.up;
		normals[3] = Vector3.up;
		normals[4] = Vector3.up;
		normals[5] = Vector3.up;
		normals[6] = Vector3.up;

		Triangulate();
		ms.triangles = trianges;

		ms.normals = normals;

		UvUpd();
	}

	void OnEnable()
	{
		time = 0;

	}

	// Use this for initialization
	void Start()
	{
		BulidMesh();
	}

	void OnDestroy()
	{
		// The mesh BulidMesh made is this component's own.
		DestroyImmediate(ms);
	}

	void Iter()
	{
		verticles[0] = new Vector3(0, 0, 0);
		verticles[1] = new Vector3(0, 0, 1);
		verticles[2] = new Vector3(1, 0, 1);
		verticles[3] = new Vector3(1, 0, -1);
		verticles[4] = new Vector3(-1, 0, -1);
		verticles[5] = new Vector3(-1, 0, 1);
		verticles[6] = new Vector3(0, 0, 1);

		if (loop)
		{
			if (time > 1)
			{
				// Keeps only the fractional part: 1.3 becomes 0.3.
				time = time - (int)time;
			}
		}

		float t = 0;

		if (tween_as_cube_power_function)
		{
			// With the cubic easing, time 0.5 gives an eighth of a turn (t = π/4); without it,
			// half a turn.
			t = Mathf.Pow(time, 3) * 2 * Mathf.PI;
		}
		else
		{
			t = time * 2 * Mathf.PI;
		}

		// The rim point at angle t on the unit circle, measured clockwise from +z, becomes the
		// leading edge. Every earlier rim vertex collapses onto it, which hides the wedge already
		// swept. Past a full turn the rim collapses onto the centre.
		if (t < 0.25f * Mathf.PI)
		{
			verticles[1] = new Vector3(Mathf.Sin(t), 0, Mathf.Cos(t));
			return;
		}
		else if (t < 0.75f * Mathf.PI)
		{
			verticles[2] = new Vector3(Mathf.Sin(t), 0, Mathf.Cos(t));
			verticles[1] = verticles[2];
			return;
		}
		else if (t < 1.25f * Mathf.PI)
		{
			verticles[3] = new Vector3(Mathf.Sin(t), 0, Mathf.Cos(t));
			verticles[1] = verticles[2] = verticles[3];
			return;
		}
		else if (t < 1.75f * Mathf.PI)
		{
			verticles[4] = new Vector3(Mathf.Sin(t), 0, Mathf.Cos(t));
			verticles[1] = verticles[2] = verticles[3] = verticles[4];
			return;
		}
		else if (t < 2f * Mathf.PI)
		{
			verticles[5] = new Vector3(Mathf.Sin(t), 0, Mathf.Cos(t));
			verticles[1] = verticles[2] = verticles[3] = verticles[4] = verticles[5];
			return;
		}
		else
		{
			verticles[1] = verticles[2] = verticles[3] = verticles[4] = verticles[5] = verticles[0];
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (selfControl)
		{
			if ((achieved && !loop) || loop)
			{
				if (time > 0 && time < 1)
				{
					// At speed 4, one pass from 0 to 1 takes about a quarter second.
					time += Time.deltaTime * speed;
					Iter();
					ms.vertices = verticles;

					UvUpd();
					setZero = false;
					setOne = false;
				}
				else if (time <= 0 && !setZero)
				{
					time += Time.deltaTime * speed;
					Iter();
					ms.vertices = verticles;
					UvUpd();
					setZero = true;
					setOne = false;
				}
				else if (time >= 1 && !setOne)
				{
					time += Time.deltaTime * speed;
					Iter();
					ms.vertices = verticles;
					UvUpd();
					setOne = true;
					setZero = false;
				}
			}
		}
		else
		{
			if (time > 0 && time < 1)
			{
				Iter();
				ms.vertices = verticles;
				UvUpd();
				setZero = false;
				setOne = false;
			}
			else if (time <= 0 && !setZero)
			{
				Iter();
				ms.vertices = verticles;
				UvUpd();
				setZero = true;
				setOne = false;
			}
			else if (time >= 1 && !setOne)
			{
				Iter();
				ms.vertices = verticles;
				UvUpd();
				setOne = true;
				setZero = false;
			}
		}
	}
}
