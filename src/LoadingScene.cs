/*
 * Splash step: starts the ad network, zeroes three PlayerPrefs keys, then loads the main menu
 * after 1.5 seconds through a string-named Invoke.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	void Start ()
    {
        AdNetwork.loadAdNetwork();
        PlayerPrefs.SetInt("SplashAd", 0);
        PlayerPrefs.SetInt("AlterAd", 0);
        PlayerPrefs.SetInt("ObjDisplay", 0);
        Invoke("LoadingUp", 1.5f);
	}
	
	
	void LoadingUp()
    {
        Application.LoadLevel("MainMenuScene");
    }

}
