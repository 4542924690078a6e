/*
 * Marks a crocodile as swimming while it is inside this trigger volume and clears the flag when it
 * leaves.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "human")
		{
		}
		if(col.gameObject.name == "Crocodile")
		{
			// Objects are matched by exact GameObject name, and the result of GetComponent is used
			// directly, so the object must carry a CrocodileScript.
			col.gameObject.GetComponent<CrocodileScript>().isSwining = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "human")
		{
		}
		if(col.gameObject.name == "Crocodile")
		{
			col.gameObject.GetComponent<CrocodileScript>().isSwining = false;
		}
	}

	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.name == "human")
		{
		}
		if(col.gameObject.name == "Crocodile")
		{
			// Setting the flag again on every stay frame keeps it true even if something else
			// cleared it while the crocodile is inside.
			col.gameObject.GetComponent<CrocodileScript>().isSwining = true;
		}
	}
}
