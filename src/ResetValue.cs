/*
 * Snaps GearSystem's gear slider back to 2 whenever a press on this element is released, so the
 * control springs back.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ResetValue : MonoBehaviour ,  IPointerUpHandler{
	public void OnPointerUp (PointerEventData eventdata){
        Debug.Log("OnpointerUp"+GearSystem.Instance.gearSlider.value);
        print("Slider Up Controls ading here");
        // Make Slider middle on OnpointerEnd
		GearSystem.Instance.gearSlider.value = 2.0f;
    }
}
