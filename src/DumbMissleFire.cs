/*
 * Fires missile prefabs from this object's position and rotation while the left mouse button is
 * held, limited by a fire-rate timer. Start links the tagged HUD and fills the magazine. Update
 * either advances the fire timer or, once the magazine is empty, runs the reload timer until it
 * refills. Every change to the bullet count is copied to the HUD, and each shot briefly shows the
 * muzzle flash and light.
 */
using UnityEngine;

public class DumbMissleFire : MonoBehaviour {

    public float rateOfFire;
    public int damage;
    public int magazineSize;
    public RaycastHit hitInfo;
    public int currentBulletCount;
    public float reloadTime;
    public GameObject gunFlash;
    public Light gunLight;

    public GameObject spark;
    public GameObject missle;

    public string gunName = "Machine";

    /// <summary>
    /// Seconds gathered while the trigger is held; a shot fires once this reaches rateOfFire.
    /// </summary>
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
                // The timer only advances while the button is down, so releasing it pauses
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

        Instantiate(missle, transform.position, transform.rotation);
    }

    void ReloadGun()
    {
        secReloadCounter += 1.0f * Time.deltaTime;
        if (secReloadCounter > reloadTime)
        {
            currentBulletCount = magazineSize;

            HUD.gunBulletCount = currentBulletCount;

            secReloadCounter = 0;
            // Setting the counter above rateOfFire lets the first press after a reload fire at
            // once, for example 1.2 when rateOfFire is 0.2.
            secFireCounter = rateOfFire + 1.0f;

        }
    }

    void intialize()
    {
        gunFlash.renderer.enabled = false;
        // The light's inspector intensity is saved before zeroing so that OnFlash can restore it.
        lightIntensity = gunLight.intensity;
        gunLight.intensity = 0.0f;
        HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
        HUD.gunBool = true;
        HUD.gunName = gunName;
        currentBulletCount = magazineSize;
        HUD.gunBulletCount = currentBulletCount;
        HUD.gunMagazineSize = magazineSize;
        secFireCounter = rateOfFire + 1.0f;
        HUD.laserBool = false;
    }

    void OffFlash()
    {
        gunFlash.renderer.enabled = false;
        gunLight.intensity = 0.0f;
    }

    void OnFlash()
    {
        gunFlash.renderer.enabled = true;
        gunLight.intensity = lightIntensity;
        // The flash lasts 0.019 seconds, about one to two frames at 60 frames per second, before
        // OffFlash turns it off.
        Invoke("OffFlash", 0.019f);
    }
}
