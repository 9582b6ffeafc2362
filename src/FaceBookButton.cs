/*
 * Opens a Facebook page when a pointer is released over this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FaceBookButton : MonoBehaviour ,IPointerUpHandler {
    public FaceBookButton() {
    }
    public void OnPointerUp(PointerEventData eventData) {      
        Application.OpenURL("https://www.facebook.com/example.studio");
    }
}
