// The host's part, as Unity's editor and player do it: builds the game's scene in code, fills the scripts'
// fields as the inspector would, and delivers time, clicks and keys. Run gives what changed on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds every object of the scene by name, together with the last snapshot of what it shows. After
/// construction, Run is the only entry point, and each call reports how a fresh snapshot differs
/// from the stored one.
/// </summary>
public class Scene
{
    // One object for each script, named after it
    static readonly Type[] Scripts =
    {
        typeof(EndUIChange), typeof(Event1), typeof(Event2), typeof(Event3), typeof(Event4), typeof(Event5), typeof(Event6), typeof(Event7),
        typeof(TextScript), typeof(SunScript), typeof(SystemUI), typeof(TestScript), typeof(Workers), typeof(StartBonusEndings)
    };

    // The components that the scripts look up on these objects
    static readonly Dictionary<Type, string> Parts = new Dictionary<Type, string>
    {
        [typeof(Image)] = "hostSprite hostObj workerSprite rauschObj sidePanel messageObj butPic butDoc butMsg butSet msgAccessBut hiddenFilesbut",
        [typeof(Outline)] = "sidePanel messageObj messageTxt",
        [typeof(RawImage)] = "bakery",
        [typeof(Renderer)] = "TestScript",
        [typeof(EventManagerNew)] = "eventMan",
        [typeof(EmptyTrigger)] = "puzzleWin1 puzzleWin2 puzzleWin3 puzzleWin4 puzzleWin5 puzzleWin6 puzzleWin7"
    };

    // These start switched off; in the game, the scene's buttons and the scripts switch them on
    static readonly string[] Inactive = ("Event2 Event3 Event4 Event5 Event6 Event7 EndUIChange rauschObj black countdown doc1 fireworks sun3 "
        + "navigation content conPic conDoc conMsg conSet messagePasswordPanel message2button message3button newMessage happyFile happyPuzzle "
        + "happyPasswordObj Fluff1 Fluff2 Fluff3 Fluff4 Fluff5 shopButtonUpgrade shopButtonUpgrade2").Split(' ');

    // A field named after a script (event1) is that script's object
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// The snapshot from the constructor or from the last command that was not skipped. Run
    /// compares against it and then replaces it.
    /// </summary>
    Dictionary<string, string> shown;

    public Scene()
    {
        // The frame loop, PlayerPrefs and Cursor are static, so without this a second Scene (each
        // test builds one) would inherit the first one's scripts, coroutines, time and saved
        // values.
        FrameLoop.Reset();
        // The scripts' objects first, so that they bear the script's name (Event1, not event1)
        foreach (var type in Scripts)
        {
            Part(type.Name, type);
        }
        foreach (var part in Parts)
        {
            foreach (var name in part.Value.Split(' '))
            {
                // Lookup ignores case, so a name here that matches a script's object, such as
                // TestScript for the Renderer, adds the component to that object instead of making
                // another.
                Part(name, part.Key);
            }
        }
        // Wiring starts only once every named part exists. Part here returns the script added
        // above, because GetComponent finds it before AddComponent is tried.
        foreach (var type in Scripts)
        {
            var script = Part(type.Name, type);
            foreach (var field in type.GetFields())
            {
                Wire(script, field);
            }
        }
        foreach (var gameObject in objects.Values)
        {
            // Every object is still inactive here, since Find creates them switched off. Switching
            // them on now sends Awake and OnEnable only after all fields are wired. Objects listed
            // in Inactive get no Awake until a command switches them on, and Start waits for the
            // first frame a command runs.
            gameObject.SetActive(!Inactive.Contains(gameObject.name));
        }
        // The baseline, so the first command reports only its own changes.
        shown = Show();
    }

    GameObject Find(string name)
    {
        // During construction, this is how a field name becomes a new, inactive object.
        if (!objects.TryGetValue(name, out var gameObject))
        {
            gameObject = objects[name] = new GameObject(name);
            gameObject.SetActive(false);
        }
        return gameObject;
    }

    Component Part(string name, Type type)
    {
        // GetComponent(Type) matches subclasses too, so an existing component of a derived type is
        // reused rather than added twice.
        return Find(name).GetComponent(type) ?? Find(name).AddComponent(type);
    }

