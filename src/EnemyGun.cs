/*
 * Shoots bulletPrefab from FirePoint along its up axis every shootingRate seconds. The coroutine
 * starts a fresh copy after each shot, so firing repeats until the object is deactivated or
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class EnemyGun : MonoBehaviour {
    [SerializeField]
    private Transform FirePoint;

    public GameObject bulletPrefab;
    public float shootingForce = 2f;
    public float shootingRate = 1f;
    public float TTL_forBullete = 5f;

    void Start()
    {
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
        GameObject currentBullet = Instantiate(bulletPrefab, FirePoint.position, Quaternion.identity);
        // Destroy is deferred, so scheduling it before AddForce still lets the impulse apply. The
        // bullet lasts at most TTL_forBullete seconds.
        Destroy(currentBullet, TTL_forBullete);
        currentBullet.GetComponent<Rigidbody2D>().AddForce(FirePoint.up * shootingForce, ForceMode2D.Impulse);
    }
}
