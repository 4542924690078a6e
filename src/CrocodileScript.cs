using UnityEngine;

public class CrocodileScript : MonoBehaviour {

	// Set by WaterScript while the crocodile is in the water.
	public bool isSwining;
}
