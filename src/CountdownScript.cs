/*
 * Runs the two countdowns that set the game moving: CountdownFunction at the start of a run, and
 * play_continue after a continue. Both end by restarting music per the stored setting, enabling
 * the CountdownScriptrObject component and the score display, and clearing
 * ContinueOrGameOver.paused. Only the start countdown sets up powers and starts ShowScore. Only
 * the continue countdown restores Time.timeScale, which the crash set to 0, and clears
 * appPausedDueToAd, which a video continue set.
 */
using UnityEngine;
using System.Collections;


public class CountdownScript : MonoBehaviour
{

    //reference to all the game objects
    public GameObject character;
    public GameObject scoreEnable;
    public GameObject loopingEnvironment;
    public ContinueOrGameOver continueOrGameOverObject;
    public AudioSource mainCamera;

    //max time for the countdown
    public int countMax;
    /// <summary>
    /// Steps from countMax down to -1.
    /// </summary>
    int countDown;
    public GUIText guiTextCountdown;
    public ObstaclesControlScript obstaclesControlScript;
    public CountdownScript CountdownScriptrObject;
    public ContinueOrGameOver ContinueOrGameOverObject;
    public CharacterControl characterControlObject;
    public GameObject helmetButton;
    public GameObject rocketButton;
    public GameObject energyDrinkButton;
    public AddPowersScript addPowerScriptObject;
    public CollisionDetectionWithPlayer collisionDetetctionPlayerObject;
    Animator CharacterAnimator;
    BoxCollider CharacterBoxCollider;
    public bool SetMusic;
    public bool coinSoundBool;
    IEnumerator showScoreRoutine;

    void Awake()
    {

        Debug.Log("----------------CountdownScript Awake--------------");
        characterControlObject.powerPanel.SetActive(false);
       
        CharacterAnimator = character.GetComponent<Animator>();
        CharacterBoxCollider = character.GetComponent<BoxCollider>();
    }

    void Start()
    {
        Debug.Log("----------------CountdownScript Start--------------");
        CharacterBoxCollider.enabled = true;
        // The referenced countdown component stays disabled until a countdown finishes.
        CountdownScriptrObject.enabled = false;

  
    }
      
    //countdown function with 3,2,1 to indicate the starting of game
    public IEnumerator CountdownFunction()
    {
        int soundcheck = PlayerPrefs.GetInt("soundcheck");
        // A missing key reads as 0, so both no stored setting and 1 mean on.
        if (soundcheck == 1||soundcheck==0)
            coinSoundBool = true;

        int musiccheck = PlayerPrefs.GetInt("musiccheck");
        if (musiccheck == 1||musiccheck==0)
        { 
            SetMusic = true;
        }
        else 
            SetMusic = false;


        //if the count down script is disabled, then
        //start the countdown from countMax
        countDown = countMax;
        
            // For example, countMax 3 shows 3, 2, 1 and then GO!, one second each, four seconds in
            // all; the loop ends when countDown reaches -1.
            while (countDown > -1)
            {
                if(countDown!=0)
                {
                    guiTextCountdown.text = countDown.ToString();
                    yield return new WaitForSeconds(1f);
    
                }
                else
                {
                    guiTextCountdown.text = "GO!";
                    yield return new WaitForSeconds(1f);
    
                }
                countDown--;
            }
        

        //init calls to enable the power objects like rocket cloak etc
        collisionDetetctionPlayerObject.init();

        if(SetMusic)
            mainCamera.Play();
        else 
            mainCamera.Pause();

        CountdownScriptrObject.enabled = true;
        guiTextCountdown.text = string.Empty;
        guiTextCountdown.enabled = false;
        CharacterAnimator.SetBool("start", true);
        characterControlObject.powerPanel.SetActive(true);
        CharacterBoxCollider.enabled = false;
        scoreEnable.SetActive(true);
        continueOrGameOverObject.paused = false;
        obstaclesControlScript.enabled = true;
        // ShowScore runs as a coroutine on this component, not on ContinueOrGameOver.
        StartCoroutine(showScoreRoutine = continueOrGameOverObject.ShowScore());

    }

   

    //play function after a continue screen
    public void play_continue()
    {

        // Power buttons stay off during the resume countdown.
        addPowerScriptObject.buttonNonInteractable();
        continueOrGameOverObject.continueScreen.SetActive(false);
        continueOrGameOverObject.pauseScreen.SetActive(false);
        scoreEnable.SetActive(false);
        CountdownScriptrObject.enabled = false;
        CharacterAnimator.enabled = true;

        StartCoroutine(ContinueCountdown());

        Debug.Log("end of play_continue");

    }
    /// <summary>
    /// Counts frames rather than seconds because Time.timeScale is still 0 from the crash, so
    /// WaitForSeconds would never finish. Each number shows for 20 frames, about a third of a
    /// second at 60 fps, or 80 frames in all.
    /// </summary>
    IEnumerator ContinueCountdown()
    {
        guiTextCountdown.enabled = true;

        for (int i = 0; i < 20; i++)
        {
            yield return null;
            guiTextCountdown.text = "3";
        }
        for (int i = 0; i < 20; i++)
        {
            yield return null;
            guiTextCountdown.text = "2";
        }
        for (int i = 0; i < 20; i++)
        {
            yield return null;
            guiTextCountdown.text = "1";
        }
        for (int i = 0; i < 20; i++)
        {
            yield return null;
            guiTextCountdown.text = "GO!";
        }

        if(SetMusic)
            mainCamera.Play();
        else 
            mainCamera.Pause();

        CountdownScriptrObject.enabled = true;
        // Power buttons come back only when no power object is on the road.
        if (obstaclesControlScript.powerIsOnRoad == false)
            addPowerScriptObject.buttonInteractable();
       

        CharacterAnimator.enabled = true;
        guiTextCountdown.enabled = false;
        continueOrGameOverObject.paused = false;
        // A video continue's trip to the background is over, so a later pause opens the pause screen again.
        continueOrGameOverObject.appPausedDueToAd = false;
        scoreEnable.SetActive(true);

        // Scaled time is restored last, so nothing moves before GO has been shown.
        Time.timeScale = 1;
        yield return null;
    }
    public void StopShowScoreCoroutine()
    {
        StopCoroutine(showScoreRoutine);
    }
}
