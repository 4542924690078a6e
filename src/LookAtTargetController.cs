/*
 * Turns this object every frame to face a target transform, either snapping at once or easing
 * toward it.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour {
	
	public Transform Target;
	public bool smooth = true;
	public float damping = 6.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		if(Target != null)
		{
			if(smooth)
			{
				var lookAtTargetRotation = Quaternion.LookRotation(Target.position - transform.position);
				// Each frame, Slerp covers the fraction deltaTime*damping of the remaining
				// rotation; at 60 fps with a damping of 6, that is about 0.1.
				transform.rotation = Quaternion.Slerp(transform.rotation, lookAtTargetRotation, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(Target);
			}
		}
	}
}
