/*
 * Switches among three UI pages so that at most one is visible, and keeps a static reference to
 * the last instance awakened. A parcel landing, reported through MsgController's static event, and
 * ConfirmGameOver both show the start page. StartGame shows the countdown page, and Screen turns
 * on a separate screen object.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public GameObject startPage;
    public GameObject gameOverPage;
    public GameObject countdownPage;
    public GameObject screen;
    public Text text1;
    enum PageState
    {
        None,
        Start,
        GameOver,
        Countdown
    }

    bool gameOver = false;

    /// <summary>
    /// No matching removal exists, so each enable adds another handler and OnParcelLanded then runs
    /// once per subscription.
    /// </summary>
    void OnEnable()
    {
       MsgController.OnParcelLanded += OnParcelLanded;
    }

    public bool GameOver { get { return gameOver; } }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Each case sets all three pages explicitly, so the result does not depend on the page shown
    /// before; None hides every page.
    /// </summary>
    void SetPageState(PageState state)
    {
        switch (state)
        {
            case PageState.None:
                startPage.SetActive(false);
                gameOverPage.SetActive(false);
                countdownPage.SetActive(false);
                break;

            case PageState.Start:
                startPage.SetActive(true);
                gameOverPage.SetActive(false);
                countdownPage.SetActive(false);
                break;

            case PageState.GameOver:
                startPage.SetActive(false);
                gameOverPage.SetActive(true);
                countdownPage.SetActive(false);
                break;

            case PageState.Countdown:
                startPage.SetActive(false);
                gameOverPage.SetActive(false);
                countdownPage.SetActive(true);
                break;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnParcelLanded()
    {
        Debug.Log("GameMAnager OnParcelLanded received");
        SetPageState(PageState.Start);
    }


    public void ConfirmGameOver()
    {
        SetPageState(PageState.Start);
    }
    public void StartGame()
    {
        SetPageState(PageState.Countdown);
    }
    public void Screen()
    {
        screen.SetActive(true);
    }
}
