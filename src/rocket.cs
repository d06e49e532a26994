/*
 * Holds only a static finish flag; the component adds no behaviour.
 */
using UnityEngine;

public class rocket : MonoBehaviour {
    public static bool finish;
}
