/*
 * A key that counts itself into Constants.KeyCount on the first player touch, updates the HUD and
 * opens MasterDoor once the level's required count is reached.
 */
using UnityEngine;
public class DoorKey : MonoBehaviour{
    private bool once=false;
    void OnTriggerEnter2D(Collider2D other)
    {
        // Destroy only takes effect at the end of the frame, so this guard stops a second trigger
        // from counting the key twice.
        if(once)
        {
            return;
        }
        if (other.tag == "Player")
        {
            once = true;
            Constants.KeyCount++;
            HudMenuHandler.Instance.UpdateKeyCount();
            AudioManager.Instance.playSFX("CoinCollect");
            if (Constants.KeyCount==Constants.KeysPerLevel[Constants.CurrentLevel])
            {
                MasterDoor.isOpen = true;
                AudioManager.Instance.playSFX("MasterDoorOpen");
                InfoPopup.instance.ShowMessage("Master Door Opened!",0.6f,0.2f);
            }
            Destroy(gameObject);
        }
    }
}
