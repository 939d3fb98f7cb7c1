/*
 * Switches its GameObject off again whenever it is enabled, so the object cannot stay active.
 */
using UnityEngine;

public class DisableOnEnable : MonoBehaviour {

    void OnEnable() {
        gameObject.SetActive(false);
    }
}
