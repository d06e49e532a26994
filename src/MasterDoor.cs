using UnityEngine;

public class MasterDoor : MonoBehaviour {
    /// <summary>
    /// Set by DoorKey when the level's last key is collected.
    /// </summary>
    public static bool isOpen;

    void Start()
    {
        isOpen = false;
    }

    void Update()
    {
        // The open door is hidden, so the robot can pass.
        if (isOpen)
            gameObject.SetActive(false);
    }
}
