/*
 * Fills a radial Image faster each frame and, once it is full, gives up on the continue screen;
 * ResetTimerValues restarts the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueTimer : MonoBehaviour
{
    public Image circularSilder;
    public float time;

    public ContinueOrGameOver continueOrGameOver;

    private float timeElapsed;

    public videoAdds videoAddsObject;
    // Use this for initialization
    void Start()
    {
        circularSilder.fillAmount = 0;
        timeElapsed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timeElapsed += 0.0001f;
        // With time 1, the fill after n frames is 0.0001·n(n+1)/2; Image clamps it at 1, so the
        // exact check below can match.
        circularSilder.fillAmount += (timeElapsed / time) ;

        if (circularSilder.fillAmount == 1)
        {
            continueOrGameOver.giveUpInContinueScreenOnClick();
        }
    }

    public void ResetTimerValues()
    {
        circularSilder.fillAmount = 0;
        timeElapsed = 0;
    }
}
