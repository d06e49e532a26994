/*
 * A pressure plate. While a Player or Block stays in its trigger, it holds doorToOpen open and
 * eases its own height toward OpenSize. An exit closes the door and eases the plate back toward
 * ClosedSize.
 */
using UnityEngine;

public class DoorSwitch : MonoBehaviour {
    public Door doorToOpen;
    private bool isPressed;
    public float ClosedSize;
    public float OpenSize;
    private float pressSpeed = 0.4f;

    void OnTriggerStay2D(Collider2D other)
    {
    
        if (other.tag == "Player"|| other.tag == "Block")
        {
            isPressed = true;
            doorToOpen.isOpen = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
       

        // Any one tagged object leaving closes the door, even if another is still on the plate.
        // OnTriggerStay2D then reopens it on the next physics step.
        if (other.tag == "Player" || other.tag == "Block")
        {
            doorToOpen.isOpen = false;
            isPressed = false;
        }
    }

    void Update()
    {
        float size = 0;
        if (isPressed)
        {
            size = Mathf.Lerp(transform.localScale.y, OpenSize, pressSpeed);
        }
        else
        {
            size = Mathf.Lerp(transform.localScale.y, ClosedSize, pressSpeed);
        }

        transform.localScale = new Vector3(transform.localScale.x, size, 1);
    }
}
