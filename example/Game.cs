// The start: plays the Unity engine's part for the scripts in src/. It builds the scene as the
// Unity scene would hold it, flies the plane, then takes the player's actions from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Public so that Main and the tests can read these objects' activeSelf, positions and
    /// components directly.
    /// </summary>
    public GameObject plane, parcel, clue, code, login, startPage, gameOverPage, countdownPage, screen, gameOverText, gameFinishText;
    /// <summary>
    /// Set by the Application.quitting handler in the constructor; Main's read loop stops once it
    /// is true.
    /// </summary>
    public bool quit;
    /// <summary>
    /// Every object made by Ui, in creation order, which is the order Screen prints them in.
    /// </summary>
    readonly List<GameObject> ui = new List<GameObject>();
    /// <summary>
    /// Scripts whose Start has run; because HashSet.Add returns false for a member already present,
    /// Frame sends Start only once per script.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    readonly Dictionary<string, Action> buttons;

    /// <summary>Builds the scene and runs its first frame.</summary>
    public Game()
    {
        // Must come before any GameObject is made, since each GameObject adds itself to the scene
        // list that LoadScene clears.
        SceneManager.LoadScene("Main");
        Application.quitting += () => quit = true;

        // AddComponent sends Awake and OnEnable right away on an active object, so a script sees
        // only the components added before it, and fields set after AddComponent, such as speed,
        // are not yet set in its Awake; they are set by the first Frame's Start.
        plane = Box("Plane", -10f, 3f, 1f, 1f, false);
        // Simulate adds gravity times gravityScale times step to the velocity, so a scale of 0
        // keeps gravity off the plane.
        plane.AddComponent<Rigidbody2D>().gravityScale = 0f;
        plane.AddComponent<Mover>().speed = 5f;
        plane.AddComponent<PlaneController>();
        // Overlap needs |dx|*2 < 1+1 for two boxes 1 wide, so the plane, also at y 3, overlaps
        // this zone while its x lies between -1 and 1.
        Box("Dropzone", 0f, 3f, 1f, 10f, true);
        Box("Outzone", 10f, 3f, 1f, 10f, true);
        // A 1-high box overlaps this 100-wide floor when |y+4|*2 < 2, so when its y falls below
        // -3.
        Box("Groundzone", 0f, -4f, 100f, 1f, true);
        parcel = Box("Message", 0f, 0f, 1f, 1f, false);
        parcel.AddComponent<Rigidbody2D>();
        parcel.AddComponent<Renderer>();
        parcel.AddComponent<AudioSource>();
        parcel.AddComponent<MsgController>().speed = 2f;
        parcel.AddComponent<Mover4Message>().speed = 2f;

        clue = Ui("InputField");
        var clueScreen = clue.AddComponent<InputFieldController>();
        clueScreen.filltext = clue.AddComponent<InputField>();
        code = Ui("CodeField");
        var codeCheck = code.AddComponent<CodeController>();
        codeCheck.codetext = code.AddComponent<TMP_InputField>();

        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.startPage = startPage = Ui("StartPage");
        manager.gameOverPage = gameOverPage = Ui("GameOverPage");
        manager.countdownPage = countdownPage = Ui("CountdownPage");
        manager.screen = screen = Ui("Screen");
        manager.text1 = Label(screen, "");
        // FindObjectsOfType skips inactive objects, so the scripts and labels on these pages get
        // no Start or Update, and Screen does not list them, until a button activates them.
        foreach (GameObject page in new[] { startPage, gameOverPage, countdownPage, screen })
            page.SetActive(false);

        var controller = new GameObject("GameController").AddComponent<GameController>();
        controller.startText = Label(Ui("StartText"), "Start");
        controller.gameOverText = Label(gameOverText = Ui("GameOverText"), "Game over");
        controller.gameFinishText = Label(gameFinishText = Ui("GameFinishText"), "Well done");
        // Screen skips an element with a disabled label and no field, so these two texts stay
        // hidden until a script enables them.
        controller.gameOverText.enabled = controller.gameFinishText.enabled = false;

        login = Ui("Login");
        login.AddComponent<InputField>().textComponent = Label(login, "");
        var textPlayer = login.AddComponent<TextPlayer>();

        buttons = new Dictionary<string, Action>
        {
            ["RetButton"] = clueScreen.RetButton, ["OkButton"] = codeCheck.OkButton, ["ReturnButton"] = textPlayer.ReturnButton,
            ["StartGame"] = manager.StartGame, ["ConfirmGameOver"] = manager.ConfirmGameOver, ["Screen"] = manager.Screen,
            ["GameOver"] = controller.GameOver, ["GameFinish"] = controller.GameFinish,
        };
        // Runs Start on every active script, then one Update and one physics step.
        Frame();
    }

    GameObject Box(string tag, float x, float y, float width, float height, bool trigger)
    {
        var box = new GameObject(tag) { tag = tag };
        box.transform.position = new Vector3(x, y, 0f);
        var collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    GameObject Ui(string name)
    {
        var element = new GameObject(name);
        ui.Add(element);
        return element;
    }

    static Text Label(GameObject element, string text)
    {
        var label = element.AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>One turn of the player loop: the Starts that are due, Update, then physics.</summary>
    public void Frame()
    {
        // FindObjectsOfType returns a snapshot array, so objects made or activated during these
        // Starts wait for the next Frame.
        foreach (MonoBehaviour behaviour in GameObject.FindObjectsOfType<MonoBehaviour>())
            if (behaviour.gameObject.activeSelf && started.Add(behaviour))
                behaviour.Message("Start");
        // Checks activeSelf again because a Start can deactivate an object; a script whose object
        // became active during the first pass has no Start yet and gets its Update only from the
        // next Frame.
        foreach (MonoBehaviour behaviour in GameObject.FindObjectsOfType<MonoBehaviour>())
            if (behaviour.gameObject.activeSelf && started.Contains(behaviour))
                behaviour.Message("Update");
        // Physics runs after Update, so velocities set in Update move bodies in the same frame, by
        // 0.02 units of time.
        Physics2D.Simulate(Time.deltaTime);
    }

    /// <summary>Runs frames until the plane has passed the Outzone and the clue screen shows.</summary>
    public void Fly()
    {
        // The 1000-frame cap, 20 units of time at 0.02 each, ends the loop even if the clue never
        // shows.
        for (int frame = 0; frame < 1000 && !clue.activeSelf; frame++)
            Frame();
    }

    /// <summary>A key held for one frame, a click on a button, or else a line typed into the code field.</summary>
    public void Act(string action)
    {
        // Case-sensitive, so only Return, Space and X count as keys; "x" or "123456" fall through
        // to the code field.
        if (Enum.IsDefined(typeof(KeyCode), action))
            Input.held = Enum.Parse<KeyCode>(action);
        else if (buttons.TryGetValue(action, out Action click))
            click();
        else
            code.GetComponent<TMP_InputField>().text = action;
        // Input.held is set only around this one Frame, so each key counts as held for exactly one
        // Update.
        Frame();
        Input.held = null;
    }

    /// <summary>The active pages and fields, with the fields' and enabled labels' text.</summary>
    public string Screen()
    {
        var lines = new List<string>();
        foreach (GameObject element in ui.Where(e => e.activeSelf))
        {
            Text label = element.GetComponent<Text>();
            // An InputField's text wins over a TMP_InputField's; null means the element has
            // neither.
            string field = element.GetComponent<InputField>()?.text ?? element.GetComponent<TMP_InputField>()?.text;
            if (field == null && label != null && !label.enabled) continue;
            lines.Add("[" + element.name + "]");
            // Example: an enabled StartText gives "[StartText]" then "Start"; an element with
            // neither field nor label gives only its bracketed name.
            lines.AddRange(new[] { field, label?.enabled == true ? label.text : null }.Where(t => !string.IsNullOrEmpty(t)));
        }
        return string.Join("\n", lines);
    }

    public static void Main()
    {
        var game = new Game();
        game.Fly();
        Console.WriteLine("== screen ==\n" + game.Screen());
        string action;
        // Ends on quit or when standard input closes, and prints the screen after each action.
        while (!game.quit && (action = Console.ReadLine()) != null)
        {
            game.Act(action);
            Console.WriteLine("== screen ==\n" + game.Screen());
        }
    }
}
