/*
 * A bounce pad. When the player collides with it, it applies an impulse of force along the tile's
 * up axis, then blocks further bounces for 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class jumpTile : MonoBehaviour {
    public float force;
    public bool autoForce = true;
    /// <summary>
    /// Static, so the 0.2 second lockout is shared by every jump tile, not kept per tile.
    /// </summary>
    public static bool jumpOn = false;
    void Start()
    {
        jumpOn = false;
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag=="Player" && !jumpOn)
        {
            jumpOn = true;
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up*force,ForceMode2D.Impulse);
            StartCoroutine(GoGreen());
        }
    }

    IEnumerator GoGreen()
    {
        yield return new WaitForSeconds(0.2f);
        jumpOn = false;
    }
}
