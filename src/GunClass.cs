/*
 * Fires a hitscan gun while the left mouse button is held, limited by a fire-rate timer. When the
 * magazine runs dry it reloads automatically after reloadTime, keeping the HUD's name, count and
 * magazine size in step. Each shot casts a ray along the main camera's view, starting 35 units
 * ahead of it and ignoring layer 11. Hit targets take 10 damage through hitBox, and sparks spawn
 * at the hit point. Two flash renderers and two lights pulse together for each shot.
 */
using UnityEngine;

public class GunClass : MonoBehaviour {

    public float rateOfFire;
    public int damage;
    public int magazineSize;
    public RaycastHit hitInfo;
    public int currentBulletCount;
    public float reloadTime;
    public GameObject gunFlash;
    public GameObject gunFlash2;
    public Light gunLight;
    public Light gunLight2;

    public GameObject spark;


    public string gunName = "Machine";

    float secFireCounter = 1.0f;
    float secReloadCounter;

    float lightIntensity;

    public guiHud HUD;

    void Start()
    {
        intialize();
    }

    void Update()
    {
        if (currentBulletCount > 0)
        {
            if (Input.GetKey(KeyCode.Mouse0))
            {
                // The timer only advances while the button is held, so releasing it pauses
                // progress toward the next shot.
                secFireCounter += 1.0f * Time.deltaTime;
                if (secFireCounter >= rateOfFire)
                {
                    FireGun();
                }
            }
            
        }
        else
        {
            ReloadGun();
        }
	

    }

    void FireGun()
    {
        currentBulletCount--;
        OnFlash();

        HUD.gunBulletCount = currentBulletCount;

        secFireCounter = 0;
        // Inverting the bit for layer 11 lets the ray hit every layer except 11.
        int layerMask = ~(1 << 11);
        // Because the ray starts 35 units in front of the camera, nothing in that first stretch
        // can be hit.
        Vector3 forward = Camera.main.transform.position + Camera.main.transform.forward * 35.0f;

        if (Physics.Raycast(forward, Camera.main.transform.forward, out hitInfo, Mathf.Infinity, layerMask))
        {
            Debug.DrawLine(forward, hitInfo.point, Color.red);
            
            // A target hit spawns two sparks: one here with the gun's rotation, and the one below
            // facing away from the gun.
            if (hitInfo.transform.tag == "targets")
            {
                hitInfo.transform.gameObject.GetComponent<hitBox>().damage(10);
                Instantiate(spark, hitInfo.point, transform.rotation);
            }
            Instantiate(spark, hitInfo.point, Quaternion.LookRotation(hitInfo.point - transform.position));
        }
    }

    void ReloadGun()
    {
        secReloadCounter += 1.0f * Time.deltaTime;
        if (secReloadCounter > reloadTime)
        {
            currentBulletCount = magazineSize;

            HUD.gunBulletCount = currentBulletCount;

            secReloadCounter = 0;
            // Setting the counter above rateOfFire means the next press fires immediately after a
            // reload.
            secFireCounter = rateOfFire + 1.0f;

        }
    }

    void intialize()
    {
        gunFlash.renderer.enabled = false;
        gunFlash2.renderer.enabled = false;
        // Only the first light's intensity is saved, and OnFlash applies it to both lights.
        lightIntensity = gunLight.intensity;
        gunLight.intensity = 0.0f;
        gunLight2.intensity = 0.0f;
        HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
        HUD.gunBool = true;
        HUD.gunName = gunName;
        currentBulletCount = magazineSize;
        HUD.gunBulletCount = currentBulletCount;
        HUD.gunMagazineSize = magazineSize;
        // Starting above rateOfFire makes the very first press fire at once.
        secFireCounter = rateOfFire + 1.0f;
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
