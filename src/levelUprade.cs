/*
 * A component whose OnEnable has an empty body, so enabling it runs no code of its own.
 */
using UnityEngine;

public class levelUprade : MonoBehaviour {
    

    void OnEnable()
    {
    }
}
