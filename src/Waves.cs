using System;
using UnityEngine;

/*
Waves

This routine moves the vertecies of a mesh based on sine waves and perlin noise
to simulate wind movement on the water
*/

[Serializable]
public class Waves : MonoBehaviour
{
    public float scale = 10f;
    public float speed = 1f;
    public float power = 0.3f;
    private Mesh mesh;
    private Vector3[] originalVertices;

    public void Awake()
    {
        mesh = GetComponent<MeshFilter>().mesh;
    }

    public void Update()
    {
        // The original vertices are captured once, so each frame's waves are computed from the
        // rest shape rather than piling onto last frame's result.
        if (originalVertices == null)
            originalVertices = mesh.vertices;
        Vector3[] vectors = new Vector3[originalVertices.Length];
        for (int i = 0; i < vectors.Length; i++)
        {
            Vector3 vector = originalVertices[i];
            // Adding x, y and z to the phase shifts the wave per vertex; scale sets its peak
            // height.
            vector.y +=
                Mathf.Sin(Time.time * speed + originalVertices[i].x + originalVertices[i].y + originalVertices[i].z) * scale;
            vector.y += Mathf.PerlinNoise(
                originalVertices[i].x,
                originalVertices[i].y + Mathf.Sin(Time.time * 0.1f)
            ) * power;
            vectors[i] = vector;
        }
        mesh.vertices = vectors;
        // Normals must follow the moved vertices or lighting keeps the flat shape.
        mesh.RecalculateNormals();
    }
}
