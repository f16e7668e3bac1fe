/*
 * Button handlers that load a fixed scene by name: forward to mode selection, or back to the main
 * menu.
 */
using UnityEngine;

public class ButtonsHandling : MonoBehaviour
{

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}



    public void NextButton()
    {
        Application.LoadLevel("ModeSelection");
    }

    public void PreviousScene()
    {
        Application.LoadLevel("MainMenuScene");
    }



}
