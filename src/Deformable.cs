/*
 * Keeps a mesh and a copy of its vertex array so other code can replace the vertices and have the
 * MeshFilter and MeshCollider pick them up, then writes the first mesh's vertices back on quit.
 */
using UnityEngine;

public class Deformable : MonoBehaviour
{
    public Mesh mesh;
    public Vector3[] verts;

    public Mesh oldMesh;

    // Start is called before the first frame update
    void Start()
    {
        // A mesh assigned beforehand is kept as is; only when none is set are both fields filled
        // from the MeshFilter.
        if (mesh == null) oldMesh = mesh = GetComponent<MeshFilter>().mesh;
           
        verts = mesh.vertices;
        GetComponent<MeshFilter>().mesh = mesh;
    }

    public void UpdateMesh()
    {
        mesh.vertices = verts;
        GetComponent<MeshFilter>().mesh.vertices = mesh.vertices;
    }

    public void UpdateMesh(Vector3[] points)
    {
        mesh.vertices = points;
        GetComponent<MeshFilter>().mesh.vertices = mesh.vertices;
        // Setting sharedMesh to null before assigning it again makes the collider rebuild from the
        // new vertices.
        GetComponent<MeshCollider>().sharedMesh = null;
        GetComponent<MeshCollider>().sharedMesh = mesh;
    }

    void OnApplicationQuit()
    {
        GetComponent<MeshFilter>().mesh.vertices = oldMesh.vertices;
        GetComponent<MeshCollider>().sharedMesh = null;
        GetComponent<MeshCollider>().sharedMesh = oldMesh;
    }

}
