/*
 * Builds the object's mesh in Awake from the vertex, triangle, UV and normal arrays set on the
 * component.
 */
using UnityEngine;

public class GUI_Implementation : MonoBehaviour {
	
	public Vector3[] points;
    public int[] triangles;
    public Vector2[] uvs;
    public Vector3[] normals;

    void Awake () {

		//	--	Store the mesh filter	--	//
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
	
		//	--	Apply custom data	--	//
        meshFilter.mesh.vertices = points;
        // Vertices are assigned first because triangle indices are checked against the vertex
        // count.
        meshFilter.mesh.triangles = triangles;
        meshFilter.mesh.uv = uvs;
        meshFilter.mesh.normals = normals;
	}
}
