// Stand-in for NGUI's UIToggledObjects: on the toggle of its object, it activates the objects listed
// in activate and deactivates those in deactivate while the toggle is on, and the other way round
// when it goes off (a tab's panel shown by its tab).
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate;
    public List<GameObject> deactivate;

    void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        EventDelegate.Add(toggle.onChange, Toggle);
    }

    public void Toggle()
    {
        bool val = UIToggle.current.value;
        if (!enabled) return;
        foreach (GameObject go in activate) if (go != null) go.SetActive(val);
        foreach (GameObject go in deactivate) if (go != null) go.SetActive(!val);
    }
}
