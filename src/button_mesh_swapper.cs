/*
 * Builds the same unit quad with 2x2 atlas selection as the static swapper, but id is private,
 * starts at -1 and changes only through Change. In play mode, Change skips its work when the id is
 * unchanged. Outside play mode, Update calls Setup and reapplies the current UVs on each call.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class button_mesh_swapper : MonoBehaviour {
	MeshFilter MF;
	Mesh mesh;
	
	int id = -1;
	
	void Setup(){
		if (MF == null){
			MF = GetComponent<MeshFilter>();
			mesh = new Mesh();
			Vector3[] newVertices = new Vector3[4];
			
			newVertices[0] = (-Vector3.right*0.5f + Vector3.up*0.5f);
			newVertices[1] = (Vector3.right*0.5f + Vector3.up*0.5f);
			newVertices[2] = (Vector3.right*0.5f -Vector3.up*0.5f);
			newVertices[3] = (-Vector3.right*0.5f -Vector3.up*0.5f);
			
			int[] newTriangles = new int[6];
			newTriangles[0] = 0;
			newTriangles[1] = 1;
			newTriangles[2] = 2;
			
			newTriangles[3] = 2;
			newTriangles[4] = 3;
			newTriangles[5] = 0;
			
			Vector3[] newNormals = new Vector3[4];
			
		
			
			newNormals[0] = (Vector3.forward);
			newNormals[1] = (Vector3.forward);
			newNormals[2] = (Vector3.forward);
			newNormals[3] = (Vector3.forward);
			
			mesh.vertices = newVertices;
			mesh.triangles = newTriangles;
			mesh.normals = newNormals;
			
			MF.mesh = mesh;
		}
	}
	
	// Use this for initialization
	void Start () {
	Setup();
	}
	
	public void Change(int value){
		Setup();
		// The early return applies only in play mode, so calls made in the editor always rewrite
		// the UVs.
		if (Application.isPlaying && id == value) return;
		id = value;
		Vector2[] newUVs = new Vector2[4];
		
		Vector2 offset;
		// An id of 0 gives the top-left quarter, 1 the top-right, and anything else, including the
		// initial -1, the bottom-left.
		if (id == 0){
			offset = Vector2.up*0.5f;
		}
		else if (id == 1){
			offset = Vector2.one*0.5f;
		}
		else {
			offset = Vector2.zero*0.5f;
		}
		
		
		newUVs[3] = (Vector2.zero*0.5f + Vector2.up*0 + offset);
		newUVs[2] = (Vector2.right*0.5f + Vector2.up*0 + offset);
		newUVs[0] = (Vector2.zero*0.5f + Vector2.up*0.5f + offset);	
		newUVs[1] = (Vector2.right*0.5f + Vector2.up*0.5f + offset);
		
		
		MF.mesh.uv = newUVs;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Application.isPlaying){
			// MF is private and not serialized, so after a script reload it is null again and this
			// call rebuilds the mesh. Otherwise Setup does nothing here.
			Start();
			Change(id);
		}
	}
}
