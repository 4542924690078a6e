using System;
using UnityEngine;

/*
Water Movement

This routine tiles the mainTexture of the water mesh
to simulate color change at the top of the water.
*/

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed = 0.7f;
    public float alpha = 0.5f;
    public float waveScale = 3f;

    public void Update()
    {
        float time = Time.time;
        // PingPong keeps the product between 0 and 100, so the offset swings between 0 and 15 and
        // back instead of growing without bound.
        float offset = Mathf.PingPong(time * speed, 100f) * 0.15f;
        gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, offset);
        // The color is copied, changed and assigned back, because changing a field of the returned
        // copy would not reach the material.
        Color color = gameObject.GetComponent<Renderer>().material.color;
        color.a = alpha;
        gameObject.GetComponent<Renderer>().material.color = color;
        gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

}
