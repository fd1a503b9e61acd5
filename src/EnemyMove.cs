/*
 * Moves an enemy with a CharacterController, either chasing the player while seeing is set
 * (EnemyFiring sets it) or walking a waypoint network taken from the object tagged navMeshtag.
 * Patrol starts at the nearest visible waypoint chosen by getNearest. Each time the enemy comes
 * within 5 units of its goal, getNext picks a random connection of the current waypoint. Both
 * modes turn smoothly toward their goal, move forward at speed with a small downward term and play
 * the leg animation.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {

    private CharacterController controller;
    private CharacterMotor motor;

    public GameObject curWaypoint;
    /// <summary>
    /// Position walked toward while patrolling; only getNearest and getNext set it.
    /// </summary>
    Vector3 curTarget;

    NavMeshCustom navmesh;

    private float gravity = 20;
    public float speed = 20;

    public Animation legAwesome;

    GameObject thePlayer;

    /// <summary>
    /// Number of connections on the current waypoint, counted in getNext before picking one.
    /// </summary>
    public int chances;

    public bool seeing;


	// Use this for initialization
	void Start () 
    {
        controller = GetComponent<CharacterController>();
        motor = GetComponent<CharacterMotor>();

        navmesh = GameObject.FindGameObjectWithTag("navMeshtag").GetComponent<NavMeshCustom>();

        
        // Runs before the player lookup, so it only needs the navmesh found just above.
        getNearest();

        if (GameObject.Find("Player"))
            thePlayer = GameObject.Find("Player");
        if (GameObject.Find("Player2"))
            thePlayer = GameObject.Find("Player2");
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (thePlayer == null)
        {
            

            if (GameObject.Find("Player"))
                thePlayer = GameObject.Find("Player");
            if (GameObject.Find("Player2"))
                thePlayer = GameObject.Find("Player2");
        }

        
        if (seeing)
        {
            if (thePlayer != null)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(thePlayer.transform.position - transform.position), 3.0f * Time.deltaTime);

                Vector3 moveDirection2 = Vector3.zero;
                // Transforming a zero vector leaves it at zero, so the move direction comes
                // entirely from transform.forward.
                moveDirection2 = transform.TransformDirection(moveDirection2);
                moveDirection2 += (transform.forward * speed);
                // Gravity is scaled by deltaTime here, and the whole vector is scaled again in
                // Move, so at 60 frames per second the downward step is about 20/60/60 ≈ 0.0056
                // units per frame.
                moveDirection2.y -= gravity * Time.deltaTime;
                controller.Move(moveDirection2 * Time.deltaTime);

                legAwesome.Play();
            }
        }

        else if (!seeing || thePlayer == null)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(curTarget - transform.position), 3.0f * Time.deltaTime);


            Vector3 moveDirection = Vector3.zero;
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection += (transform.forward * speed);
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);

            legAwesome.Play();

            // The 5-unit radius counts as arriving at a waypoint and triggers choosing the next
            // one.
            if (Vector3.Distance(transform.position, curTarget) < 5.0f)
            {
                getNext();
            }
        }

        
	}

    public void getNearest()
    {
        // Starts from the first waypoint as the default choice, so the collection must not be
        // empty.
        Vector3 nearestPoint = navmesh.wayPointObjectCollection[0].transform.position;
        curWaypoint = navmesh.wayPointObjectCollection[0];

        foreach (GameObject obj in navmesh.wayPointObjectCollection)
        {
            // A waypoint replaces the current best only if it is nearer and a ray ignoring layer
            // 12 first hits the waypoint itself, so a nearer waypoint behind a wall is skipped.
            if (Vector3.Distance(transform.position, obj.transform.position) <
                Vector3.Distance(transform.position, nearestPoint))
            {
                RaycastHit hit;
                int layerMask = 1 << 12;
                layerMask = ~layerMask;
                Physics.Raycast(transform.position,
                               obj.transform.position - transform.position, out hit,
                                Mathf.Infinity, layerMask);

                if (hit.transform.position == obj.transform.position)
                {

                    nearestPoint = obj.transform.position;
                    curWaypoint = obj;
                }
            }
        }

        curTarget = nearestPoint;
    }

    void getNext()
    {
        chances = 0;

        Waypoint tempWay = curWaypoint.GetComponent<Waypoint>(); // have to access the current waypoint's connections
        foreach (GameObject obj in tempWay.connections) // loop through them and increment chances var, which is
        {
            chances++; // correspondent to the size of the waypoint connections list
        }
        
        // Integer Random.Range excludes its upper bound, so with 3 connections the index is 0, 1
        // or 2.
        curWaypoint = tempWay.connections[Random.Range(0, chances)]; //pick the next random last waypoint
        curTarget = curWaypoint.transform.position;

    }
}
