/*
 * Drives the screens around a pause or the end of a run, and the score shown during play. A plain
 * crash reaches the continue screen, where the player either pays the PlayerPrefs "diamondtext"
 * price from "TotalDiamonds" and returns through CountdownScript.play_continue, or gives up to the
 * exit screen. The exit screen adds the run's coins to the stored total and shows an interstitial.
 * When the balance is short, the shortfall kept in reqdiamondsToPurchase chooses both the offer
 * text and the Unibill item that diamondOnClick buys. The public paused flag is shared with
 * CountdownScript and CollisionDetectionWithPlayer, and ShowScore only adds points while it is
 * false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ContinueOrGameOver : MonoBehaviour
{
    [SerializeField]
    private string gameID;
    public CountdownScript countDownScriptObject;
    public CoinsManagement coinManagementObject;
    public ScoreManagement scoreManagementObject;
    public CharacterControl characterControlObject;
    public EnergyDrink energyDrinkObject;
    public HelmetPower helmetPowerObject;
    public RocketPower rocketPowerObject;
    public PowerManagerScript PowerManagerScriptObject;
    public AddPowersScript powersScriptObject;
    public DiamondManagement diamondManagementObject;

    public bool paused;

    int playcount;
    public GUIText guiTextCountdown;
    public GameObject watchTheVideoButton;
    public GameObject diamondButton;
    public GameObject continueScreen, exitScreen, pauseScreen, scoreScreen, powerPanel, diamondPurchasePanel;
    public Text coinsTextInContinueScreen, totalDiamondsTextInContinueScreen, diamondDeductInContinueScreen, scoreCountText, coinCountText;
    public Text coinsTextInExitScreen, totalDiamondsTextinExitScreen, currentCoinsInExitScreen, currentscoreInExitScreen, highScoreTextInExitScreen, notEnoughDiamondsSub;
    string beachRunurl = "market://details?id=com.Jaltedex.FatBoyRun";
    public Sprite diamondSprite;
    /// <summary>
    /// Set when the pause screen opens, so that going home from the pause screen adds this run's
    /// coins to the total once.
    /// </summary>
    public bool pauseCoin = false;
    /// <summary>
    /// While true, an application pause leaves the game as it is instead of opening the pause
    /// screen.
    /// </summary>
    public bool appPausedDueToAd = false;
    public GameObject diamondTexture;
    public bool diamondPanelActiveInHierarchy;
    /// <summary>
    /// Shortfall between the continue price and the balance from the last diamond continue attempt;
    /// diamondOnClick buys by it.
    /// </summary>
    int reqdiamondsToPurchase;
    public ContinueTimer continueTimerObj;

    /// <summary>
    /// Kept as a float so the per-frame fractions in ShowScore add up; it is shown and saved
    /// rounded.
    /// </summary>
    public float currentScore;
    public PlayAudioScript playAudioScript;
    public videoAdds videoAddsObject;

    //Score 
    public float scaleincrement = 0.2f;

    // Use this for initialization
    void Awake()
    {
        Debug.Log("----------------ContinueOrGameOver Awake--------------");
        //for adding a single time diamonds
        int diamondChecking = PlayerPrefs.GetInt("isDiamondFirstInstalled");
            // A missing key reads as 0, so only the first launch grants 5 diamonds and sets up the
            // free and paid powers; the flag then blocks a repeat.
            if (diamondChecking == 0)
            {
                PlayerPrefs.SetInt("TotalDiamonds", 5);
                PlayerPrefs.SetInt("isDiamondFirstInstalled", 1);
                PowerManagerScriptObject.initFreePower();
                PowerManagerScriptObject.initPaidPower();
            }

        // Every Awake raises the stored play count by one.
        playcount = PlayerPrefs.GetInt("play_count");
        playcount++;
        PlayerPrefs.SetInt("play_count", playcount);
        PlayerPrefs.SetInt("coinadded", 1);
    }

    void Start()
    {
        Debug.Log("----------------ContinueOrGameOver  start--------------");

        scaleincrement = 0.2f;
        // Score stays still until a countdown clears this flag.
        paused = true;

        // Enabling the power objects
        PowerManagerScriptObject.activatePowerObjects();
    }

    void Update()
    {


    }


    // implement for app pause functionality.
    void OnApplicationPause(bool pauseStatus)
    {
        // Only a move to the background opens the pause screen, and only when an ad did not cause
        // it and no countdown is showing. An open continue, pause or exit screen returns early so
        // screens do not stack.
        if (pauseStatus && appPausedDueToAd == false && guiTextCountdown.enabled == false)
        {

            if (continueScreen.activeInHierarchy == true || pauseScreen.activeInHierarchy == true || exitScreen.activeInHierarchy == true || guiTextCountdown.enabled == true)
            {
                return;
            }

            Debug.Log("onApplication pause else part");
            pauseCoin = true;
            paused = true;
            countDownScriptObject.mainCamera.Pause();
            pauseScreen.SetActive(true);
            scoreScreen.SetActive(false);
            Time.timeScale = 0;
            appPausedDueToAd = false;
        }
    }

    //this function is called to pause the game in game play
    public void pauseOnClickInGamePlay()
    {
        // Music on the main camera's AudioSource is paused, and Time.timeScale 0 freezes movement
        // and scaled waits.
        pauseCoin = true;
        paused = true;
        countDownScriptObject.mainCamera.Pause();
        pauseScreen.SetActive(true);
        scoreScreen.SetActive(false);
        Time.timeScale = 0;
    }

    //this function is called when clicked on promototional app
    public void AppPromotion()
    {
        Application.OpenURL(beachRunurl);
    }

    //this function is called when the diamond button is clicked in continue screen
    public void diamondInContinueScreenOnClick()
    {
        // For example, with a balance of 3 and a price of 8, the purchase panel opens with a
        // shortfall of 5, which falls in the 20-diamond tier. With a balance of 10 the price is
        // paid, leaving 2, and play_continue runs the resume countdown.
        int diamondAvail = diamondManagementObject.getTotalNumberOfdiamonds();
        int diamondDecrement = PlayerPrefs.GetInt("diamondtext");

        if (diamondAvail < diamondDecrement)
        {
            diamondPanelActiveInHierarchy = true;
            diamondPurchasePanel.SetActive(true);
            reqdiamondsToPurchase = diamondDecrement - diamondAvail;
            diamondPurchaseText();
            // On this branch the unchanged balance is written back and nothing is deducted.
            PlayerPrefs.SetInt("TotalDiamonds", diamondAvail);
        }
        else
        {
            diamondAvail = diamondAvail - diamondDecrement;
            PlayerPrefs.SetInt("TotalDiamonds", diamondAvail);
            scoreScreen.SetActive(true);
            countDownScriptObject.play_continue();
        }
    }


    //this function is called when the diamond button is clicked in exit screen
    public void diamondOnClick()
    {
        // Relies on the shortfall from the last diamondInContinueScreenOnClick; it is 0 until that
        // has run, which falls in the first tier.
        diamondPurchase(reqdiamondsToPurchase);

    }

    #region diamond purchase through unibill
    //used to display the diamonds required to buy from store
    public void diamondPurchaseText()
    {
        // Tiers by shortfall are up to 20, 50, 100, 250 and 600, and anything above 600 gets the
        // largest pack because the last test holds for every value that reaches it. The singular
        // "diamond" is used only for a shortfall of 1.
        if (reqdiamondsToPurchase <= 20)
        {
            if (reqdiamondsToPurchase == 1)
            {
                notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamond Buy 20 for Rs.60.00";

            }
            else
            {
                notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 20 for Rs.60.00";

            }
        }
        else if (reqdiamondsToPurchase <= 50)
        {
            notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 50 for Rs.124.00".ToString();
        }
        else if (reqdiamondsToPurchase <= 100)
        {
            notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 100 for Rs.186.00".ToString();
        }
        else if (reqdiamondsToPurchase <= 250)
        {
            notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 250 for Rs.311.00".ToString();
        }
        else if (reqdiamondsToPurchase <= 600)
        {
            notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 600 for Rs.622.00".ToString();
        }
        else if (reqdiamondsToPurchase <= 2000 || reqdiamondsToPurchase >= 2000)
        {
            notEnoughDiamondsSub.text = "You need " + reqdiamondsToPurchase + " more diamonds Buy 2000 for Rs.1245.00".ToString();
        }
    }

    // a connection is established wi to store to buy diamonds
    public void diamondPurchase(int reqdiamondsToPurchase)
    {

        // The flag is stored before the store call, so it is set whether or not the purchase
        // completes. Each tier maps to a fixed position, 6 to 11, in
        // Unibiller.AllPurchasableItems, so reordering that list changes which pack is bought.
        PlayerPrefs.SetInt("purchaseButtonPressed", 1);

        if (reqdiamondsToPurchase <= 20)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[6].Id, string.Empty);
        }
        else if (reqdiamondsToPurchase <= 50)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[7].Id, string.Empty);
        }
        else if (reqdiamondsToPurchase <= 100)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[8].Id, string.Empty);
        }
        else if (reqdiamondsToPurchase <= 250)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[9].Id, string.Empty);
        }
        else if (reqdiamondsToPurchase <= 600)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[10].Id, string.Empty);
        }
        else if (reqdiamondsToPurchase <= 2000 || reqdiamondsToPurchase >= 2000)
        {
            Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[11].Id, string.Empty);
        }

    }
    #endregion


    //this function is called when the user does not want to proceed on the continue screen
    public void giveUpInContinueScreenOnClick()
    {
        // Hides the continue screen and power panel, opens the exit screen and stops the
        // background music.
        continueScreen.SetActive(false);
        powerPanel.SetActive(false);
        exitScreen.SetActive(true);
        playAudioScript.secondSceneBg.GetComponent<AudioSource>().enabled = false;
        playAudioScript.secondSceneBg.GetComponent<AudioSource>().Pause();
        // This call also adds the run's coins to the stored total, unless they were added already.
        diamondsScoreCoinsDisplayInExitScreen();
        powersScriptObject.disablePowerOnClickOfGiveup();

        videoAddsObject.ShowInterstitial();
    }
    //used to close the strip when no diamond is present
    public void diamondPurchasePopUpCloseOnClick()
    {
        // Only the panel closes. The exit-screen figures are refreshed, which adds the run's coins
        // to the total once; a later give-up does not add them again.
        diamondPurchasePanel.SetActive(false);

        diamondsScoreCoinsDisplayInExitScreen();


    }

    //when the home button is pressed in exit screen
    public void homeInExitScreenOnclick()
    {
        powersScriptObject.disablePowerOnClickOfGiveup();

        // Every exit loads "Scene 2", and PlayerPrefs flags set alongside tell the loaded scene
        // what was chosen.
        GC.Collect();
        Application.LoadLevel("Scene 2");
    }

    //when the home button is pressed in pause screen
    public void homeInPauseScreenOnclick()
    {
        powersScriptObject.disablePowerOnClickOfGiveup();
        // attractCoins is static, so it keeps its value across the scene load unless it is cleared
        // here.
        if (AddPowersScript.attractCoins)
        {
            AddPowersScript.attractCoins = false;
        }
        if (pauseCoin)
        {
            coinManagementObject.addCoinsToTotalNumberOfCoins();
            pauseCoin = false;
        }

        // Time.timeScale is global and survives the load; the pause left it at 0.
        Time.timeScale = 1;
        GC.Collect();
        Application.LoadLevel("Scene 2");
    }

    //when the video button is clicked in exit screen
    public void playInExitScreenOnClick()
    {
        powersScriptObject.disablePowerOnClickOfGiveup();

        GC.Collect();
        Application.LoadLevel("Scene 2");
        // Flag written alongside the load of "Scene 2".
        PlayerPrefs.SetInt("playtoload", 1);
    }
    //when powerbanner is pressed in exit screen
    public void powerBannerInExitScreenOnClick()
    {
        powersScriptObject.disablePowerOnClickOfGiveup();
        // Flag written before the load of "Scene 2".
        PlayerPrefs.SetInt("powerbanner", 1);
        GC.Collect();
        Application.LoadLevel("Scene 2");
    }

    // after giving up coins,diamonds,score,totalCoinsAdded,display in exit screen are updated
    public void diamondsScoreCoinsDisplayInExitScreen()
    {

        // Coins are added to the total before TotalCoins is read, so the shown total includes this
        // run; "coinadded", set in Awake, lets them be added once a run.
        totalDiamondsTextinExitScreen.text = PlayerPrefs.GetInt("TotalDiamonds").ToString();

        if (PlayerPrefs.GetInt("coinadded") == 1)
        {
            coinManagementObject.addCoinsToTotalNumberOfCoins();
            PlayerPrefs.SetInt("coinadded", 0);
        }
        coinsTextInExitScreen.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        highScoreTextInExitScreen.text = scoreManagementObject.getHighScore().ToString();
        currentCoinsInExitScreen.text = string.Empty + coinManagementObject.getCurrentCoins().ToString();
        currentscoreInExitScreen.text = string.Empty + getCurrentScore().ToString();
    }
    public int getCurrentScore()
    {
        // Rounds the float score, for example 12.6 to 13.
        return Mathf.RoundToInt(currentScore);
    }

    //save the current score and coins achived
    public void saveScores()
    {
        //if the score reached in a play is hgh then it will update to high score
        scoreManagementObject.checkAndUpdateHighScore(getCurrentScore());

        //bydefaut the coins,diamonds added is shown in strip
        coinsTextInContinueScreen.text = coinManagementObject.getCurrentCoins().ToString();
        // The strip shows this run's coins next to the stored diamond total.
        totalDiamondsTextInContinueScreen.text = PlayerPrefs.GetInt("TotalDiamonds").ToString();
    }


    //submit the current score to the leaderboard
    public void getPointsToReachHighScore()
    {
        int pointsToScore = getCurrentScore();
        scoreManagementObject.SaveScoreToLeaderboard(pointsToScore);
    }


    //display the diamondvalue or get the value from pause screen
    public void diamondScoreDisplay()
    {

        diamondButton.SetActive(true);
        diamondDeductInContinueScreen.text = PlayerPrefs.GetInt("diamondtext") + " Diamonds";
        int HiddenDiamondText = PlayerPrefs.GetInt("diamondtext");

        // The singular form is used only for a price of 1.
        if (HiddenDiamondText == 1)
        {
            diamondDeductInContinueScreen.text = HiddenDiamondText + " Diamond";

        }
        else
        {
            diamondDeductInContinueScreen.text = HiddenDiamondText + " Diamonds";

        }

    }

    // to display the coins and diamonds total in strip
    public void ShowToatalCoins_Diamonds()
    {
        coinsTextInContinueScreen.text = string.Empty + PlayerPrefs.GetInt("TotalCoins");
        totalDiamondsTextInContinueScreen.text = string.Empty + PlayerPrefs.GetInt("TotalDiamonds");

    }

    //before showing advertisement the following conditions are checked for continueScreen to appear
    public bool returBoolValue()
    {
        // True only in active play, when no pause, continue or exit screen is open and no
        // countdown text is showing.
        if (pauseScreen.activeInHierarchy == true || guiTextCountdown.enabled == true || continueScreen.activeInHierarchy == true || exitScreen.activeInHierarchy == true)
        {
            return false;
        }

        return true;
    }


    //this function is called when the user does not want to proceed on the continue screen
    public void notEnoughCoinsCancel()
    {
        // Closes the purchase panel and continue screen for the exit screen, clears
        // diamondPanelActiveInHierarchy and shows an interstitial.
        diamondsScoreCoinsDisplayInExitScreen();

        diamondPurchasePanel.SetActive(false);

        continueScreen.SetActive(false);

        exitScreen.SetActive(true);


        diamondPanelActiveInHierarchy = false;

       videoAddsObject.ShowInterstitial();
    }


    /// <summary>
    /// Adds once per frame, so the rate follows the frame rate. At 60 fps normal play gives 6
    /// points a second, twoX gives 24 and fourX gives 60. twoX is tested first, so it wins if both
    /// flags are set.
    /// </summary>
    public IEnumerator ShowScore()
    {
        while (true)
        {

            if (paused == false)
            {
                if (AddPowersScript.twoXAquired == true)
                {
                    currentScore = currentScore + 0.4f;

                }
                else if (AddPowersScript.fourXAquired == true)
                {
                    currentScore = currentScore + 1f;

                }
                else
                {

                    currentScore = currentScore + 0.1f;

                }

                scoreCountText.text = " Score: " + Mathf.RoundToInt(currentScore);
                coinCountText.text = " Coins: " + coinManagementObject.getCurrentCoins();

            }
            // Yielding null keeps one step per frame, and the loop keeps running while paused.
            yield return null;
        }
    }

    //if diamonds purchase panel is active in hieraruchy and if we click anywhere in continue screen or wath video button it will disable the diamonds purchase panel 
    public void disablePurchaseDiamondScreen()
    {
        // Acts only while the purchase panel is open: it closes both screens, refreshes the strip
        // and retries the diamond continue. That retry reopens the panel if the balance is still
        // short, or pays and resumes if it now suffices.
        if (diamondPurchasePanel.activeInHierarchy == true)
        {
            continueScreen.SetActive(false);
            diamondPurchasePanel.SetActive(false);
            ShowToatalCoins_Diamonds();
            diamondInContinueScreenOnClick();
        }
    }

    public void admobInterstitial()
    {
    }

}
