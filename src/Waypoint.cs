using UnityEngine;

public class Waypoint : MonoBehaviour {

	public GameObject[] connections;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Shows only this waypoint's links, in white, when it is selected.
	/// </summary>
	void OnDrawGizmosSelected () {
		if (connections != null) {
			foreach (GameObject connection in connections) {
				Gizmos.color = Color.white;
				// Each connection must be set; an empty slot throws here.
				Gizmos.DrawLine(this.transform.position, connection.transform.position);
			}
		}
		
	}
}
