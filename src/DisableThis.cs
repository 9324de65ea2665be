/*
 * Deactivates the attached game object, or its parent instead, hiding it and everything under it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableThis : MonoBehaviour {
    
    public void DisableObject() {
        gameObject.SetActive( false );
    }

    public void DisableObjectParent() {
        // Assumes this object has a parent transform.
        transform.parent.gameObject.SetActive( false );
    }

}
