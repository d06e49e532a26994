/*
 * Animates a two-leaf door: each frame both leaves' vertical scale eases toward OpenSize or
 * ClosedSize, depending on isOpen, which switches and bullets set.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    [SerializeField]
    private Transform D1;
    [SerializeField]
    private Transform D2;
    public bool isOpen;
    public float ClosedSize;
    public float OpenSize;
    public float speed=0.4f;
   
	void Update () {
        float size = 0;
	    if(isOpen)
        {
            // Moves speed of the remaining gap each frame. At 0.4 a gap of 1 shrinks to 0.6, then
            // 0.36.
            size = Mathf.Lerp(D1.localScale.y, OpenSize, speed);
        }
        else
        {
            size = Mathf.Lerp(D1.localScale.y, ClosedSize, speed);
        }
      
        D1.localScale=new Vector3(D1.localScale.x, size, 1);
        D2.localScale = new Vector3(D2.localScale.x, size, 1);
     }
}
