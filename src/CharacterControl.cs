using UnityEngine;
using UnityEngine.UI;
using System;

public class CharacterControl : MonoBehaviour {

    private int timer;
    public bool isleft;
    public bool isright;
    //Start time of the swipe is recorded when the touch begins
    private float fingerStartTime;
    //countDownscriptObj is used to check whether the countdown text is showing
    public CountdownScript countDownscriptObj;

    //continueOrGameoverObj gives access to the pause and continue screens
    public ContinueOrGameOver continueOrGameoverObj;
    //animator is used to control the jump animation 
    private Animator animator;
    private Rigidbody rigidbody;
    public AddPowersScript powersScriptObject;
    private float touchDuration;
    private Touch touch;
    //helmetPower is used to control the various helmet power functions
    public HelmetPower helmetPowerObject;
    public CoinsManagement coinManagementobj;
    public Text scoreCountText;
    public Text coinCountText;
    public ScoreManagement scoreManagementScriptObj;
    public DiamondManagement diamondManagementObj;
    public PowerManagerScript powerManagerScriptObject;

    public Shader curvedShader;
    //jumpMode is true while the player is in the jump
    public bool jumpMode;
    public ObstaclesControlScript obstaclesControlScriptObj;
    public int camPosition;
    //used to check whether the rocket or glider effect is active
    public RocketAndGlider rocketAndGliderObject;
    //power panel gameobject is enabled and disabled through the button panel methods
    public GameObject powerPanel;
    public GUIText guiTextCountdown;
    //fingerStartPos is the starting position of the swipe 
    private Vector2 fingerStartPos = Vector2.zero;

    private bool onGround = true;

    //Set the minimum Swipe distance 
    //Maximum time to wait for swipe
    private float minSwipeDist = 50.0f;
    private float maxSwipeTime = 0.5f;
    //playerPosition is the horizontal offset of the left and right lanes
    public float playerPosition = 5.2f;
    //moveSpeedMultiplier scales the root motion velocity
    [Range(0.1f, 10.0f)]
    [SerializeField]
    private float moveSpeedMultiplier = 3.0f;

    void Awake()
    {
        Debug.Log("----------------CharacterControl Awake--------------");
        animator = GetComponent<Animator>();
        rigidbody = GetComponent<Rigidbody>();
    }

    void Start()
    {

        Debug.Log("----------------CharacterControl Start--------------");
        Application.targetFrameRate = 100;
        //Right and left movement of player is to be set zero before starting the game 
        isright = false;
        isleft = false;
        Time.timeScale = 1;
       
        SetUpAnimator();
    }

    public void buttonPanelVisible()
    {
        powerPanel.SetActive(true);
    }

    public void buttonPanelInvisible()
   {
        powerPanel.SetActive(false);
    }
    
    /// <summary>
    /// Sets the player position on the rigidbody based on isleft and isright:
    /// center lane when neither is set, left lane when isleft is set,
    /// right lane when isright is set.
    /// </summary>
    private void settingPlayerPosition() 
    {
       
       
        if (isleft == false && isright == false) 
        {
            rigidbody.position = new Vector3(0f, rigidbody.position.y, rigidbody.position.z);
        }

       
        if (isleft == true && isright == false)
        {
           
            rigidbody.position = new Vector3(-playerPosition, rigidbody.position.y, rigidbody.position.z);
        }

        
        if (isleft == false && isright == true)
        {
          
            rigidbody.position = new Vector3(playerPosition, rigidbody.position.y, rigidbody.position.z);
        }       
    }

