/*
 * Hides an input field at start and shows it, read-only and pre-filled, when the plane reports the
 * outzone. Each press of the return button then appends one scripted line, and the tenth press
 * quits the application. The parcel-landed event is received but only logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldController : MonoBehaviour
{
    public GameObject ggg;

    // TOOLTIP:  unity3d setup file for InputField:
    // in Canvas uncheck --> VisualComponent-->Background
    //                   --> Text-->template ('s a Control-Symbol

    public InputField filltext;
    /// <summary>
    /// Counts RetButton presses and is never reset, so each value from 1 to 9 appends its line
    /// exactly once.
    /// </summary>
    int count=0;
 
    bool kill;


    public void RetButton()
    {
	Debug.Log("Enter was hit: " + count);
	count++;

   	// The ifs are separate rather than else-if, but count holds one value per call, so at most one
   	// branch runs; the third press, for example, appends only the third line.
   	if (count == 1) 
		{
		filltext.text += "\n>pass:admin" ;
		}
  	if (count == 2) 
		{
		 filltext.text += "\nDanke, dass Du hilfst die Welt zu retten!" ;
		}
  	if (count == 3) 
		{
		 filltext.text += "\nDas Packet wurde bereits entfernt, aber es wurde ein Hinweis hinterlassen." ;
		}
  	if (count == 4) 
		{
		 filltext.text += "\nSuche den 6-stelligen Code, der an der Absturzstelle zu finden ist." ;
		}
  	if (count == 5) 
		{
		 filltext.text += "\nGib ihn in das Eingabefeld unten ein und bestätige die Eingabe." ;
		}
  	if (count == 6) 
		{
		 filltext.text += "\nDie Absturzstelle hat den Codenamen 'Hängebirke'." ;
		}
  	if (count == 7) 
		{
		 filltext.text += "\nGehe nur alleine, zu zweit oder in der Familie." ;
		}
  	if (count == 8) 
		{
		 filltext.text += "\nViel Erfolg!" ;
		}
  	if (count == 9) 
		{
		 filltext.text += "\nDiese Nachricht vernichtet sich nach dem nächsten Click..." ;
		}
  	if (count == 10) 
		{
  		kill = true;
		}

	// kill stays true once set, so any press after the tenth also calls Quit.
	if (kill)
	{
	    Debug.Log("Application Unload follows");
    	    Application.Quit();
	}    			
    }

    /// <summary>
    /// Subscribes on every enable, removing the handlers first so that re-enabling keeps one each.
    /// </summary>
    void OnEnable()
    {
        MsgController.OnParcelLanded -= OnParcelLanded;
        PlaneController.OnOutzone -= OnOutzone;
        MsgController.OnParcelLanded += OnParcelLanded;
        PlaneController.OnOutzone += OnOutzone;
    }

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only finds active objects, so the lookup must happen before the field is
        // hidden; it stays hidden until OnOutzone.
        ggg=GameObject.Find("InputField");
        ggg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnParcelLanded()
    {
        Debug.Log("InputFieldController OnParcelLanded received");
    }

    void OnOutzone()
    {
        Debug.Log("InputFieldController OnOutzone received");
        ggg.SetActive(true);
        Play();
    }

    void Play()
    {
        filltext.readOnly=true;
        filltext.text = ">login:admin";
    }
}
