/*
 * Plays the "ButtonSelect" sound through Fabric's event manager, on the manager's own GameObject,
 * whenever the pointer enters this button or the event system selects it, so mouse hover and
 * navigation sound the same.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.EventSystems;
using Fabric;

public class MainMenuButton : MonoBehaviour, IPointerEnterHandler, ISelectHandler {

    public void OnPointerEnter(PointerEventData data){
        Fabric.EventManager.Instance.PostEvent("ButtonSelect", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
    }


    public void OnSelect(BaseEventData data) {
        Fabric.EventManager.Instance.PostEvent("ButtonSelect", EventAction.PlaySound, null, Fabric.EventManager.Instance.gameObject);
    }
}
