/*
 * Drives a wandering human in Unity: each frame it scans a 10-unit sphere for an object named
 * "Crocodile". If one is found, it plays its audio and heads to a random child of path at 2.5
 * times normal speed. Otherwise it walks there at normal speed only while isMoving is set.
 * setIsMoving re-rolls isMoving every 10 seconds, and Die halts Update, tips the body over and
 * destroys it after 5 seconds.
 */
using UnityEngine;

public class AIHumanScript : MonoBehaviour {

	public Transform path;
	public Transform currentDest;
	private bool isMoving;
	private bool isThretened;
	private bool isDead;
	private float ManSpeed = 2f;
	// Use this for initialization
	void Start () {
		// path needs at least one child; the integer Random.Range excludes its upper bound, so any
		// child index can be drawn.
		currentDest = path.GetChild(Random.Range(0, path.childCount));
		setIsMoving();
	}
	
	// Update is called once per frame
	void Update () {
	    
		if(isDead) return;
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 10f);
		int i = 0;
		isThretened = false;
		while(i < hitColliders.Length)
		{
			if(hitColliders[i].gameObject.name == "Crocodile")
			{
				isThretened = true;
				// Forcing isMoving true keeps the human walking after the threat ends, until the
				// next setIsMoving roll.
				isMoving = true;
				if(!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				break;
			}
			i++;
		}
		//Check nearby crocs
		GetComponent<Animator>().SetBool("isThretened", isThretened);
		if(!isThretened)
		{
			if(isMoving)
			{
				// The target keeps this object's own y, so moving and turning stay horizontal.
				Vector3 destPosition = new Vector3(currentDest.position.x, transform.position.y, currentDest.position.z);
				float move = ManSpeed  * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, destPosition, move);
				

		        Vector3 lookPos = (destPosition - transform.position).normalized;
			    var rotation = Quaternion.LookRotation(lookPos);
			    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * move * 60);

				// Arrival means within 2 units on both x and z; the next waypoint may be the same
				// child again.
				if(Mathf.Abs(transform.position.x - currentDest.position.x) < 2f)
				{
					if(Mathf.Abs(transform.position.z - currentDest.position.z) < 2f)
					{
						currentDest = path.GetChild(Random.Range(0, path.childCount));
					}
				}
			}
			else
			{
			}
		}
		else
		{
			Vector3 destPosition = new Vector3(currentDest.position.x, transform.position.y, currentDest.position.z);
			float move = 2.5f * ManSpeed  * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, destPosition, move);
			
			Vector3 lookPos = (destPosition - transform.position).normalized;
			var rotation = Quaternion.LookRotation(lookPos);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * move * 60);
				
			if(Mathf.Abs(transform.position.x - currentDest.position.x) < 2f)
			{
				if(Mathf.Abs(transform.position.z - currentDest.position.z) < 2f)
				{
					currentDest = path.GetChild(Random.Range(0, path.childCount));
				}
			}
		}
	}

	private void setIsMoving()
	{
		if(isDead)
		{
			isMoving = false;
			return;
		}
		// Values 0 to 6, so about one roll in seven makes the human stand still.
		int rnd = Random.Range(0, 7);
		if(rnd == 0)
		{
			isMoving = false;
			GetComponent<Animator>().SetBool("isMoving", false);
		}
		else
		{
			isMoving = true;
			GetComponent<Animator>().SetBool("isMoving", true);
		}

		// Reschedules itself; once isDead is set, the early return skips this line and the chain
		// ends.
		Invoke("setIsMoving", 10f);
	}

	public void Die()
	{
		isDead = true;
		transform.Rotate(90, 0, 0);
		GetComponent<Animator>().speed = 0;
		Destroy(gameObject, 5f);
	}


}