   void Update()
    {
        
        if (transform.position.y <= 0.1)
        {
            Vector3 t = transform.position;
            t.y = 0;
            transform.position = t;
            rigidbody.useGravity = false;
            
            this.onGround = true;
        }
        
        else
        {
            this.onGround = false;

            if (jumpMode)
            {
                rigidbody.useGravity = false;
            }
            else if (rocketAndGliderObject.rocket == true || rocketAndGliderObject.kite == true)
            {
                rigidbody.useGravity = false;
            }
            else
            {
                rigidbody.useGravity = true;
            }
        }

        
        
        // Swipe handling is skipped during the countdown and on the pause and continue screens
        if ((countDownscriptObj.guiTextCountdown.enabled != true))
        {
           if ((continueOrGameoverObj.pauseScreen.activeInHierarchy !=true) && (continueOrGameoverObj.continueScreen.activeInHierarchy != true))
           {
                if (Input.touchCount > 0)
                      {
                   foreach (Touch t in Input.touches)
                   {
                       switch (t.phase)
                       {
                           case TouchPhase.Began:
                               fingerStartTime = Time.time;
                               fingerStartPos = t.position;
                               break;
                           case TouchPhase.Ended:
                               float gestureTime = Time.time - fingerStartTime;
                               float gestureDist = (t.position - fingerStartPos).magnitude;

                               //If the gesture time is less than the maximum swipe time and the distance is greater than the minimum swipe distance
                               //the swipe is processed
                               if ((gestureTime < maxSwipeTime) && (gestureDist > minSwipeDist))
                               {
                                   Vector2 direction = t.position - fingerStartPos;
                                   Vector2 swipeType = Vector2.zero;

                                   if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                                   {
                                       swipeType = Vector2.right * Mathf.Sign(direction.x);
                                   }
                                   else
                                   {
                                       swipeType = Vector2.up * Mathf.Sign(direction.y);
                                   }

                                   //Horizontal swipes move the player one lane to the left or right
                                   if (swipeType.x != 0.0f)
                                   {
                                       if (swipeType.x > 0.0f)
                                       {

                                           //from the center lane the player goes to the right lane
                                           if ((isright == false) && (isleft == false))
                                           {
                                               isright = true;
                                           }
                                           //from the left lane the player goes back to the center lane
                                           else if ((isright == false) && (isleft == true))
                                           {
                                               transform.position = new Vector3(0f, transform.position.y, transform.position.z);
                                               isleft = false;
                                           }

                                       }
                                       if (swipeType.x < 0.0f)
                                       {
                                           //from the center lane the player goes to the left lane
                                           if ((isright == false) && (isleft == false))
                                           {
                                               transform.position = new Vector3(-playerPosition, transform.position.y, transform.position.z);
                                               isleft = true;
                                           }
                                           //from the left lane there is nothing to do
                                           else if ((isleft == true) && (isright == false))
                                           {

                                           }
                                           //here we are checking the navigation from right lane to center lane 
                                           else if ((isleft == false) && (isright == true))
                                           {
                                               transform.position = new Vector3(0f, transform.position.y, transform.position.z);
                                               isright = false;
                                           }
                                       }
                                   }

                                   //An upward swipe on the ground starts the jump
                                   if ((swipeType.y != 0.0f) && onGround)
                                   {
                                       if (swipeType.y > 0.0f)
                                       {
                                               jumpMode = true;
                                               animator.applyRootMotion = true;
                                               animator.SetFloat("speed", 2f);
                                       }
                                       
                                   }
                               }

                               break;
                           default:
                               break;
                       }
                   }
                   }
               }
          } 
      

        settingPlayerPosition();

        /// To handle the mobile tap for helmet
        if (Input.touchCount > 0)
        {

            touchDuration += Time.deltaTime;

           
                touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Ended && touchDuration < 0.3f)
                {
                    if (touch.tapCount == 2)
                    {
                        if (!countDownscriptObj.guiTextCountdown.enabled)
                        {

                            if (!obstaclesControlScriptObj.powerIsOnRoad)
                            {
                                if ((helmetPowerObject.isNewGamePlay()) && (helmetPowerObject.isHelmetPowerAvailable()))
                                {

                                    if (helmetPowerObject.isHelmetModelActiveInHierarchy() == false)
                                    {
                                        if ((powersScriptObject.shieldModel.activeInHierarchy == false) && (powersScriptObject.kiteModel.activeInHierarchy == false))
                                        {
                                            if (continueOrGameoverObj.returBoolValue())
                                            {

                                                powersScriptObject.disablePanelAndSecuredPowers("helmet");
                                                helmetPowerObject.changeHelmetModelTexture();
                                                helmetPowerObject.setNewGamePlay(false);
                                                helmetPowerObject.doubleTap = false;
                                                helmetPowerObject.disableHelmetButton();

                                                if (!(helmetPowerObject.isGradeHelmet()))
                                                {
                                                    PlayerPrefs.SetInt("isFreeHelmetInstalled", 1);
                                                }


                                            }
                                        }
                                    }

                                }

                            }
                        }
                    }
                }
                else if (touch.phase == TouchPhase.Began)
                {

                    touchDuration = 0;
                }

        }

    }
    void LateUpdate()
    {

        float forwardSpeed = animator.GetFloat("speed");
        // we implement this function to override the default root motion.
        // this allows us to modify the positional speed before it's applied. 

        if (forwardSpeed == 0)
        {
            // update rotation
            rigidbody.rotation = animator.rootRotation;

            // update position

            if (forwardSpeed == 0 && Time.deltaTime > 0)
            {
                Vector3 velocity = (animator.deltaPosition) * moveSpeedMultiplier / Time.deltaTime;
                // we preserve the existing x and y parts of the current velocity.
                velocity.y = rigidbody.velocity.y;
                velocity.x = rigidbody.velocity.x;
                // we set the velocity of the rigidbody to the velocity of the root
                rigidbody.velocity = velocity;


            }
           
        }
    }
    void OnJumpAnimationEnd()
        // this function will be called by the jump animation itself
        // once it finishes
    {
        animator.applyRootMotion = false;
        animator.SetFloat("speed", 0f);
        jumpMode = false;
    }
    private void SetUpAnimator()
    {
        foreach (Animator a in GetComponentsInChildren<Animator>())
        {
            if (a != animator)
            {
                animator.avatar = a.avatar;
                Destroy(a);
                break;
            }
        }
    }
}
