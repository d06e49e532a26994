/*
 * Lets the player carry one Block. Each frame it casts a ray forward from PickableItemPos, and on
 * Use it either picks up a Block hit within itemPickingDistance or drops the held one. A held item
 * is parented under PickableItemPos, its collider is turned off, its body is made kinematic, and
 * it is snapped to that point every frame. The static Itempicked flag records the carrying state,
 * and turning Use off forces a drop.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ItemPicker : MonoBehaviour {

    [SerializeField]
    private LayerMask rayLayer;
    [SerializeField]
    private Transform PickableItemPos;
    [SerializeField]
    private float itemPickingDistance = 10;
    public static ItemPicker Instance;
    private GameObject pickedItem;
    public static bool Itempicked=false;

	void Awake () {
        // Statics keep their values across scene loads, so the flag is cleared for each new level.
        Itempicked = false;
        Instance = this;

    }
	
	
	void Update () {
        // The ray only tests colliders in rayLayer. Its result matters only on a Use press with
        // nothing held.
        RaycastHit2D hit= Physics2D.Raycast(PickableItemPos.position,PickableItemPos.right,itemPickingDistance,rayLayer);
        if(Itempicked)
        {
            pickedItem.transform.position = PickableItemPos.position;
            pickedItem.transform.rotation = PickableItemPos.rotation;
          
        }
        if (InputManager.instance.UseToogle && CrossPlatformInputManager.GetButtonDown("Use"))
            {
           
                if (!Itempicked)
                {
                    // A hit on anything not tagged Block is ignored.
                    if (hit.collider!=null && hit.collider.gameObject.tag=="Block")
                    {
                        pickedItem = hit.collider.gameObject;
                        PickItem(pickedItem);
                    }
                }
                else
                {
                    if(pickedItem != null)
                    DropItem(pickedItem);
                }

            if ( Totorial4.Totorial4_1 && Totorial4.Instance!=null)
                Totorial4.Instance.GotItbtn();
            }
        
        if(InputManager.instance.UseToogle==false &&Itempicked)
        {
            // Drops child 0 of PickableItemPos, which is where PickItem parented the carried item.
            DropItem(PickableItemPos.GetChild(0).gameObject);
        }
	}
	
	public void PickItem(GameObject item)
    {
        item.transform.position = PickableItemPos.position;
        item.transform.rotation = PickableItemPos.rotation;
        item.transform.parent = PickableItemPos;
        // With its collider off, the carried block neither pushes the player nor blocks the ray.
        // Kinematic keeps gravity and forces from moving it.
        item.GetComponent<Collider2D>().enabled=false;
        item.GetComponent<Rigidbody2D>().isKinematic = true;
        Itempicked = true;
    }

    public void DropItem(GameObject item)
    {
        item.GetComponent<Collider2D>().enabled = true;
        item.GetComponent<Rigidbody2D>().isKinematic = false;
        // Detaching hands the item back to the re-enabled physics at its current position.
        item.transform.parent= null;
        Itempicked = false;
    }
}
