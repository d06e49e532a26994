/*
 * Player-held laser gun. Each frame it rotates armPivit by the vertical look axis, clamps the
 * angle between minGunRotation and maxGunRotation, and loops a movement sound while that axis is
 * nonzero. On Fire1 it fires only when InputManager's gun toggle is on. Aiming and shooting also
 * advance the Totorial6 steps when those flags are set.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class Gun : MonoBehaviour
{
    public static bool aim;
    public static Gun Instance = null;
    [SerializeField]
    private Transform armPivit;
    [SerializeField]
    private GameObject bulletPrefab;
    [SerializeField]
    public Transform firePoint;
    [SerializeField]
    private ParticleSystem muzzleParticle;
    [SerializeField]
    private float GunRotationSpeed = 1;
    [SerializeField]
    private float maxGunRotation = 186;
    [SerializeField]
    private float minGunRotation = 8;
    [SerializeField]
    private float shootingForce = 10;
    [SerializeField]
    private AudioSource gunMoveSound;
    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
     
        //tap input
        if (CrossPlatformInputManager.GetButtonDown("Fire1") && InputManager.instance.GunToogle )
        {
           
                Shoot();
        }


        //controling gun
        armPivit.Rotate(new Vector3(0, 0, (GunRotationSpeed * Time.deltaTime * CrossPlatformInputManager.GetAxis("Mouse Y"))),Space.Self);
        // eulerAngles.z reads back in 0 to 360, so a result of 200 is set to 186. A slightly
        // negative angle reads near 360 and is also clamped to maxGunRotation.
        armPivit.localRotation = Quaternion.Euler(0, 0, Mathf.Clamp(armPivit.localRotation.eulerAngles.z, minGunRotation, maxGunRotation));
       
        // Any nonzero axis value counts as moving. The sound stops on the first frame the axis is
        // zero.
        if(Mathf.Abs(CrossPlatformInputManager.GetAxis("Mouse Y")) > 0)
        {
            if (Totorial6.totorial6_2)
                Totorial6.Instance.totorial6_3Start();
            
            if(!gunMoveSound.isPlaying)
                gunMoveSound.Play();
        }

        else
        {
            if (gunMoveSound.isPlaying)
                gunMoveSound.Stop();
        }
       
    }

  

 
    void Shoot()
    {
        AudioManager.Instance.playSFX("LazerShot");
        GameObject currentBullet = Instantiate(bulletPrefab, firePoint.position, Quaternion.identity);
        // Fires along -firePoint.up, the opposite sign from DoorGun and EnemyGun.
        currentBullet.GetComponent<Rigidbody2D>().AddForce((-firePoint.up) * shootingForce, ForceMode2D.Impulse);
        if(Totorial6.totorial6_3)
            Totorial6.Instance.finishTotorial();

    }
    
   
}
