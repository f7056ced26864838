/*
 * In the editor, bakes noise-based vertex colors into the shared mesh and keeps them in the
 * serialized colors array; in play mode, Start only writes that stored array back to the mesh.
 */
using UnityEngine;
using Stuff;

[ExecuteInEditMode]
public class RandomVertexColor : MonoBehaviour {
	
	public bool refresh;
	
	[HideInInspector]
	public MeshFilter mf;
	
	[HideInInspector]
	public Mesh mesh;
	
	public float fractal;
	
	public Color color_mid;
	
	[HideInInspector]
	public Color[] colors = new Color[10];
	
	public float noise_scale = 0.1f;
	public float noise_magnitude_offset = 0.1f;
	
	void Start () {
	
		mf = GetComponent<MeshFilter>();
		
		mf.sharedMesh.colors = colors;
	}
	
	void Update () {
		if(!Application.isPlaying)
		{
			mf = GetComponent<MeshFilter>();
			// Regenerates when refresh is ticked or the stored colors no longer match the vertex
			// count, then clears refresh so the bake runs once.
			if(refresh 
			   || colors == null
			   || colors.Length != mf.sharedMesh.vertices.Length)
			{
				refresh = false;
				
				colors = new Color[mf.mesh.vertices.Length];
				float noise;
				for(int i = 0, n = mf.mesh.vertices.Length ; i < n ; i++)
				{
					noise = noise_magnitude_offset + (1-fractal)*MathfUtilities.PerlinNoise3d(noise_scale*mf.mesh.vertices[i]).magnitude +
					fractal* MathfUtilities.PerlinNoise3d(4*noise_scale*mf.mesh.vertices[i]).magnitude;
					
					// Noise under 0.5 fades from white to color_mid, and noise above it from
					// color_mid to black: 0.25 lands halfway to color_mid, 0.75 halfway to black.
					if(noise < 0.5)
					{
						colors[i] =  Color.Lerp(Color.white,color_mid,noise*2);
					}else
					{
						colors[i] = Color.Lerp(color_mid,Color.black,(noise-0.5f)*2);
					}
				}
				mf.sharedMesh.colors = colors;
			}
		}
	}
}
