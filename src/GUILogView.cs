/*
 * Draws an on-screen log console with IMGUI. A button shows a window of stored entries, with
 * toggles for each log type and a vertical slider for paging. AddData keeps every entry in
 * cellList and copies those of enabled types into showList, which is what gets drawn. The toggles
 * change inside OnGUI, so Update compares them with the values seen last time and rebuilds
 * showList whenever any changed.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Text;

/// <summary>
/// Holds one log message with its stack trace and Unity log type.
/// </summary>
public class GUILogData
{
    public LogType type;
    public string logString;
    public string stackString;

    public GUILogData(string _logStr, string _stackStr, LogType _type)
    {
        type = _type;
        logString = _logStr;
        stackString = _stackStr;
    }
}

public class GUILogView : MonoBehaviour
{
    private bool ifShowWindow = false;
    private float barValue = 0;

    /// <summary>
    /// Toggle values as last seen by ExamChange; any mismatch with the ifShow flags triggers a
    /// rebuild of showList.
    /// </summary>
    private bool logStatus = false;
    private bool warningStatus = false;
    private bool errorStatus = false;
    private bool otherStatus = false;

    int maxCount = 10;

    private GUISkin style;

    StringBuilder strBuilder = new StringBuilder();
    /// <summary>
    /// These rects are computed from the screen size when the component is created and do not
    /// follow later resolution changes.
    /// </summary>
    Rect windowRect = new Rect(0, Screen.height / 10, Screen.width - 50, Screen.height - Screen.height / 10 - 20);
    Rect ScrollRect = new Rect(Screen.width - 50, Screen.height / 10, 50, Screen.height - Screen.height / 10 - 50);
    Rect btnRect = new Rect(Screen.width - Screen.width / 3, 10, Screen.width / 5, Screen.height / 10);

    Rect toggleLog = new Rect(Screen.width / 4, 10, 100, Screen.height / 10);
    Rect toggleWarning = new Rect(Screen.width / 4 + 100, 10, 100, Screen.height / 10);
    Rect toggleError = new Rect(Screen.width / 4 + 200, 10, 100, Screen.height / 10);
    Rect toggleOther = new Rect(Screen.width / 4 + 300, 10, 100, Screen.height / 10);

    List<GUILogData> cellList = new List<GUILogData>();
    List<GUILogData> showList = new List<GUILogData>();

    private bool ifShowLog = true;
    private bool ifShowWarning = true;
    private bool ifShowError = true;
    private bool ifShowOther = true;

    private GUIStyle fontStyleWhite = new GUIStyle();
    private GUIStyle fontStyleYellow = new GUIStyle();

    void Start()
    {
        UpdateToggleStatus();

        style = Resources.Load<GUISkin>("UI/Layout/GUISkin/LogViewGUISkin");
        fontStyleWhite.normal.background = null;
        fontStyleWhite.fontSize = 40;
        fontStyleWhite.normal.textColor = Color.white;

        fontStyleYellow.normal.background = null;
        fontStyleYellow.fontSize = 30;
        fontStyleYellow.normal.textColor = Color.yellow;
    }

    void Update()
    {
        ExamChange();
    }

    void OnGUI()
    {
        if (GUI.Button(btnRect, "ShowConsole"))
        {
            ifShowWindow = !ifShowWindow;
        }
        if (ifShowWindow)
        {
            GUI.Window(0, windowRect, DrawWindow, "Console");

            ifShowLog = GUI.Toggle(toggleLog, ifShowLog, "Log");
            ifShowWarning = GUI.Toggle(toggleWarning, ifShowWarning, "Warning");
            ifShowError = GUI.Toggle(toggleError, ifShowError, "Error");
            ifShowOther = GUI.Toggle(toggleOther, ifShowOther, "other");

            // The slider runs from 0 to the number of shown entries, with a floor of 1 so its
            // range is never empty.
            barValue = GUI.VerticalSlider(ScrollRect, barValue, 0, Mathf.Max(showList.Count, 1), style.verticalSlider, style.verticalSliderThumb);
        }
    }

    private void DrawWindow(int windowID)
    {
        int realValue = Mathf.RoundToInt(barValue);
        // Example: with 25 shown entries and the slider at 20.4, rows 20 to 24 are drawn. With no
        // entries, end is -1 and nothing is drawn.
        int end = Mathf.Min(realValue + maxCount - 1, showList.Count - 1);
        ShowLabel(realValue, end);
    }

    private void ShowLabel(int start, int end)
    {
        for (int i = start; i <= end; i++)
        {
            GUILayout.Label(InsertLineBreak(showList[i].logString), fontStyleWhite);
            // Only the first entry on the page shows its stack trace.
            if (i == start)
            {
                GUILayout.Label(InsertLineBreak(showList[i].stackString), fontStyleYellow);
            }
        }
    }


    string InsertLineBreak(string str)
    {
        // Longer strings get a newline after the first space or slash once more than 50 characters
        // have passed since the last break. For example, a 70-character line with a space at
        // position 55 breaks there.
        if (str.Length <= 65)
            return str;

        strBuilder.Length = 0;
        int charCount = 0;

        foreach (char c in str)
        {
            charCount++;
            if (charCount > 50)
            {
                if (c == ' ' || c == '/')
                {
                    strBuilder.Append(c.ToString() + "\n");
                    charCount = 0;
                    continue;
                }
            }
            if (c == '\n')
                charCount = 0;

            strBuilder.Append(c.ToString());
        }

        return strBuilder.ToString();
    }

    public void AddData(string strLog, string strStack, LogType type)
    {
        GUILogData logData = new GUILogData(strLog, strStack, type);

        cellList.Add(logData);
        // A new entry goes straight into showList if its type is enabled, so no rebuild is needed.
        SwitchAndAddCell(logData);
    }

    void ExamChange()
    {
        if (logStatus != ifShowLog || warningStatus != ifShowWarning || errorStatus != ifShowError || otherStatus != ifShowOther)
        {
            UpdateToggleStatus();
            showList.Clear();
            for (int i = 0; i < cellList.Count; i++)
            {
                SwitchAndAddCell(cellList[i]);
            }
        }
    }

    void UpdateToggleStatus()
    {
        logStatus = ifShowLog;
        warningStatus = ifShowWarning;
        errorStatus = ifShowError;
        otherStatus = ifShowOther;
    }

    private void SwitchAndAddCell(GUILogData cell)
    {
        switch (cell.type)
        {
            case LogType.Log:
                if (ifShowLog)
                {
                    showList.Add(cell);
                }
                break;
            case LogType.Warning:
                if (ifShowWarning)
                {
                    showList.Add(cell);
                }
                break;
            case LogType.Error:
                if (ifShowError)
                {
                    showList.Add(cell);
                }
                break;
            // Every type other than Log, Warning and Error, such as Assert and Exception, falls
            // under the "other" toggle.
            default:
                if (ifShowOther)
                {
                    showList.Add(cell);
                }
                break;
        }
    }

}
