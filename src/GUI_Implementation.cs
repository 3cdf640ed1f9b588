using UnityEngine;

public class GUI_Implementation : MonoBehaviour {
	
	public Vector3[] points;
    public int[] triangles;
    public Vector2[] uvs;
    public Vector3[] normals;

    /// <summary>
    /// Needs a MeshFilter on this object.
    /// </summary>
    void Awake () {

		//	--	Store the gameObjects	--	//
		GameObject gameObject = this.gameObject;
		MeshFilter gameObject_MeshFilter = gameObject.GetComponent<MeshFilter>();
		GUI_Implementation gameObject_GUI_Implementation = gameObject.GetComponent<GUI_Implementation>();
	
		//	--	Apply custom data	--	//
        gameObject_MeshFilter.mesh.vertices = gameObject_GUI_Implementation.points;
        // Triangles index into the vertices, so vertices must be set first. uvs and normals must
        // match the points length.
        gameObject_MeshFilter.mesh.triangles = gameObject_GUI_Implementation.triangles;
        gameObject_MeshFilter.mesh.uv = gameObject_GUI_Implementation.uvs;
        gameObject_MeshFilter.mesh.normals = gameObject_GUI_Implementation.normals;
	}
}
