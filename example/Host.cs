// The host's part: the Unity player's loop and the screen, for a console. Each command runs one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Set from the Application.quitting handler. Program stops reading input once it is true, and
/// Execute runs no further frame after a command that quit.
/// </summary>
public class Host
{
    public bool Quit;

    /// <summary>
    /// The quit handler is hooked before any frame runs, so a quit during the first frame is still
    /// seen. Register must come before LoadScene(0), because the scene is built from its registered
    /// builder. LoadScene only records the index and the scene is built at the end of a frame, so
    /// the frame run here is what puts scene 0 in place before Program's first Look.
    /// </summary>
    public Host()
    {
        Application.quitting += () => Quit = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.RunFrame();
    }

    /// <summary>
    /// Returns the text to print, empty when there is nothing to report. Input commands set their
    /// state and fall through to one frame, so scripts see the input. "wait" and "look" run their
    /// own frames and return early. Missing or unparsable arguments are reported as "can't read".
    /// </summary>
    public string Execute(string line)
    {
        // Repeated spaces give no empty words, and a blank line gives no words, so it returns ""
        // without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "click":
                    // Button names can hold spaces, such as "New machine", so the remaining words
                    // are joined again with single spaces.
                    string name = string.Join(" ", words.Skip(1));
                    // Locked buttons are skipped. Where names repeat, such as "Back" in every part
                    // panel or the two tutorial "Next" buttons, the first interactable one found
                    // is clicked.
                    Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name && b.interactable);
                    if (button == null) return $"can't click {name}\n";
                    button.onClick.Invoke();
                    break;
                case "mouse":
                    // A missing coordinate throws IndexOutOfRangeException and a bad number throws
                    // FormatException, both caught below.
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "left":
                case "right":
                    Input.SetMouseButtonDown(words[0] == "left" ? 0 : 1);
                    break;
                case "key":
                    // Enum.Parse is case-sensitive and throws ArgumentException on an unknown
                    // name. Keys before that name have already been pressed.
                    foreach (string key in words.Skip(1)) Input.SetKeyDown(Enum.Parse<KeyCode>(key));
                    break;
                case "wait":
                    // The 1e-9 margin keeps rounding in the summed frame times from adding one
                    // extra frame when time lands just below end. With zero or negative seconds no
                    // frame runs. The loop stops early on quit, and no frame follows it.
                    double end = PlayerLoop.time + Number(words[1]);
                    while (PlayerLoop.time + 1e-9 < end && !Quit) PlayerLoop.RunFrame();
                    return "";
                case "look":
                    // Every look advances one frame before it reads the screen, so looking twice
                    // is not free of effects.
                    PlayerLoop.RunFrame();
                    return Look();
                default:
                    return $"unknown command {words[0]}: click NAME, mouse X Y, left, right, key K [K...], wait S, look\n";
            }
            // One frame lets the scripts react to the input. It is skipped after a quit.
            if (!Quit) PlayerLoop.RunFrame();
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            // Only these three exception types are turned into this message. Any other exception
            // from game code goes on to the caller.
            return $"can't read {line}\n";
        }
        return "";
    }

    /// <summary>
    /// Invariant culture reads "0.5" the same way on any locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // What the screen shows: texts, buttons, images, parts, detection markers, and the sounds played since the last look.
    public string Look()
    {
        var screen = new StringBuilder($"scene {SceneManager.GetActiveScene().name}\n");
        foreach (TMP_Text text in Object.FindObjectsOfType<TMP_Text>())
            screen.Append($"text {text.gameObject.name}: {text.text}\n");
        screen.Append("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>()
            .Select(b => b.gameObject.name + (b.interactable ? "" : " (locked)"))) + "\n");
        Image[] images = Object.FindObjectsOfType<Image>();
        if (images.Length > 0)
            screen.Append("images: " + string.Join(", ", images.Select(i => i.gameObject.name + (i.color.Equals(Color.gray) ? " (grey)" : ""))) + "\n");
        GameGeneration generation = GameObject.FindGameObjectWithTag("LevelManager")?.GetComponent<GameGeneration>();
        foreach (PartVariables part in Object.FindObjectsOfType<PartVariables>())
        {
            // A part counts as placed only when GameGeneration's parts list holds its object, and
            // only placed parts show their word.
            bool placed = generation.parts.Contains(part.gameObject);
            screen.Append($"part {part.gameObject.name} at {Position(part.transform)}{(placed ? $" placed, word {part.word}" : "")}\n");
        }
        // Detection children start with their SpriteRenderer disabled, so a marker is listed only
        // once a script enables it.
        foreach (SpriteRenderer marker in Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled))
            screen.Append($"marker at {Position(marker.transform)}\n");
        foreach (AudioSource sound in Object.FindObjectsOfType<AudioSource>().Where(s => s.timesPlayed > 0))
        {
            screen.Append($"sound {sound.gameObject.name}{(sound.timesPlayed > 1 ? " x" + sound.timesPlayed : "")}\n");
            // The counter is reset after each report, so a look lists only the sounds played since
            // the previous look. "x3" means the sound played three times.
            sound.timesPlayed = 0;
        }
        return screen.ToString();
    }

    /// <summary>
    /// Invariant culture keeps the decimal point from turning into a comma inside the
    /// comma-separated pair.
    /// </summary>
    static string Position(Transform t) => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", t.position.x, t.position.y);
}
