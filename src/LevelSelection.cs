/*
 * Builds the level-select screen from the saved unlock count and starts the chosen level. Start
 * shows an interstitial ad, plays music and unfreezes time. It then hides one lock per unlocked
 * level and enables only that many of the MaxLevels buttons. Each LevelN handler re-reads the
 * count and ignores a locked pick. Otherwise it stores the number in PlayerPrefs "SelectedLevel"
 * and StaticVariables.LevelCounter, shows the loading image and loads the shared "Levels" scene
 * through a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour {

    AudioScript mAudioScript;
    public GameObject[] LevelButtons;
    public GameObject[] Locks;
    int LevelsUnlocked;

    public GameObject loadingIMG;
    void Start ()
    {

        ChartboostSDK.CBExternal .showInterstitial(ChartboostSDK.CBLocation.Default);

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        Time.timeScale = 1;

        // GetInt returns 0 when the key is absent, so a first run saves 1 and opens only level
        // one.
        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked == 0)
        {
            LevelsUnlocked = 1;
            PlayerPrefs.SetInt("UnlockedLevels", LevelsUnlocked);
        }

        // With 3 unlocked, Locks[0] to Locks[2] are hidden and the others keep their state from
        // the scene. Locks must hold at least that many entries, or this loop throws.
        for (int i = 0; i < LevelsUnlocked; i++)
        {
            if (i < LevelsUnlocked)
            {
                Locks[i].SetActive(false);
            }
        }
        // A disabled Button component ignores clicks. LevelButtons must hold at least MaxLevels
        // entries.
        for (int i = 0; i < StaticVariables.MaxLevels; i++)
        {
            
            if (i < LevelsUnlocked)
            {
                LevelButtons[i].GetComponent<Button>().enabled = true;
            }
            else
            {
                LevelButtons[i].GetComponent<Button>().enabled = false;
            }
        }

        
	}

    /// <summary>
    /// WaitForSeconds(0) still yields, so the scene load starts on a later frame, after the loading
    /// image has been activated.
    /// </summary>
    IEnumerator Loading()
    {
        yield return new WaitForSeconds(0);
        Application.LoadLevel("Levels");
    }

    public void LevelOne()
    {
        mAudioScript.playButtonClickSound();

        // The count is re-read from PlayerPrefs. When too few levels are unlocked, the click only
        // plays the sound and returns.
        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 1)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 1);
        // The level number is stored in two places: a saved PlayerPrefs key and a static field
        // that lasts only for this run.
        StaticVariables.LevelCounter = 1;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());

    }

    public void LevelTwo()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 2)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 2);
        StaticVariables.LevelCounter = 2;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelThree()
    {
        // Here and in LevelFour the unlock check runs before the click sound, so a locked pick
        // makes no sound.
        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 3)
            return;

        mAudioScript.playButtonClickSound();
        PlayerPrefs.SetInt("SelectedLevel", 3);
        StaticVariables.LevelCounter = 3;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelFour()
    {
        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 4)
            return;

        mAudioScript.playButtonClickSound();
        PlayerPrefs.SetInt("SelectedLevel", 4);
        StaticVariables.LevelCounter = 4;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelFive()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 5)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 5);
        StaticVariables.LevelCounter = 5;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelSix()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 6)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 6);
        StaticVariables.LevelCounter = 6;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelSeven()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 7)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 7);
        StaticVariables.LevelCounter = 7;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelEight()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 8)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 8);
        StaticVariables.LevelCounter = 8;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelNine()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 9)
            return;

        PlayerPrefs.SetInt("SelectedLevel", 9);
        StaticVariables.LevelCounter = 9;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());
    }

    public void LevelTen()
    {
        mAudioScript.playButtonClickSound();

        int LevelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels");
        if (LevelsUnlocked < 10)
            return;

        // Every handler loads the same "Levels" scene, so the stored number is the only thing that
        // tells the levels apart.
        PlayerPrefs.SetInt("SelectedLevel", 10);
        StaticVariables.LevelCounter = 10;

        loadingIMG.SetActive(true);
        StartCoroutine(Loading());

    }

    /// <summary>
    /// Waits 0.2 seconds of scaled time, then loads the main menu.
    /// </summary>
    IEnumerator LoadingBack()
    {
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel("MainMenuScene");
    }

    /// <summary>
    /// Returns to mode selection at once, without the loading image or a delay.
    /// </summary>
    public void backbtnfun()
    {
        mAudioScript.playButtonClickSound();

        Application.LoadLevel("ModeSelection");
    }
}
