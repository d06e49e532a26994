/*
 * A bullet that destroys itself on its first collision with anything.
 */
using UnityEngine;

public class enemyBullet : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(gameObject); 
    }
}
