/*
 * Flies the camera through its fly points at speed, facing the point it flies to, and from the
 * last point back to the first.
 */
using UnityEngine;

public class CameraFly : MonoBehaviour {

    public GameObject[] flypoints;

    public float speed;

    private GameObject currentTarget;

    private int curNum;
	
	void Start () 
    {
        currentTarget = flypoints[0];
	}
	
	void Update()
    {
        transform.rotation = Quaternion.LookRotation(currentTarget.transform.position - transform.position);
        transform.position = Vector3.MoveTowards(transform.position, currentTarget.transform.position, speed * Time.deltaTime);
        if (transform.position == currentTarget.transform.position)
        {
            curNum = (curNum + 1) % flypoints.Length;
            currentTarget = flypoints[curNum];
        }
    }
}
