// The host's commands: the native app's UnitySendMessage lines, the gaze pointer's clicks, the
// gaze and head, OnGUI buttons, keys, and a print of what the screen shows.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void Run(string line)
    {
        // Split with a limit of 3 keeps everything after the second space together in parts[2].
        // For example, "Obj Method a b c" gives ["Obj", "Method", "a b c"]. rest is the whole line
        // after the first word, used as a path or name by most cases.
        string[] parts = line.Trim().Split(' ', 3);
        string rest = line.Trim().Substring(parts[0].Length).Trim();
        switch (parts[0])
        {
            case "click":
                GameObject target = Find(rest);
                // A CrossCircleOnClick is added when the object has none, so a click can be sent
                // to any active object that is found, not only those already set up for it.
                if (target != null) (target.GetComponent<CrossCircleOnClick>() ?? target.AddComponent<CrossCircleOnClick>()).OnClick();
                break;
            case "gaze":
                // "none" clears the gaze. A path that finds nothing also clears it, after Find
                // prints its notice.
                Engine.Gaze = rest == "none" ? null : Find(rest);
                break;
            case "head":
                // The head is set to pitch parts[1] and yaw parts[2] with no roll. Both numbers
                // must be present, or indexing or parsing throws.
                PersistentManager<Manager>.Instance.CircleControl.HeadGo.transform.rotation = Quaternion.Euler(float.Parse(parts[1]), float.Parse(parts[2]), 0);
                break;
            case "gui":
                Engine.ClickGui(rest);
                break;
            case "key":
                Engine.KeyDown = Enum.Parse<KeyCode>(rest);
                break;
            case "screen":
                Console.Write(Screen());
                break;
            default:
                // Any other first word goes to Engine.SendMessage as is, with the second word and
                // the remainder. Missing pieces are passed as empty strings, so "Obj Method" sends
                // an empty third argument.
                Engine.SendMessage(parts[0], parts.Length > 1 ? parts[1] : string.Empty, parts.Length > 2 ? parts[2] : string.Empty);
                break;
        }
    }

    static GameObject Find(string path)
    {
        // GameObject.Find returns only active objects, which is why the notice says "active".
        GameObject go = GameObject.Find(path);
        if (go == null) Engine.Print("no active object " + path);
        return go;
    }

    /// <summary>Every active text, each active image's picture size and each player's state, by path.</summary>
    public static string Screen()
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        foreach (GameObject go in Engine.AllObjects())
        {
            Text label = go.GetComponent<Text>();
            if (label != null && label.enabled) text.AppendLine(Engine.PathOf(go) + ": " + label.text);
            Image image = go.GetComponent<Image>();
            // overrideSprite, when set, wins over sprite.
            Sprite sprite = image == null ? null : image.overrideSprite ?? image.sprite;
            if (image != null) text.AppendLine(Engine.PathOf(go) + ": " + (sprite == null ? "[no picture]" : "[" + sprite.texture.width + "x" + sprite.texture.height + "]"));
            MediaPlayerCtrl media = go.GetComponent<MediaPlayerCtrl>();
            if (media != null) text.AppendLine(Engine.PathOf(go) + ": " + media.GetCurrentState() + " " + media.m_strFileName + " at " + media.GetSeekPosition() + " ms");
        }
        return text.ToString();
    }
}
