// Stand-in for NGUI's UIEventTrigger: the EventDelegate lists a prefab wires to a touch on its object,
// run from the messages UICamera sends (OnPress with true, then false, and OnClick) with
// UIEventTrigger.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public static UIEventTrigger current;

    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnPress(bool pressed) { Execute(pressed ? onPress : onRelease); }

    void OnClick() { Execute(onClick); }

    void Execute(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = null; }
    }
}
