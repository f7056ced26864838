/*
 * Builds a unit quad on its MeshFilter and maps it to one quarter of a 2x2 texture atlas chosen by
 * id: 0 gives the top-left quarter, 1 the top-right, and any other value the bottom-left. OnEnable
 * reapplies the public id. ExecuteInEditMode makes this happen in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class button_mesh_swaper_static : MonoBehaviour {
	MeshFilter MF;
	Mesh mesh;
	
	public int id = -1;
	
	/// <summary>
	/// The MF null check builds the mesh only once. Vertices go top-left, top-right, bottom-right,
	/// bottom-left, the same order as the UV indices.
	/// </summary>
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
			// Triangles 0-1-2 and 2-3-0 wind clockwise when seen from negative Z, which is the
			// side Unity renders.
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
	
	void OnEnable(){
		Change(id);
	}
	
	public void Change(int value){
		Setup();
		// The id is stored before the UVs are computed, so the next OnEnable shows the same
		// quarter. The default of -1 shows the bottom-left.
		id = value;
		Vector2[] newUVs = new Vector2[4];
		
		Vector2 offset;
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
}
