/*
 * Destroys the bullet on any collision. If the object hit is tagged DoorGunSwitch, it opens the
 * parent DoorGun's door, with sound and a popup only when the door was closed.
 */
using UnityEngine;

public class DoorGunBullet : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "DoorGunSwitch")
        {
            if (!other.transform.parent.GetComponent<DoorGun>().doorToOpen.isOpen)
            {
                other.transform.parent.GetComponent<DoorGun>().doorToOpen.isOpen = true;
                AudioManager.Instance.playSFX("MasterDoorOpen");
                InfoPopup.instance.ShowMessage("Door Opened!", 1, 0.2f);
            }
          
        }
        Destroy(gameObject);
    }
}
