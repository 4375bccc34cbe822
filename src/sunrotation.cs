using UnityEngine;

public class sunrotation : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Orbits the world origin about the Y axis at 1 degree per second, scaled by time, so it
		// stops while the time scale is 0.
		transform.RotateAround(Vector3.zero, Vector3.up, 1f * Time.deltaTime);

	}
}
