/*
 * Moves a projectile straight along its forward axis at a set speed each frame. On any collision
 * it spawns the explosion and destroys itself, and objects tagged as targets also take 50 damage
 * through their hitBox.
 */
using UnityEngine;

public class DumbMissle : MonoBehaviour {

    public float speed;
    public int damage;
    public GameObject expl;
	
	void Start () 
    {
	}
	
	void Update () 
    {
        transform.position += transform.forward * speed * Time.deltaTime;
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "targets")
        {
            Instantiate(expl, transform.position, transform.rotation);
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
