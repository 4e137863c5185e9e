/*
 * Drives the player through a rocket or kite flight in three stages. Update polls two static flags
 * set by the power buttons and, on seeing one, clears it and starts a coroutine that lifts the
 * player over about one second to a point ahead and above. When that point is reached the
 * coroutine sets reachedTarget, and FixedUpdate then holds the player at a fixed height in one of
 * three lanes, moving forward each step, until the power's time limit runs out and the flight
 * state is reset.
 */
using System.Collections;
using UnityEngine;

public class RocketAndGlider : MonoBehaviour
{

    public float rocketHeight = 13f;
    public float heightOfGlider = 11.5f;
    public float rocketGliderSpeed = 25f;
    private Animator animator;
    private float timeStarted;
    public GameObject kiteBody, rocketBody;
    public AddPowersScript addPowerScriptObject;
    public RocketPower rocketPowerObject;
    public HelmetPower helmetPowerObject;
    /// <summary>
    /// kite and rocket say which flight is running; reachedTarget separates the climb stage from
    /// the cruise stage.
    /// </summary>
    public bool kite, reachedTarget, rocket;
    public CharacterControl characterControlObj;
    public int timeLimit;
    public int defaultTimeLimit = 10;
    public ContinueOrGameOver continueOrGameOverObject;
    public GUIText guiTextCountdown;
    // Use this for initialization
    void Start()
    {
        Debug.Log("----------------RocketAndGlider Start--------------");
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // The rocket is checked first; if both flags are set in the same frame the kite flag
        // survives and starts its flight on a later frame.
        if (RocketPower.rokJump)
        {
            characterControlObj.jumpMode = false;
            RocketPower.rokJump = false;
            // With forward (0,0,1), up (0,1,0) and rocketHeight 13 the climb offset is (0,13,13).
            Vector3 direction = (this.transform.forward + this.transform.up) * rocketHeight;
            StartCoroutine(Rocket(direction));
            Debug.Log("RocketPower");
        }
        else if (AddPowersScript.kiteHolded)
        {			
            characterControlObj.jumpMode = false;
            AddPowersScript.kiteHolded = false;
            Vector3 direction = (this.transform.forward + this.transform.up) * heightOfGlider;
            StartCoroutine(Glider(direction));
            Debug.Log("kiteHolded");
        }

    }



    void FixedUpdate()
    {
        if (kite || rocket)
        {
            if (reachedTarget)
            {
                if (rocket)
                {
                    // Rocket duration follows the stored rocket grade: 10 for grades 0 and 1, 12
                    // for grade 2, and 0 for other grades, which ends the flight on the first
                    // step.
                    int i = PlayerPrefs.GetInt("rocketgrade");
                    timeLimit = rocketPowerObject.getRocketTimeLimit(i);
                }
                else if (kite)
                {
                    timeLimit = 10;
                }

                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so timeStarted counts
                // seconds of cruise.
                timeStarted += Time.deltaTime;

                if (timeStarted <= timeLimit)
                {
                    Vector3 vec3 = this.gameObject.transform.position;

                    if (rocket)
                    {
                        // The lane comes from the steering flags: neither gives 0, right alone
                        // 5.2, left alone -5.2; if both are set x keeps its current value.
                        if (!characterControlObj.isleft && !characterControlObj.isright)
                        {
                            vec3.x = 0f;
                        }
                        else if (characterControlObj.isright && !characterControlObj.isleft)
                        {
                            vec3.x = 5.2f;

                        }
                        else if (characterControlObj.isleft && !characterControlObj.isright)
                        {
                            vec3.x = -5.2f;
                        }
                        vec3.y = rocketHeight;
                    }
                    if (kite)
                    {
                        if (!characterControlObj.isleft && !characterControlObj.isright)
                        {
                            vec3.x = 0f;
                        }
                        else if (characterControlObj.isright && !characterControlObj.isleft)
                        {
                            vec3.x = 5.2f;

                        }
                        else if (characterControlObj.isleft && !characterControlObj.isright)
                        {
                            vec3.x = -5.2f;
                        }
                        vec3.y = heightOfGlider;
                    }
                    // While paused the position is left alone, but the timer above keeps running.
                    if (!continueOrGameOverObject.paused)
                    {
                        transform.position = vec3;

                        // Forward advance per fixed step is rocketGliderSpeed times 0.04, which is
                        // 1 unit at the default speed of 25.
                        transform.position += this.gameObject.transform.forward * rocketGliderSpeed * 0.04f;
                    }
                }
                else
                {
                    characterControlObj.jumpMode = false;
                    // Turning gravity on lets the player fall back from the cruise height.
                    GetComponent<Rigidbody>().useGravity = true;
                    kite = false;
                    rocket = false;
                    timeStarted = 0f;
                    reachedTarget = false;
                    kiteBody.SetActive(kite);
                    rocketBody.SetActive(rocket);
                    // Both flags were just cleared, so the branch is decided by the power scripts'
                    // enabled state, with the rocket checked before the kite.
                    if (!rocket && rocketPowerObject.isRocketPowerEnabled())
                    {
                        rocketPowerObject.cameraPositionRocketKite = false;
                        helmetPowerObject.rocketHelmetPower();
                        addPowerScriptObject.coinBunch.SetActive(false);
                    }
                    else if (!kite && addPowerScriptObject.isKitePowerEnabled())
                    {
                        rocketPowerObject.cameraPositionRocketKite = false;
                        helmetPowerObject.kiteHelmetPower();
                        addPowerScriptObject.coinBunch.SetActive(false);
                    }
                    animator.SetBool("kite", kite);
                    animator.SetBool("rocket", rocket);
                    animator.SetFloat("speed", 0f);
                }
            }
        }
    }

    private IEnumerator Glider(Vector3 direction)
    {
        kite = true;
        animator.SetBool("kite", kite);
        Vector3 startPoint = transform.position;    //Starting point is the player's position once we made this call
        Vector3 targetPoint = startPoint + direction;  //Target point the player has to reach
        float timeSinceStarted = 0.0f;
        while (true)
        {
            timeSinceStarted += Time.deltaTime;
            // Lerp clamps its factor to 1, so once accumulated frame time reaches one second the
            // position equals targetPoint and the loop ends.
            transform.position = Vector3.Lerp(startPoint, targetPoint, timeSinceStarted * 1);
            if (transform.position == targetPoint)
            {
                reachedTarget = true;
                yield break;
            }
            yield return null;
        }
    }

    private IEnumerator Rocket(Vector3 direction)
    {
        rocket = true;
        animator.SetBool("rocket", rocket);
        Vector3 startPoint = transform.position;    //Starting point is the rocket's position once we made this call
        Vector3 targetPoint = startPoint + direction;  //Target point the rocket has to reach
        float timeSinceStarted = 0.0f;
        while (true)
        {
            timeSinceStarted += Time.deltaTime;
            // Same climb as Glider, differing only in the flag and animator parameter it sets.
            transform.position = Vector3.Lerp(startPoint, targetPoint, timeSinceStarted * 1);
            if (transform.position == targetPoint)
            {
                reachedTarget = true;
                yield break;
            }
            yield return null;
        }
    }
}
