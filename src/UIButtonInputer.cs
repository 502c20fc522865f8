/*
 * Lets other code poll whether this UI element is held: pointer down sets isPressed and pointer up
 * clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonInputer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
{
    public bool isPressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPressed = false;
    }
}
