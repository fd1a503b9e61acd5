/*
 * Draws blue Scene-view gizmo lines from each listed waypoint to every object in its Waypoint
 * connections. It draws the same lines whether or not this object is selected, so the graph stays
 * visible.
 */
using UnityEngine;

public class NavMeshCustom : MonoBehaviour {

	public GameObject[] wayPointObjectCollection;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.blue;


		foreach (GameObject wayPointObject in wayPointObjectCollection ) {
			
						// Every entry must carry a Waypoint whose connections array is set;
						// neither is checked.
						Waypoint wayPoint = wayPointObject.GetComponent<Waypoint> ();

						foreach (GameObject connection in wayPoint.connections) {

								Gizmos.color = Color.blue;
								Gizmos.DrawLine (wayPointObject.transform.position, connection.transform.position);
						}
				}
	}
	
	void OnDrawGizmosSelected() {
		Gizmos.color = Color.blue;

		foreach (GameObject wayPointObject in wayPointObjectCollection ) {
			
			Waypoint wayPoint = wayPointObject.GetComponent<Waypoint> ();
			
			foreach (GameObject connection in wayPoint.connections) {
				
				Gizmos.color = Color.blue;
				Gizmos.DrawLine (wayPointObject.transform.position, connection.transform.position);
			}
		}
	}
}
