/*
 * Aims an enemy's upper body at the player and takes random chance shots while it can see them,
 * sharing the result with EnemyMove through its seeing flag. The trigger callbacks detect the
 * player inside the trigger volume, check line of sight by raycast and set seeingPlayer. While
 * seeingPlayer holds, Update keeps turning toward the player and calls takeAShot each frame the
 * ray reaches them. When the player leaves or is gone, the body eases back toward lowerHalf's
 * rotation and the mover re-picks its nearest waypoint. Two flash objects and two lights pulse
 * together for each shot.
 */
using UnityEngine;

public class EnemyFiring : MonoBehaviour {

    public GameObject gunFlash;
    public GameObject gunFlash2;
    
    public Light gunLight;
    public Light gunLight2;

    public GameObject spark;

    public GameObject thePlayer;

    public GameObject lowerHalf;

    public bool gunSwitch1;
    public bool gunSwitch2;

    Quaternion origRot;
    Quaternion targetRot;

    /// <summary>
    /// True while the player counts as seen; the trigger callbacks set it, and it is cleared when
    /// the player exits or can't be found.
    /// </summary>
    bool seeingPlayer;

    /// <summary>
    /// Intensity of the first light, which OnFlash applies to both lights.
    /// </summary>
    float lightIntensity;

    public EnemyMove mover;

	// Use this for initialization
	void Start () 
    {
        origRot = transform.rotation;
        
        if (GameObject.Find("Player"))
            thePlayer = GameObject.Find("Player");
        // Player2 is checked last, so if both objects exist it becomes the target.
        if (GameObject.Find("Player2"))
            thePlayer = GameObject.Find("Player2");

        gunFlash.renderer.enabled = false;
        gunFlash2.renderer.enabled = false;
        lightIntensity = gunLight.intensity;
        gunLight.intensity = 0.0f;
        gunLight2.intensity = 0.0f;
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Looks the player up again each frame while none is held, for example after a respawn.
        if (thePlayer == null)
        {
            

            if (GameObject.Find("Player"))
                thePlayer = GameObject.Find("Player");
            if (GameObject.Find("Player2"))
                thePlayer = GameObject.Find("Player2");
        }

        if (seeingPlayer)
        {

            if (thePlayer != null)
            {
                RaycastHit hit2;
                // Inverting the bit for layer 12 makes the sight ray pass through that layer and
                // hit everything else.
                int layerMask2 = 1 << 12;
                layerMask2 = ~layerMask2;
                Physics.Raycast(transform.position,
                    thePlayer.transform.position - transform.position, out hit2,
                    Mathf.Infinity, layerMask2);
                Debug.DrawLine(transform.position, hit2.point);
                // Only when the ray's first hit sits exactly at the player's position does the
                // enemy turn and shoot; any object in between means no shot this frame.
                if (hit2.transform.position == thePlayer.transform.position)
                {
                    // Aims 8 units above the player's pivot.
                    targetRot = Quaternion.LookRotation(thePlayer.transform.position + new Vector3(0, 8, 0) - transform.position);
                    seeingPlayer = true;
                    mover.seeing = true;
                    // Slerp by 3 times deltaTime eases toward the target instead of snapping; at
                    // 60 frames per second each frame covers about 5% of the remaining angle.
                    transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, 3.0f * Time.deltaTime);

                    takeAShot();
                }
             
                
        }
            else
            {
                
                // With the player gone, the upper body settles to lowerHalf's facing, and movement
                // falls back to patrolling from the nearest waypoint.
                targetRot = lowerHalf.transform.rotation;
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, 3.0f * Time.deltaTime);
                    mover.seeing = false;
                    seeingPlayer = false;

                    mover.getNearest();

                
            }

        }
        else
        {
            Debug.Log("It died");
            targetRot = lowerHalf.transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, 3.0f * Time.deltaTime);
        }
	}

    /// <summary>
    /// Entering only marks the player as seen; the line-of-sight raycast happens in OnTriggerStay
    /// and Update.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (thePlayer != null && other.tag == "Player")
        {
                targetRot = Quaternion.LookRotation(thePlayer.transform.position - transform.position);
                seeingPlayer = true;
            mover.seeing = true;

        }

        

    }

    void OnTriggerStay(Collider other)
    {
        RaycastHit hit;
        int layerMask = 1 << 12;
        layerMask = ~layerMask;


        

        if (thePlayer != null && other.tag == "Player")
        {
            Physics.Raycast(transform.position,
                                thePlayer.transform.position - transform.position, out hit,
                                 Mathf.Infinity, layerMask);
            Debug.DrawLine(transform.position, hit.point);
            // Uses the same first-hit position test as Update, so the enemy is seen as spotting
            // the player only when nothing stands between them.
            if (hit.transform.position == thePlayer.transform.position)
            {
                targetRot = Quaternion.LookRotation(thePlayer.transform.position - transform.position);
                seeingPlayer = true;
                mover.seeing = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        

        if (other.tag == "Player")
        {
            Debug.Log("yuppers");
            // Returns the aim goal to the rotation captured in Start.
            targetRot = origRot;
            seeingPlayer = false;
            mover.seeing = false;
            mover.getNearest();
        }

        
    }

    void takeAShot()
    {
        
       // Shots are taken only while both gunSwitch flags are false.
       if(gunSwitch1 == false && gunSwitch2 == false)
       {
        // Integer Random.Range excludes its upper bound, so this draws 0 to 100. Values 0 to 9
        // (about 10%) flash, and 0 to 4 (about 5%) also deal 1 to 6 damage, since Range(1, 7)
        // excludes 7.
        int random = Random.Range(0, 101);
        if (random < 10)
        {
            OnFlash();

            if (random < 5)
            {
                int damageDip = Random.Range(1, 7);

                thePlayer.GetComponent<PlayerHealth>().takeDamage(damageDip, 5);
            }
        }

        
       }
    }

    void OffFlash()
    {
        gunFlash.renderer.enabled = false;
        gunFlash2.renderer.enabled = false;
        gunLight.intensity = 0.0f;
        gunLight2.intensity = 0.0f;
    }

    void OnFlash()
    {
        gunFlash.renderer.enabled = true;
        gunLight.intensity = lightIntensity;
        gunFlash2.renderer.enabled = true;
        gunLight2.intensity = lightIntensity;
        Invoke("OffFlash", 0.019f);
    }
}
