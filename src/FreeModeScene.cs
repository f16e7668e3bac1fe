/*
 * Runs a free-roaming horse scene. Awake skins the horse for the chosen animal, Start resumes time
 * and starts the music, and Update hides the controls while the pause or fail panel is showing.
 * Touching the water either fails the level or reloads the scene. Pause, resume and restart switch
 * Time.timeScale between 0 and 1, and Start also sets it to 1 because timeScale carries over
 * across scene loads.
 */
using UnityEngine;

public class FreeModeScene : MonoBehaviour {

    public GameObject pauseScreen;
    public GameObject Controls;

    public GameObject objfail;
    AudioScript mAudioScript;

    public Material[] HorseMaterial;
    void Awake()
    {
        // AnimalId is 1-based, so id 1 picks HorseMaterial[0]; an id of 0, or one above the array
        // length, throws here.
        transform.GetChild(0).GetComponent<Renderer>().material = HorseMaterial[StaticVariables.AnimalId-1];
    }

	void Start () {
        Time.timeScale = 1;
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
	}

    void Update()
    {

        // This runs every frame, so the controls come back as soon as both panels are closed.
        if(pauseScreen.activeInHierarchy  || objfail.activeSelf)
        {
            Controls.SetActive(false);
        }
        else
        {
            Controls.SetActive(true);
        }

    }
	
	public void OnCollisionEnter (Collision other)
    {
        if(other.gameObject.name ==  "Water00")
        {
            // In the "Levels" scene the water shows the fail panel and freezes time. In any other
            // scene it only reloads the current scene.
            if (Application.loadedLevelName == "Levels")
            {
                objfail.SetActive(true);
                AdMob.showInterstitial();

                Time.timeScale = 0;
            }
            else
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            
        }
    }



    public void PauseButton()
    {
        mAudioScript.playButtonClickSound();

        pauseScreen.SetActive(true);
        Time.timeScale = 0;
    }



    public void Restart()
    {
        mAudioScript.playButtonClickSound();

        // Reloading the scene runs Start again, which sets timeScale back to 1 after a paused
        // restart.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Play()
    {
        Time.timeScale = 1;
        mAudioScript.playButtonClickSound();

        pauseScreen.SetActive(false);
    }

    public void ObjSuccessHome()
    {
        mAudioScript.playButtonClickSound();
        Application.LoadLevel("MainMenuScene");
    }
}
