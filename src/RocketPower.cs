/*
 * Controls the rocket power button and model. initRocket decides from the stored rocket grade
 * whether to show the button and with which sprite and duration. A click sets the static rokJump
 * flag, which RocketAndGlider's Update consumes to start the flight, and marks the power enabled
 * so the end of the flight can tell a rocket was used.
 */
using UnityEngine;

public class RocketPower : MonoBehaviour
{

    public GameObject rocketButton;
    public int rocketTimeLimit;
    public Sprite rocketSprite;
    public GameObject rocketModel;
    /// <summary>
    /// Static so RocketAndGlider can read and clear it without a reference; it stays true until
    /// that script's Update runs.
    /// </summary>
    public static bool rokJump;
    private bool rocketEnabled;
    public AddPowersScript powersScriptObject;


    public HelmetPower helmetPowerObject;
    public bool cameraPositionRocketKite = false;

    public void initRocket()
    {
        int rocketlevel = PlayerPrefs.GetInt("rocketgrade");
        string spriteTextureName = string.Empty;

        // Grades above 0 show the upgraded button; with grade 0 the button appears only while
        // isFreeRocketInstalled is still 0, using grade 1 visuals. Otherwise the button is left as
        // it was.
        if (rocketlevel > 0)
        {
            rocketButton.SetActive(true);
            spriteTextureName = getRocketSpriteTexture(rocketlevel);
            rocketTimeLimit = getRocketTimeLimit(rocketlevel);

        }
        else if (PlayerPrefs.GetInt("isFreeRocketInstalled") == 0)
        {
            rocketButton.SetActive(true);
            spriteTextureName = getRocketSpriteTexture(1);
            rocketTimeLimit = getRocketTimeLimit(1);
        }

        // Grades other than 1 and 2 yield an empty name, so the button sprite is left unchanged.
        if (spriteTextureName != string.Empty)
        {
            UnityEngine.UI.Image img = rocketButton.GetComponent<UnityEngine.UI.Image>();
            rocketSprite = Resources.Load<Sprite>(spriteTextureName);
            img.sprite = rocketSprite;
        }
    }

    public void rocketButtonOnClick()
    {

        rokJump = true;
        cameraPositionRocketKite = true;
        rocketEnabled = true;
        disableRocketButton();
        powersScriptObject.disablePanelAndSecuredPowers("rocket");
        enableRocketModel();
        powersScriptObject.EnableCoinsBunch();
        Debug.Log("in Rocket Button: " + rocketModel.activeInHierarchy);
        // At grade 0 the click sets isFreeRocketInstalled to 1, so initRocket's second branch no
        // longer shows the button.
        if (PlayerPrefs.GetInt("rocketgrade") == 0)
        {
            PlayerPrefs.SetInt("isFreeRocketInstalled", 1);
        }
       if(helmetPowerObject.isNewGamePlay())
        {
            helmetPowerObject.setNewGamePlay(false);
            helmetPowerObject.doubleTap = true;

        }


    }

    public string getRocketSpriteTexture(int rocketlevel)
    {
        string textureName = string.Empty;

        if (rocketlevel == 1)
        {
            textureName = "grade1rocket";

        }
        else if (rocketlevel == 2)
        {
            textureName = "grade2rocket";
        }

        return textureName;

    }

    public int getRocketTimeLimit(int rocketLevel)
    {
        int time = 0;

        if (rocketLevel == 1 || rocketLevel == 0)
        {
            time = 10;
        }
        else if (rocketLevel == 2)
        {
            time = 12;
        }

        return time;
    }

    //Disabling button
    public void disableRocketButton()
    {

        rocketButton.SetActive(false);
    }
    //Enabling button
    public void enbaleRocketButton()
    {

        rocketButton.SetActive(true);
    }


    public void enableRocketModel()
    {
        rocketModel.SetActive(true);
    }

    public void disableRocketModel()
    {

        rocketModel.SetActive(false);
    }

    public bool isRocketPowerEnabled()
    {

        return rocketEnabled;
    }

    public bool destroyRocketPower()
    {
        // Always returns false after clearing the enabled state.
        rocketEnabled = false;

        
        return rocketEnabled;
    }

    public void setRocketButtonInteractable(bool rocketBtn)
    {
        rocketButton.GetComponent<UnityEngine.UI.Button>().interactable = rocketBtn;

    }

}
