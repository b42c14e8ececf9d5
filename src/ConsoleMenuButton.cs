using UnityEngine;

/// <summary>
/// A side button of the console; the one that leads to the chat state shows the unread count.
/// </summary>
public class ConsoleMenuButton : MonoBehaviour
{
    public UILabel lblCount;
    public GameObject objCount;

    public void SetData(int count)
    {
        objCount.SetActive(count > 0);
        lblCount.text = count.ToString();
    }
}