    // Sprites and textures are blank placeholders; Transform and Renderer stay empty, the scripts take their own
    void Wire(Component script, FieldInfo field)
    {
        var type = field.FieldType;
        // Only these cases are filled. A Color with any other name, and fields of any other type,
        // keep their initial value, because value stays null for them. A sprite or texture named
        // after its field lets Show tell which field a script put on an Image, e.g. hostpanel3.
        object value = type == typeof(GameObject) ? Find(field.Name)
            : type == typeof(Sprite) ? new Sprite { name = field.Name }
            : type == typeof(Texture) ? new Texture { name = field.Name }
            : type == typeof(Color) && (field.Name == "white" || field.Name == "whiteCol") ? Color.white
            : type == typeof(Color) && (field.Name == "black" || field.Name == "blackCol") ? Color.black
            : typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) && type != typeof(Renderer) ? Part(field.Name, type)
            : null;
        if (value != null)
        {
            field.SetValue(script, value);
        }
    }

    // Runs one command and gives a line for each thing on screen that it changed
    public List<string> Run(string line)
    {
        // Only the command word is split off, so the rest keeps its spaces. For example, call X.M
        // some text gives rest X.M some text.
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become whole frames at 100 a second: wait 10.1 runs 1010 frames and
                    // wait 0.45 runs 45. Zero or a negative time runs none.
                    for (var frames = Math.Round(double.Parse(rest) * FrameLoop.FramesPerSecond); frames > 0; frames--)
                    {
                        FrameLoop.Frame();
                    }
                    break;
                case "key":
                    // The key is pressed before the frame so it counts as down during that frame's
                    // Update. Key names match regardless of case.
                    FrameLoop.Press(Enum.Parse<KeyCode>(rest, true));
                    FrameLoop.Frame();
                    break;
                case "call":
                    Call(rest);
                    // Call, on and off each run one frame afterwards. So Start of a newly active
                    // script, and its first Update, show up in this command's output.
                    FrameLoop.Frame();
                    break;
                case "on":
                case "off":
                    // An unknown name throws from the indexer and is reported as skipped; no
                    // object is created here.
                    objects[rest].SetActive(words[0] == "on");
                    FrameLoop.Frame();
                    break;
                case "set":
                    // Set and pref run no frame. The value shows at once if Show lists it, but
                    // scripts react only on the next command that runs a frame.
                    Set(rest);
                    break;
                case "pref":
                    PlayerPrefs.SetInt(rest.Split(' ')[0], int.Parse(rest.Split(' ')[1]));
                    break;
                default:
                    return new List<string> { "skipped, no such command: " + line };
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            // Bad input becomes a single skipped line and leaves the snapshot as it was; examples
            // are an unparsable number, an unknown key or a missing member. A
            // TargetInvocationException, which reflection raises when the invoked script method
            // itself throws, is not caught and escapes Run.
            return new List<string> { "skipped: " + line + " (" + e.Message + ")" };
        }
        var now = Show();
        // Each key of now is looked up in shown, which relies on the objects, components and
        // fields staying as the constructor built them. Only values that differ are reported, as
        // KEY: VALUE.
        var changed = now.Where(thing => shown[thing.Key] != thing.Value).Select(thing => thing.Key + ": " + thing.Value).ToList();
        shown = now;
        return changed;
    }

    // A scene button or input field bound to a script method: call OBJECT.Method [TEXT]
    void Call(string target)
    {
        var (script, member, text) = Target(target, MemberTypes.Method);
        var method = script.GetType().GetMethod(member);
        // A method that takes a parameter gets the text after the target as its one argument, or
        // empty text if none was typed.
        method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { text });
    }

    // A script's inspector value: set OBJECT.field VALUE
    void Set(string target)
    {
        var (script, member, text) = Target(target, MemberTypes.Field);
        var field = script.GetType().GetField(member);
        // The text is converted to the field's own type. So set click.gold 1000 stores a float and
        // set puzzleWin1.emptySquare false stores a bool, while text that does not convert throws
        // and is skipped.
        field.SetValue(script, Convert.ChangeType(text, field.FieldType));
    }

    // OBJECT.member [TEXT]: the script on that object that has the member
    (MonoBehaviour, string, string) Target(string target, MemberTypes memberType)
    {
        var words = target.Split(' ', 2);
        var name = words[0].Split('.');
        // Picks the first script on the object with a public instance member of that name and
        // kind, so a field and a method of one name on different scripts are told apart. No match
        // throws MissingMemberException, and a target without a dot fails on name[1]; both end as
        // skipped.
        var script = objects[name[0]].GetComponents<MonoBehaviour>()
            .FirstOrDefault(s => s.GetType().GetMember(name[1], memberType, BindingFlags.Public | BindingFlags.Instance).Length > 0)
            ?? throw new MissingMemberException(name[0], name[1]);
        return (script, name[1], words.Length > 1 ? words[1] : "");
    }

    // All that the scene shows, a line each
    Dictionary<string, string> Show()
    {
        var show = new Dictionary<string, string>();
        // Line breaks are written as a backslash and n, so every item stays on one output line. A
        // null value prints as empty text, since Convert.ToString gives empty for null.
        void Put(string key, object value) => show[key] = Convert.ToString(value)?.Replace("\n", "\\n");
        Put("Cursor.lockState", Cursor.lockState);
        Put("Cursor.visible", Cursor.visible);
        foreach (var gameObject in objects.Values)
        {
            // Keys are the object name, then the component kind, then the member, as in
            // hostText.Text.text.
            var name = gameObject.name + ".";
            Put(name + "active", gameObject.activeSelf);
            foreach (var component in gameObject.GetComponents<Component>())
            {
                switch (component)
                {
                    case Text text:
                        Put(name + "Text.text", text.text);
                        Put(name + "Text.color", text.color);
                        break;
                    case Image image:
                        Put(name + "Image.sprite", image.sprite?.name);
                        Put(name + "Image.color", image.color);
                        break;
                    case RawImage rawImage:
                        Put(name + "RawImage.texture", rawImage.texture?.name);
                        break;
                    case Outline outline:
                        Put(name + "Outline.effectColor", outline.effectColor);
                        Put(name + "Outline.enabled", outline.enabled);
                        break;
                    case Button button:
                        Put(name + "Button.interactable", button.interactable);
                        break;
                    case AudioSource audioSource:
                        Put(name + "AudioSource.isPlaying", audioSource.isPlaying);
                        break;
                    case Transform transform:
                        Put(name + "Transform.localPosition", transform.localPosition);
                        break;
                    case Renderer renderer:
                        Put(name + "Renderer.textureOffset", renderer.material.GetTextureOffset("_MainTex"));
                        break;
                    case MonoBehaviour script:
                        // Script fields skip the type, as in Workers.cost, which is the same form
                        // set takes. DeclaredOnly leaves out inherited fields such as enabled.
                        // Only value types and strings are listed, so references to objects,
                        // sprites or components never are.
                        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            if (field.FieldType.IsValueType || field.FieldType == typeof(string))
                            {
                                Put(name + field.Name, field.GetValue(script));
                            }
                        }
                        break;
                }
            }
        }
        return show;
    }
}
