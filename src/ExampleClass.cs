using UnityEngine;

//add this script to a game object to test it :)
public class ExampleClass : MonoBehaviour   
{
    //assign a material to this to script to get some lines
    public Material mat;
 
    Vector3 startVertex;
    Vector3 mousePos;
 
    void Update()
    {
        mousePos = Input.mousePosition;
 
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // GL.LoadOrtho uses 0..1 coordinates, so pixel positions are divided by the screen
            // size.
            startVertex = new Vector3((mousePos.x/Screen.width), (mousePos.y/Screen.height), 0);
        }
    }
 
    void OnPostRender()
    {
        if (!mat)
        {
            Debug.LogError("Please Assign a material on the inspector");
            return;
        }
        // Push and pop keep the ortho matrix from leaking into later rendering.
        GL.PushMatrix();
        mat.SetPass(0);
        GL.LoadOrtho();
 
        GL.Begin(GL.LINES);
        GL.Color(Color.red);
        GL.Vertex(startVertex);
        GL.Vertex(new Vector3((mousePos.x/Screen.width),(mousePos.y/Screen.height),0));
        GL.End();
 
        GL.PopMatrix();
    }
 
    void Example()
    {
        startVertex = new Vector3(0,0,0);
    }
}
