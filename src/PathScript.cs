/*
 * Draws a path in the Scene view while the object is selected: child Transforms below it become
 * wire spheres, joined by lines in the order GetComponentsInChildren returns them.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PathScript : MonoBehaviour {
    public Array path;
    public Color rayColor;
    public PathScript() {
        rayColor = Color.white;
    }

    public void OnDrawGizmosSelected() {
        Gizmos.color = rayColor;
        Array children = transform.GetComponentsInChildren(typeof(Transform));
        path = new Array();
        foreach (Transform item in children) {
            // The result includes this object's own Transform, which is skipped so that path holds
            // only children.
            if (item != transform) {
                path[path.length] = item;
            }
        }

        for (int index = 0; index < path.length; index++) {
            Transform point = (Transform)path[index];
            Vector3 position = point.position;
            Gizmos.DrawWireSphere(position, 0.3f);
            // The first point has no predecessor, so it gets a sphere but no line.
            if (index > 0) {
                Transform previousPoint = (Transform)path[index - 1];
                Vector3 previousPosition = previousPoint.position;
                Gizmos.DrawLine(previousPosition, position);
            }
        }
    }
}
