/*
 * Holds fly points, a speed and target state, but Start and Update do nothing yet.
 */
using UnityEngine;

public class CameraFly : MonoBehaviour {

    public GameObject[] flypoints;

    public float speed;

    private GameObject currentTarget;

    private int curNum;
	
	void Start () 
    {
	}
	
	void Update()
    {
    }
}
