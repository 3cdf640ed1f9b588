/*
 * Draws a laser forward from this object while the left mouse button is held, turns on its Light
 * for that time, and pushes any rigidbody the beam hits.
 */
using UnityEngine;
using System.Collections;

public class LaserScript : MonoBehaviour {
	LineRenderer line;
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer>();
		gameObject.GetComponent<Light>().enabled = false;
		line.enabled = false;
		Screen.lockCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0))
		{
			// Stopping by name before starting again each frame leaves only one FireLaser running,
			// and that one ends by itself once the button is released.
			StopCoroutine("FireLaser");
			StartCoroutine("FireLaser");
		}
	}
	
	IEnumerator FireLaser()
	{
		line.enabled = true;
		gameObject.GetComponent<Light>().enabled = true;
		while(Input.GetMouseButton(0))
		{
			Ray ray = new Ray(transform.position, transform.forward);
			line.SetPosition(0, ray.origin);	
			RaycastHit hit;
			// When nothing is hit within 100 units, the beam is drawn 50 units long.
			if(Physics.Raycast(ray, out hit, 100))
			{
				line.SetPosition(1, hit.point);
				if(hit.rigidbody)
				{
					hit.rigidbody.AddForceAtPosition(transform.forward * 500, hit.point);
				}
			}
			else
			{
				line.SetPosition(1, ray.GetPoint(50));
			}
			yield return null;
		}
		line.enabled = false;
		gameObject.GetComponent<Light>().enabled = false;
	}
}
