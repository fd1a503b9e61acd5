/*
 * Steers a missile in two phases. First it climbs toward a point 50 units above itself for upTime
 * seconds. Then it homes on a target, turning at rate turn and speeding up by 20 units per second
 * until it reaches topSpeed. The first target is read from the HUD's currentTarget in Start; if no
 * target is held when homing begins, the nearest object tagged targets is chosen. Any collision
 * spawns the explosion and destroys the missile, and objects tagged targets take 50 damage through
 * hitBox.
 */
using UnityEngine;

public class HomingMissile : MonoBehaviour {

    public float speed;
    public float turn;
    public float upTime;
    public float topSpeed;
    public int damage;

    public GameObject currentTarget;
    GameObject[] targetList;

    /// <summary>
    /// Seconds spent climbing, compared against upTime.
    /// </summary>
    float takeOffCounter;

    bool takeOffBool; // this is used so my missile doesnt immediately target, instead takes off upwards



    public GameObject expl;
    public guiHud HUD;
    void Start()
    {
        HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
        currentTarget = HUD.currentTarget;
	}
	
	void Update()
    {
        if (!takeOffBool)
        {
            // The climb point is recomputed from the current position every frame, so it stays 50
            // units above the missile instead of being a fixed spot.
            Vector3 upAway = transform.position + new Vector3(0, 50.0f, 0);
            takeOff(upAway);
        }
        else if(currentTarget == null)
        {
            findNewTarget();
        }
        else
        {
            // A larger turn value closes the gap to the target's direction faster each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(currentTarget.transform.position - transform.position), turn * Time.deltaTime);
            transform.position += transform.forward * speed * Time.deltaTime;
            if (speed < topSpeed)
            {
                // For example, with speed 10 and topSpeed 100 it reaches the cap after 4.5
                // seconds; the last frame can carry it slightly past topSpeed.
                speed += 20.0f * Time.deltaTime;
            }
        }
	}

    void takeOff(Vector3 upAway)
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(upAway - transform.position), turn * Time.deltaTime);
        transform.position += transform.forward * speed * Time.deltaTime;

        takeOffCounter += 1.0f * Time.deltaTime;
        if (takeOffCounter > upTime)
        {
            takeOffBool = true;
        }
    }

    void findNewTarget()
    {
        GameObject[] tempTargetList = GameObject.FindGameObjectsWithTag("targets");
        // With no objects tagged targets, the missile explodes where it is.
        if (tempTargetList.Length <= 0)
        {
            Instantiate(expl, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
        targetList = GameObject.FindGameObjectsWithTag("targets");
        float distance = Mathf.Infinity;
        for (int i = 0; i < targetList.Length; i++)
        {
            // Squared distances keep the same ordering as real distances without needing a square
            // root.
            float dist = (this.transform.position - targetList[i].transform.position).sqrMagnitude;

            if (dist < distance)
            {
                distance = dist;

                currentTarget = targetList[i];
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "targets")
        {
            Instantiate(expl, transform.position, transform.rotation);
            // The hit amount is fixed at 50 here.
            collision.gameObject.GetComponent<hitBox>().damage(50);
            Destroy(this.gameObject);
        }
        else
        {
            Instantiate(expl, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
