/*
 * Routes every trigger the player enters by the other object's tag. Pickups go to AddPowersScript,
 * coins go to CoinsManagement, and hurdles either use up a helmet or rocket hit, pass harmlessly
 * under an energy drink or shield, or stop the run. A stopping hit freezes Time.timeScale, stores
 * the continue price in PlayerPrefs "diamondtext" and opens the continue screen through
 * ContinueOrGameOver. A broken hurdle has its collider turned off, and a coroutine turns it back
 * on three seconds later, taking it from collisionObjectInfo when it starts. CountdownScript calls
 * init once the start countdown ends, so the timed powers are set up before play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class CollisionDetectionWithPlayer : MonoBehaviour
{
    /// <summary>
    /// True while a shield from manageShieldPower is in effect, and hurdles are ignored while it is
    /// set. stopNoCollisionsHasToTake clears it ten seconds after the last shield pickup.
    /// </summary>
    private bool noCollisionsHasToTake;
    /// <summary>
    /// Hit counters start at 1 and rise by one per absorbed hit, so a grade of N read from
    /// PlayerPrefs absorbs N-1 hits. For example, helmetgrade 3 absorbs two hurdles and the third
    /// removes the helmet, which sets its counter back to 1 for the next one.
    /// </summary>
    int rocketHits = 1;
    int helmetHits = 1;
    public AddPowersScript addPowerScriptObject;
    public HelmetPower helmetPowerObject;
    public RocketPower rocketPowerObject;
    public EnergyDrink energyDrinkObject;
    /// <summary>
    /// Counts plain crashes that reach the continue logic, minus the one refunded when a video
    /// continue is offered. The diamond price is 2 to the power of (collisionCheck - 1).
    /// </summary>
    private int collisionCheck = 0;
    /// <summary>
    /// The crashed hurdle is moved to the player's z minus 30. For example, a player at z 200 puts
    /// it at 170, behind the player, so resuming does not trigger it again.
    /// </summary>
    int newZPos = 30;
    int requestCount = 1;
    /// <summary>
    /// Set by the first crash that finds a video ready, so later crashes skip the video offer and
    /// go straight to a diamond price.
    /// </summary>
    bool isVideoAvailable = false;
    public ContinueOrGameOver continueOrGameOverObject;
    public CoinsManagement coinsManagementObject;
    GameObject tempObj;
    public PowerManagerScript powerManagerScriptObject;
    /// <summary>
    /// Holds the last hurdle whose collider was turned off, so enableObjectCollider can turn it
    /// back on.
    /// </summary>
    Collider collisionObjectInfo;
    public ContinueTimer continueTimerObj;
    public videoAdds videoAddsObject;

    // Use this for initialization 
    void Awake()
    {
        // Records in PlayerPrefs that a new game play has begun, each time this component wakes.
        PlayerPrefs.SetInt("isNewGamePlay", 1);
    }

    void Start()
    {
    }

    /// <summary>
    /// Sets up the helmet, rocket and energy drink powers; CountdownScript calls this after its
    /// start countdown shows GO.
    /// </summary>
    public void init()
    {
        helmetPowerObject.initHelmet();
        rocketPowerObject.initRocket();
        energyDrinkObject.initEnergyDrink();
    }
    /// <summary>
    /// The tag of the entered object picks the action, and a tag that matches no case does nothing.
    /// </summary>
    public void OnTriggerEnter(Collider collisionInfo)
    {
        string name = getNameOfHurdle(collisionInfo);
        identifyingPlayerBehaviour(name, collisionInfo);
    }

    //get the name of the current Hurdle 
    string getNameOfHurdle(Collider collisionInfo)
    {
        string name = collisionInfo.gameObject.tag;
        return name;
    }

    //main part of the program
    //checks for what type of hurdle the environment has push to the player 
    // and then take approperiate action
    void identifyingPlayerBehaviour(string state, Collider collisionInfo)
    {

        // Every case logs and hands the collider on, except "hurdle", which holds the crash rules.
        switch (state)
        {
            case "kite":
                {
                    Debug.Log("kite");
                    addPowerScriptObject.manageKitePower(collisionInfo);
                    break;
                }
            case "shield":
                {
                    Debug.Log("shield");
                    // The shield flag comes from manageShieldPower. Invoke runs on scaled time, so
                    // the ten seconds do not pass while the game is frozen.
                    noCollisionsHasToTake = addPowerScriptObject.manageShieldPower(collisionInfo);
                    this.CancelInvoke("stopNoCollisionsHasToTake");
                    this.Invoke("stopNoCollisionsHasToTake",10f);
                    break;
                }
            case "magnet":
                {
                    Debug.Log("magnet");
                    addPowerScriptObject.manageMagnetPower(collisionInfo);
                    break;
                }
            case "eyeglass":
                {
                    Debug.Log("eyeglasees");
                    addPowerScriptObject.manageEyeGlasesPower(collisionInfo);
                    break;
                }
            case "twox":
                {
                    Debug.Log("2xdouble");
                    addPowerScriptObject.manage2XPower(collisionInfo);
                    break;
                }
            case "fourx":
                {
                    Debug.Log("4xmult");
                    addPowerScriptObject.manage4XPower(collisionInfo);
                    break;
                }
            case "coin":
                {
                    coinsManagementObject.coinDetectionWithSparkEffect(collisionInfo);
                    break;
                }

            // There are three paths: a helmet without a rocket, a helmet with a rocket, or
            // neither, which is a plain crash. A kite still active with the helmet ends together
            // with the helmet on the first hit.
            case "hurdle":
                {
                    //if helmet power is active and collsion with hurdle
                    if (helmetPowerObject.isHelmetModelActiveInHierarchy() && rocketPowerObject.isRocketPowerEnabled() == false)
                    {
                        int HelmetgradeValue = PlayerPrefs.GetInt("helmetgrade");
                        Debug.Log ("Helmet tirgger main");
                      
                        if (addPowerScriptObject.isKitePowerEnabled())
                        {
                            collisionObjectInfo = collisionInfo;
                            // The collider goes off first so the same hurdle cannot fire again
                            // while it explodes; enableObjectCollider restores it after three
                            // seconds.
                            collisionObjectInfo.gameObject.transform.gameObject.GetComponent<Collider>().enabled = false;
                            StartCoroutine(enableObjectCollider());
                            // BroadcastMessage calls Explode on every component of this object and
                            // its children.
                            this.BroadcastMessage("Explode");
                            helmetPowerObject.disableHelmetModel();
                            helmetPowerObject.enableHairStyleModel();
                            // When the kite ends, the rocket and glider coin bunches are removed
                            // and normal coin bunches return to the road.
                            addPowerScriptObject.destroyKitePower();
                            addPowerScriptObject.DisableCoinsBunchForRocketAndGlider();
                            addPowerScriptObject.activatePanelAndSecuredPowers();
                            addPowerScriptObject.bringCoinsBunchOnRoad();
                        }
                        else if (HelmetgradeValue > helmetHits)
                        {
                          	Debug.Log("helmet collision in if");
                            collisionObjectInfo = collisionInfo;
                            collisionObjectInfo.gameObject.transform.gameObject.GetComponent<Collider>().enabled = false;
                            StartCoroutine(enableObjectCollider());
                            this.BroadcastMessage("Explode");
                            helmetHits = helmetHits + 1;
                        }
                        else
                        {
                            collisionObjectInfo = collisionInfo;
                            collisionObjectInfo.gameObject.transform.gameObject.GetComponent<Collider>().enabled = false;
                            StartCoroutine(enableObjectCollider());
                            this.BroadcastMessage("Explode");
                            helmetPowerObject.disableHelmetModel();
                            helmetPowerObject.enableHairStyleModel();
                            addPowerScriptObject.activatePanelAndSecuredPowers();
                            helmetHits = 1;
                        }
                    }
                    else if (helmetPowerObject.isHelmetModelActiveInHierarchy() && rocketPowerObject.isRocketPowerEnabled())
                    {
                        Debug.Log("else if");
                        int RocketgradeValue = PlayerPrefs.GetInt("rocketgrade");
                        if (RocketgradeValue > rocketHits)
                        {
                            collisionObjectInfo = collisionInfo;
                            collisionObjectInfo.gameObject.transform.gameObject.GetComponent<Collider>().enabled = false;
                            StartCoroutine(enableObjectCollider());
                            this.BroadcastMessage("Explode");
                            rocketHits = rocketHits + 1;
                            addPowerScriptObject.DisableCoinsBunchForRocketAndGlider();


                            Debug.Log("if on rocketTrigger: ");
                        }
                        else
                        {
                            collisionObjectInfo = collisionInfo;
                            collisionObjectInfo.gameObject.transform.gameObject.GetComponent<Collider>().enabled = false;
                            StartCoroutine(enableObjectCollider());
                            this.BroadcastMessage("Explode");
                            helmetPowerObject.disableHelmetModel();
                            helmetPowerObject.enableHairStyleModel();
                            rocketPowerObject.destroyRocketPower();
                            rocketHits = 1;
                            if (helmetPowerObject.doubleTap == true)
                            {
                                helmetPowerObject.setNewGamePlay(true);
                                helmetPowerObject.doubleTap = false;

                            }
                            addPowerScriptObject.DisableCoinsBunchForRocketAndGlider();
                            addPowerScriptObject.activatePanelAndSecuredPowers();
                            addPowerScriptObject.bringCoinsBunchOnRoad();
                        }
                    }
                    else
                    {
                        // On a plain hit, an energy drink or an active shield makes the hurdle
                        // harmless and nothing else happens.
                        if (energyDrinkObject.isEnergyDrinkAcquired() == true || noCollisionsHasToTake == true)
                        {
                            break;
                        }
                        //if no power is active..collide normally
                        collisionCheck++;
                        // Freezing scaled time stops movement, and paused stops ShowScore from
                        // adding points until a countdown clears it.
                        Time.timeScale = 0f;
                        continueOrGameOverObject.paused = true;
                        continueOrGameOverObject.scoreScreen.SetActive(false);
                        // If any of the three ad networks has a video ready and none was offered
                        // yet, the crash is refunded from collisionCheck. The continue screen then
                        // opens with the watch button and no new diamond price is set.
                        if (UnityEngine.Advertisements.Advertisement.IsReady() || Vungle.isAdvertAvailable() || AdColony.IsVideoAvailable(videoAddsObject.zoneId))
                        {
                            if (isVideoAvailable == false)
                            {


                                collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x, collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
                                continueOrGameOverObject.watchTheVideoButton.SetActive(true);
                                isVideoAvailable = true;
                                collisionCheck = collisionCheck - 1;
                                continueScreenDisplay();
                                return;
                            }
                        }
                        // Price trace: with no video offer, the first crash costs 2^0 = 1 diamond,
                        // the second 2 and the third 4. After a video offer the refunded count
                        // makes the next crash cost 1.
                        int score = 0;
                        score = collisionCheck - 1;
                        float diamonds = 1;
                        diamonds = Mathf.Pow(2, score);
                        int diamondValue = (int)diamonds;
                        // The price is stored in PlayerPrefs, where diamondScoreDisplay shows it
                        // and diamondInContinueScreenOnClick charges it.
                        PlayerPrefs.SetInt("diamondtext", diamondValue);
                        continueOrGameOverObject.diamondScoreDisplay();

                        collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x, collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);

                        continueScreenDisplay();
                        break;
                        }
						break;
                    }
            }
		}

        /// <summary>
        /// Runs ten seconds of scaled time after the last shield pickup.
        /// </summary>
        private void stopNoCollisionsHasToTake()
        {
            noCollisionsHasToTake = false;
        }

        /// <summary>
        /// Opens the continue screen and restarts its timer, then updates the high score, fills the
        /// coin and diamond strip and submits the score to the leaderboard.
        /// </summary>
        public void continueScreenDisplay()
        {
        continueOrGameOverObject.continueScreen.SetActive(true);
        continueTimerObj.ResetTimerValues();
        continueOrGameOverObject.saveScores();
        continueOrGameOverObject.getPointsToReachHighScore();
        }
 

        //Enable the box_collider after 3 seconds
        IEnumerator enableObjectCollider()
        {
            // WaitForSeconds counts scaled time, so the three seconds stand still while
            // Time.timeScale is 0. The collider is taken before the wait, so each broken hurdle
            // gets its own collider back.
            Collider hurdleCollider = collisionObjectInfo;
            yield return new WaitForSeconds(3.0f);
            hurdleCollider.gameObject.transform.gameObject.GetComponent<Collider>().enabled = true;

        }
    }
