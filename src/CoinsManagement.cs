using UnityEngine;
using System.Collections;
public class CoinsManagement : MonoBehaviour {
    //coins collected in the current game
    int coins;
    //countdownScriptObject is used to check whether the coin sound is on
    public CountdownScript countdownScriptObject;

    //coin spark particle effect is played when the player collects a coin 
    public GameObject coinSpark;
    //gameobject and audio source used to play the one shot coin sound 
     GameObject coinSoundObj;
     AudioSource source;
    public AudioClip coinSound;
    ParticleSystem _psystem;

    void Awake()
    {
        coinSoundObj = new GameObject("One shot audio");
        source = coinSoundObj.AddComponent<AudioSource>();
        _psystem = coinSpark.GetComponent<ParticleSystem>();

    }

    //Returns the total number of coins stored in the TotalCoins key of PlayerPrefs
    public int getTotalNumberOfCoins()
    {
		int totalCoins = PlayerPrefs.GetInt("TotalCoins");
        return totalCoins;
    }
    //Adds the current coins to the total number of coins stored in the TotalCoins key
    public int addCoinsToTotalNumberOfCoins()
    {
        int totalCoins = PlayerPrefs.GetInt("TotalCoins");
        totalCoins = totalCoins + coins;
        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        return totalCoins;
    }

    public int DecrementTotalNumberOfCoins()
    {
        int totalCoins = getTotalNumberOfCoins();
        totalCoins = totalCoins - coins;

        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        return totalCoins;
    }

    public void coinDetectionWithSparkEffect(Collider collisionInfo)
    {

        coins = coins + 1;
        //Plays the coin sound when it is switched on
        if (countdownScriptObject.coinSoundBool == true)
        {
            source.PlayOneShot(coinSound, 0.3f);
        }
        _psystem.Play();

        collisionInfo.gameObject.GetComponent<Renderer>().enabled = false;
        StartCoroutine(enableObjectRenderer(collisionInfo));
    }

    public int getCurrentCoins()
    {
        return coins;
    }
    IEnumerator enableObjectRenderer(Collider collisionInfo)
    {
        yield return new WaitForSeconds(0.5f);
        collisionInfo.gameObject.GetComponent<Renderer>().enabled = true;
    }

}
