/*
 * Drives a horse through a destruction level. Each hit on a barrel, wood rod or tree plays a sound
 * and takes a fifth off the health bar. It also raises the shared StaticVariables.Count. Once
 * Count reaches 5, Update sets GameFail and hides the controls. Entering a trigger tagged Target
 * sets TargetPoint. Water contact shows the fail panel in the "Levels" scene and reloads the scene
 * elsewhere. The pause, resume and restart buttons work through Time.timeScale and scene reloads,
 * and Start clears the shared state on each load.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseDistruction : MonoBehaviour
{
    public GameObject  ObjSuccess;
    public GameObject objFail;
    public GameObject pauseScreen;

    public GameObject Controls;

    public Material[] HorseMaterial;

    public Image healthbar;
    AudioScript mAudioScript;

	void Awake ()
    {
        // AnimalId is 1-based, so id 2 picks HorseMaterial[1].
        transform.GetChild(0).GetComponent<Renderer>().material = HorseMaterial[StaticVariables.AnimalId-1];
	}

	void Start ()
    {
        // timeScale and the StaticVariables are global and survive a scene load, so a restart from
        // the paused screen would stay frozen, and a restarted or new level would begin with the
        // last level's hits and outcome, without these resets.
        Time.timeScale = 1;
        StaticVariables.Count = 0;
        StaticVariables.GameFail = false;
        StaticVariables.TargetPoint = false;
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
    }	

    void Update ()
    {

        // If the bar starts full, five hits at 0.2 each bring fillAmount from 1 to 0, which
        // matches this threshold. The check repeats every frame, but it only sets the same flag
        // again.
        if(StaticVariables.Count >= 5)
        {
            StaticVariables.GameFail  =true;
            Controls.SetActive(false);
        }

	}


    public void OnTriggerEnter(Collider col)
    {
        if(col.gameObject .tag == "Target")
        {
            StaticVariables.TargetPoint = true;
            
            
        }
    }

    public void OnCollisionEnter (Collision col)
    {
        if(col.gameObject.name ==  "Water00")
        {
            if (Application.loadedLevelName == "Levels")
            {
                // Unlike PauseButton, this path leaves Time.timeScale as it is.
                objFail.SetActive(true);
                AdMob.showInterstitial();

            }
            else
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            
        }

        if(col.gameObject.tag  == "Barrel")
        {
            mAudioScript.playMusic(15);
            // Once retagged to Untagged, the object matches none of these branches, so each object
            // costs health and count only once.
            col.gameObject.tag = "Untagged";
            // Image.fillAmount is clamped to 0..1, so extra hits past empty leave it at 0.
            healthbar.fillAmount  -= 0.2f;
            // Barrels and rods are switched to physics-driven so they start reacting to the
            // collision. The Trees branch below leaves its rigidbody alone.
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            StaticVariables.Count ++;
        }

        if(col.gameObject.tag  == "WoodRod")
        {
            mAudioScript.playMusic(16);
            col.gameObject.tag = "Untagged";
            healthbar.fillAmount  -= 0.2f;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            StaticVariables.Count ++;
        }

        if(col.gameObject.tag  == "Trees")
        {
            mAudioScript.playMusic(16);
            col.gameObject.tag = "Untagged";
            healthbar.fillAmount  -= 0.2f;
            StaticVariables.Count ++;
        }


    }

    public void ObjSuccessHome()
    {
        mAudioScript.playButtonClickSound();
        Application.LoadLevel("MainMenuScene");
    }

    public void ObjSuccessNext()
    {
        mAudioScript.playButtonClickSound();
        Application.LoadLevel("LevelSelection");
    }



    /// <summary>
    /// Reloading the current scene runs Start again, which zeroes Count and clears both flags.
    /// </summary>
    public void Restart()
    {
        mAudioScript.playButtonClickSound();

        Application.LoadLevel(Application.loadedLevel);
    }

    public void Play()
    {
         // timeScale is restored first, so the game is running again by the time the panel hides.
         Time.timeScale = 1;
         mAudioScript.playButtonClickSound();

         pauseScreen.SetActive(false);
    }

    public void PauseButton()
    {
        mAudioScript.playButtonClickSound();

        pauseScreen.SetActive(true);
        Time.timeScale = 0;
        // This needs a scene object named StartAppCaller carrying StartAppShowScript, or the line
        // throws after the panel is already shown and time is frozen.
        GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
    }
}
