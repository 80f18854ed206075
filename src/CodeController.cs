using UnityEngine;
using TMPro;

/// <summary>
/// Checks the typed code and, on a match, opens the congratulations page and quits the game.
/// </summary>
public class CodeController : MonoBehaviour
{
    public GameObject gamobj;
    public TMP_InputField codetext;
    bool kill;

    public void OkButton()
    {
    	Debug.Log("OK-Button was hit ");
		if (codetext.text == "168954")
		{
		    // hardcoded external-link
   		    Application.OpenURL("https://www.youth-club.example/gut-gemacht/");
		    kill = true;
			
		}
		// Only a match sets kill, so a wrong code leaves the game running for another try.
		if (kill)
		{
	    	    Debug.Log("Application Unload follows");
    		    Application.Quit();
		}    			
    }

    // Start is called before the first frame update
    void Start()
    { 
        gamobj=GameObject.Find("InputField");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
