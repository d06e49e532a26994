/*
 * Fires bulletPrefab from Gun every shootingRate seconds, using a coroutine that starts a new copy
 * of itself after each shot. The switch that DoorGunBullet checks is a child of this object, and
 * the bullet reaches doorToOpen through that parent.
 */
using UnityEngine;
using System.Collections;

public class DoorGun : MonoBehaviour {
    [SerializeField]
    private Transform Gun;
    [SerializeField]
    private Transform Switch;

    [SerializeField]
    public Door doorToOpen;
    public GameObject bulletPrefab;
    public float shootingForce = 2f;
    public float shootingRate = 1f;
    public float TTL_forBullete = 5f;
  
	void Start () {
        StartCoroutine(shooting());
	}

    IEnumerator shooting()
    {
        yield return new WaitForSeconds(shootingRate);
        Shoot();
        StartCoroutine(shooting());
    }

    void Shoot()
    {
        GameObject currentBullet=Instantiate(bulletPrefab, Gun.position, Quaternion.identity);
        // Each bullet is destroyed after TTL_forBullete seconds even if it hits nothing. The
        // impulse goes along Gun's up axis, so the barrel's rotation sets the direction.
        Destroy(currentBullet, TTL_forBullete);
        currentBullet.GetComponent<Rigidbody2D>().AddForce(Gun.up*shootingForce, ForceMode2D.Impulse);
    }
}
