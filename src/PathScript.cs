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
        // GetComponentsInChildren includes this object's own transform, which is skipped below so
        // only child points form the path.
        Array children = (Array)transform.GetComponentsInChildren(typeof(Transform));
        // The list is rebuilt on every draw so added, removed or reordered children show at once.
        path = new Array();
        Transform item;
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(children);
        while (enumerator.MoveNext()) {
            if (!(enumerator.Current is Transform))
                item = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
            else item = (Transform)enumerator.Current;
            if (item != transform) {
                // Writing at index length appends to the end of the list.
                path[path.length] = item;
                UnityRuntimeServices.Update(enumerator, item);
            }
        }
        int index;

        for (index = 0; index < path.length; index++) {
            if (!(path[index] is Transform))
                item = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(path[index], typeof(Transform));
            else item = (Transform)path[index];
            Transform point = item;
            Vector3 position = point.position;
            Gizmos.DrawWireSphere(position, 0.3f);
            // Each point after the first is joined to the one before it, so the points are drawn
            // in child order as an open chain with no line closing it.
            if (index > 0) {
                if (!(path[index - 1] is Transform))
                    item = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(path[index - 1], typeof(Transform));
                else item = (Transform)path[index - 1];
                Transform previousPoint = item;
                Vector3 previousPosition = previousPoint.position;
                Gizmos.DrawLine(previousPosition, position);
            }
        }
    }
}
