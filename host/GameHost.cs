/*
 * Drives the game from text commands. The constructor wraps each scene builder so that every load,
 * including one a script requests, also prints "scene N". Start resets input and loads the first
 * scene, and Execute turns each command line into changes to the static Input state and Engine
 * frames. Input meant for a single frame (a press, a click, a button flag) is set, one frame is
 * played, and it is cleared again. Hold, release, select and type change state without playing a
 * frame. Named reports missing objects or components to the output instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// Does Unity's part for the scripts: registers the scenes, plays frames and feeds them the input
/// that each typed command gives.
/// </summary>
public class GameHost
{
    /// <summary>
    /// Largest pointer move per frame in world units, so a 1-unit move takes 20 frames.
    /// </summary>
    const float PointerStep = 0.05f;

    readonly TextWriter output;

    public GameHost(TextWriter output)
    {
        this.output = output;
        Register(0, Scenes.Menu);
        Register(1, Scenes.Game);
        Register(2, Scenes.GameOver);
        Register(3, Scenes.TextMeshProSamples);
    }

    /// <summary>
    /// The line prints after build, so it marks a finished scene. The wrapper is what Engine
    /// stores, so loads that scripts request print it too.
    /// </summary>
    void Register(int buildIndex, Action build) => Engine.RegisterScene(buildIndex, () =>
    {
        build();
        output.WriteLine("scene " + buildIndex);
    });

    public bool Stopped => Application.quitRequested;

    public void Start(int scene)
    {
        // A new run must not inherit a quit request or keys held from a previous one. The mouse
        // starts at the screen centre, (960, 540) on the 1920 x 1080 screen.
        Application.quitRequested = false;
        Input.keysHeld.Clear();
        Input.mousePosition = new Vector3(Camera.ScreenWidth / 2f, Camera.ScreenHeight / 2f, 0f);
        Engine.LoadScene(scene);
    }

    /// <summary>
    /// The name must match exactly, and with duplicates the earliest made wins. Prefabs and
    /// destroyed objects are never found, because Engine.Objects leaves them out.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    void Frame()
    {
        // Once quit is requested, every further frame is skipped, so the rest of a wait or pointer
        // move plays nothing.
        if (!Stopped)
        {
            Engine.Frame();
        }
    }

    public void Execute(string line)
    {
        // Splits off only the first word: "type phone 555 123" gives "type" and "phone 555 123",
        // and each command splits the rest itself.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    // Frames are seconds / 0.02, rounded: 0.5 s plays 25 frames, 0.01 s gives 0.5,
                    // which rounds to even and so plays none, and a negative time plays none.
                    // Rounding also absorbs the float error of the division.
                    for (int frame = 0; frame < Math.Round(seconds / Engine.FrameTime); frame++) Frame();
                }
                else output.WriteLine("not a number of seconds: " + rest);
                break;
            case "press":
            case "hold":
            case "release":
                // Checking the name list first rejects numeric strings such as "5", which
                // Enum.Parse would accept, and avoids its exception for unknown names. The match
                // is case-sensitive.
                if (!Enum.GetNames(typeof(KeyCode)).Contains(rest))
                {
                    output.WriteLine("unknown key: " + rest);
                    break;
                }
                var key = Enum.Parse<KeyCode>(rest);
                // Hold and release only change the held set; scripts see the change in the next
                // frame that a later command plays.
                if (words[0] == "hold") Input.keysHeld.Add(key);
                else if (words[0] == "release") Input.keysHeld.Remove(key);
                else
                {
                    Input.keysDown.Add(key);
                    Frame();
                    Input.keysDown.Clear();
                }
                break;
            case "point":
                if (Named(rest) is GameObject target) Point(target.transform.position);
                break;
            case "click":
                Input.leftButtonDown = true;
                Frame();
                Input.leftButtonDown = false;
                break;
            case "button":
                if (Named<HostButton>(rest) is HostButton button)
                {
                    // The flag is only read in HostButton.Update, so the click is handed on within
                    // this frame. A disabled button gets no Update and keeps the flag until it is
                    // enabled.
                    button.clicked = true;
                    Frame();
                }
                break;
            case "select":
                // The value is the last word and the name is everything before it, so a name may
                // contain spaces: "select dropdown with placeholder 2" picks 2. With no space,
                // split is -1, the whole rest is parsed as the value and the name looked up is
                // empty.
                int split = rest.LastIndexOf(' ');
                if (!int.TryParse(rest.Substring(split + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                {
                    output.WriteLine("not a value: " + rest);
                }
                else if (Named<TMP_Dropdown>(rest.Substring(0, Math.Max(split, 0))) is TMP_Dropdown dropdown)
                {
                    dropdown.value = value;
                }
                break;
            case "type":
                // Only the first word names the field, so a field name cannot contain a space; the
                // text may, and missing text types nothing.
                string[] fieldAndText = rest.Split(' ', 2);
                if (Named<HostInputField>(fieldAndText[0]) is HostInputField field)
                {
                    field.Type(fieldAndText.Length > 1 ? fieldAndText[1] : "");
                }
                break;
            case "show":
                Show();
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    GameObject Named(string name)
    {
        GameObject found = Find(name);
        if (found == null)
        {
            output.WriteLine("no object named " + name);
        }
        return found;
    }

    T Named<T>(string name) where T : Component
    {
        GameObject found = Named(name);
        // For a missing object, part stays null and Named has already written the message, so only
        // an existing object that lacks the component gets the second message.
        T part = found?.GetComponent<T>();
        if (found != null && part == null)
        {
            output.WriteLine(name + " has no " + typeof(T).Name);
        }
        return part;
    }

    /// <summary>Moves the mouse as a hand would: steps of at most PointerStep world units, a frame each.</summary>
    void Point(Vector3 target)
    {
        Camera camera = Camera.main;
        Vector3 from = camera.ScreenToWorldPoint(Input.mousePosition);
        Vector2 way = new Vector2(target.x - from.x, target.y - from.y);
        // There is at least one step, so pointing at the pointer's own position still plays a
        // frame. A 1.23-unit move takes ceil(24.6) = 25 steps.
        int steps = Math.Max(1, (int)Math.Ceiling(way.magnitude / PointerStep));
        for (int step = 1; step <= steps && !Stopped; step++)
        {
            // Interpolates in world space, with z dropped by the Vector2 casts, and converts each
            // point back, so steps are even in world units and the last one lands on the target's
            // x and y.
            Vector3 screen = camera.WorldToScreenPoint((Vector2)from + way * ((float)step / steps));
            Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
            Frame();
        }
    }

    void Show()
    {
        foreach (GameObject shown in Engine.Objects)
        {
            Renderer renderer = shown.GetComponent<Renderer>();
            // Only an enabled renderer reports a position, so a hidden map is left out. Text and
            // muted sound are reported separately.
            if (renderer != null && renderer.enabled)
            {
                Vector3 position = shown.transform.position;
                output.WriteLine(FormattableString.Invariant(
                    $"{shown.name} at {position.x:F2}, {position.y:F2} rotation {shown.transform.eulerAngles.z:F1}"));
            }
            if (shown.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
            {
                // Escaping newlines keeps each object's text on one output line.
                output.WriteLine(shown.name + ": " + text.text.Replace("\n", "\\n"));
            }
            if (shown.GetComponent<AudioSource>() is AudioSource audio && audio.mute)
            {
                output.WriteLine(shown.name + " muted");
            }
        }
    }
}

/// <summary>
/// A UI button: what the scene wires to its onClick. As Unity's event system does, it hands the
/// click on in the frame's Update, after every Start.
/// </summary>
public class HostButton : MonoBehaviour
{
    public Action onClick;
    public bool clicked;

    void Update()
    {
        if (clicked)
        {
            // Clearing the flag before onClick means a handler that throws or loads a scene does
            // not fire again next frame. A null onClick throws, and Engine prints the error.
            clicked = false;
            onClick();
        }
    }
}

/// <summary>An input field: each typed character goes through its validator, as TMP_InputField does.</summary>
public class HostInputField : MonoBehaviour
{
    public TMP_InputValidator validator;
    public int caretPosition;

    public void Type(string characters)
    {
        // The object must carry a TextMeshProUGUI. Typing continues from the text it already
        // shows, and the caret position persists between Type calls.
        TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();
        string value = text.text;
        foreach (char ch in characters)
        {
            // The character that Validate returns is not used. Only what the validator writes into
            // value and caretPosition through ref is kept, and value is written back once after
            // all characters.
            validator.Validate(ref value, ref caretPosition, ch);
        }
        text.text = value;
    }
}
