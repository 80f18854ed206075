using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds login lines to an input field for the first two Enter presses.
/// </summary>
public class TextPlayer : MonoBehaviour
{
    Text inpfield;

    //  Uunity3d file manipulation tips
    // - uncheck Panel / CanvasRenderer - Panel / Image
    // - edit InputField Input Field / HideWhen Text and uncheck Text from Active
    Text textinfield;
    InputField ip;
    int count = 0;

    public Text Inpfield {  get { return inpfield; } }

    public void ReturnButton()
    {
        Debug.Log("Enter was hit: " + count);
        count++;

        // Fetched on every press, so ip is null until ReturnButton runs.
        ip = GetComponent<InputField>();
        inpfield = ip.textComponent;


        if (count == 1)
        {
            // inpfield is the text component of ip, fetched above.
            inpfield.text += "\n>pass:";
            Debug.Log("Enter was hit : Text1");
        }

        if (count == 2)
        {
            ip.text += "\nLogin OK...\n";
            Debug.Log("Enter was hit : Text2");
        }
    }

    /// <summary>
    /// Subscribes on every enable; OnDisable unsubscribes.
    /// </summary>
    void OnEnable()
    {
       MsgController.OnParcelLanded += OnParcelLanded;
    }

    void OnDisable()
    {
       MsgController.OnParcelLanded -= OnParcelLanded;
    }

    // Start is called before the first frame update
    void Start(){}


    // Update is called once per frame
    void Update(){}


    void OnParcelLanded()
    {
        Debug.Log("TextPlayer OnParcelLanded received");
    }
}
