/*
 * Polls the keyboard each frame while the game is running: Return and Space presses are only
 * logged, and X unloads and quits the application. GameOver and GameFinish both end that polling
 * through the shared flag, and each chooses which end text is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    bool gameOver = false;
    public Text gameOverText;
    public Text startText;
    public Text gameFinishText;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // No method here sets gameOver back to false, so once either end method runs, key handling
        // stops for good.
        if (gameOver == false)
        {
            if (Input.GetKey(KeyCode.Return))
                {
               	    Debug.Log("Return key was pressed.");
   		    Debug.Log("Active scene : " + SceneManager.GetActiveScene().name);
   		    Debug.Log("Active scene : " + SceneManager.GetActiveScene().name);
		    Debug.Log("Playroutine reached");
                }

            if (Input.GetKey(KeyCode.Space))
                {
               	    Debug.Log("Space key was pressed.");
                }
                
            
           if (Input.GetKey(KeyCode.X))
                {
	    	    Debug.Log("Application Unload follows");
    		    Application.Unload();
    		    Application.Quit();
                }    			
        }
    }

    public void GameOver()
    {
        gameOver = true;
        gameOverText.enabled = true;
    }

    public void GameFinish()
    {
        gameFinishText.enabled = true;
        gameOverText.enabled = false;
	gameOver = true;
    }

}
