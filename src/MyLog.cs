/*
 * Writes a debug console line wrapped in a rich-text color tag, picking from three colors with
 * blue as the default.
 */
using UnityEngine;

public class MyLog
{
    public enum LogColor { red, blue, yellow };

    public static void DebugLog(string content, LogColor logcolor = LogColor.blue) {
        string curColor = string.Empty;
        switch (logcolor) {
            case LogColor.red:
                curColor = "FF0000FF";
                break;
            case LogColor.blue:
                curColor = "0000FFFF";
                break;
            case LogColor.yellow:
                curColor = "FFED00FF";
                break;
        }
        // Example: "hi" in yellow logs as <color=#FFED00FF>hi</color>.
        Debug.LogFormat("<color=#{0}>{1}</color>", curColor, content);
    }
}
