/*
 * Handles the buy buttons for seven powers, each priced in coins or diamonds read from
 * PlayerPrefs. Every handler follows the same path: a power already flagged as bought only shows a
 * message; otherwise an affordable price is deducted, the flag is stored as the string "True", the
 * message and balances are refreshed through unibilldemoObject, and for most powers
 * PowerManagerScriptObject.updatePaidPower records the paid power. When the balance is short, the
 * handler sets fromPower, asks a store script for a banner name sized to the shortfall, loads that
 * sprite into the top-up panel and shows it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class PowerStore : MonoBehaviour {

    public UnibillDemo unibilldemoObject;
    public HelmetPowerStore HelmetPowerStoreObject;
    public RocketPowerStore RocketPowerStoreObject;
    public GameObject diamondPurchaseTexture;
    public GameObject diamondsPurchase;
    public GameObject coinPurchaseTexture;
    public GameObject coinsPurchase;
    private string energyDrinkPurchased;
    private string ShieldPurchased;
    private string TwoXpurchased;
    private string FourXpurchased;
    private string Eyeglassespurchased;
    private string Magnetpurchased;
    private string Kitepurchased;
    public PowerManagerScript PowerManagerScriptObject;
    /// <summary>
    /// Set to true whenever a handler opens a top-up panel; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool fromPower = false;
    /// <summary>
    /// Holds the banner resource name picked by the most recent short-balance case; getSpriteName
    /// hands it out.
    /// </summary>
    private string spriteName;

    public void energyDrinkPowerClick()
    {
        // Costs 75 diamonds. PlayerPrefs.GetString returns an empty string for a missing key, so a
        // power never bought compares unequal to "True" and counts as not purchased.
        int diamonds = PlayerPrefs.GetInt("TotalDiamonds");
        energyDrinkPurchased = PlayerPrefs.GetString("EnergyDrinkPurchased");
        if (!energyDrinkPurchased.Equals("True"))
        {
            if (diamonds >= 75)
            {
                int intDia;
                // With 100 stored diamonds the new balance is 25. Unlike the other handlers this
                // one neither sets unibilldemoObject.message nor calls updatePaidPower.
                intDia = diamonds - 75;
                PlayerPrefs.SetInt("TotalDiamonds", intDia);
                PlayerPrefs.SetString("EnergyDrinkPurchased", "True");
                unibilldemoObject.ShowMessageInPower("EnergyDrink purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();
            }
            else
            {
                fromPower = true;
                int shortageAmt;
                // The shortfall drives the banner choice: with 40 diamonds the shortage is 35,
                // which is passed to the diamond banner lookup.
                shortageAmt = 75 - diamonds;
                spriteName = RocketPowerStoreObject.getStorePurchaseBannerName(shortageAmt);
                Image img = diamondPurchaseTexture.GetComponent<Image>();
                // The returned name is resolved from a Resources folder at click time.
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                // Showing the top-up panel is the only visible response on this path; no message
                // is shown.
                diamondsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("EnergyDrink already purchased");
    }
    /// <summary>
    /// Returns null until a short-balance case has set the name.
    /// </summary>
    public string getSpriteName()
    {
        return this.spriteName;
    }

    public void sheildPowerClick()
    {
        // Costs 5000 coins; coin shortfalls use HelmetPowerStoreObject.getCoinBannerName and the
        // coin panel instead of the diamond ones.
        int coins = PlayerPrefs.GetInt("TotalCoins");
        ShieldPurchased = PlayerPrefs.GetString("ShieldPurchased");
        if (!ShieldPurchased.Equals("True"))
        {
            if (coins >= 5000)
            {
                int intCoins;
                intCoins = coins - 5000;
                PlayerPrefs.SetInt("TotalCoins", intCoins);
                PlayerPrefs.SetString("ShieldPurchased", "True");
                unibilldemoObject.message = "Shield purchased successfully";
                unibilldemoObject.ShowMessageInPower("Shield purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();
                // Sets a first-install key for the shield; the eyeglass and kite handlers set
                // similar keys, while 2X, 4X and magnet set none.
                PlayerPrefs.SetInt("isFreeShieldFirstInstalled", 1);
                // Sets PaidShield to 1 and FreeShield to 0 through the power manager, so the
                // bought shield replaces the free one.
                PowerManagerScriptObject.updatePaidPower("shield", 1);

            }
            else
            {
                fromPower = true;
                int shortageAmt;
                // With 3200 coins the shortage is 1800.
                shortageAmt = 5000 - coins;
                spriteName = HelmetPowerStoreObject.getCoinBannerName(shortageAmt);
                Image img = coinPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                coinsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("Shield already purchased");
    }
    public void twoXPowerClick()
    {
        int coins = PlayerPrefs.GetInt("TotalCoins");
        // The stored flag key is "2XPurchased", which differs from the power manager's "twox"
        // name; each is passed exactly as written.
        TwoXpurchased = PlayerPrefs.GetString("2XPurchased");
        if (!TwoXpurchased.Equals("True"))
        {
            if (coins >= 5000)
            {
                int intCoins;
                intCoins = coins - 5000;
                PlayerPrefs.SetInt("TotalCoins", intCoins);
                PlayerPrefs.SetString("2XPurchased", "True");
                unibilldemoObject.message = "2 X purchased successfully";
                unibilldemoObject.ShowMessageInPower("2x purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();


                // Goes through updatePaidPower, which writes PaidTwoX = 1 and FreeTwoX = 0.
                PowerManagerScriptObject.updatePaidPower("twox", 1);
            }
            else
            {
                fromPower = true;
                int shortageAmt;
                shortageAmt = 5000 - coins;
                spriteName = HelmetPowerStoreObject.getCoinBannerName(shortageAmt);
                Image img = coinPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                coinsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("2X already purchased");
    }
    public void fourXPowerClick()
    {
        // Costs 50 diamonds and, when short, uses the diamond banner from RocketPowerStoreObject.
        int diamonds = PlayerPrefs.GetInt("TotalDiamonds");
        FourXpurchased = PlayerPrefs.GetString("4XPurchased");
        if (!FourXpurchased.Equals("True"))
        { 
            if (diamonds >= 50)
            {
                int intDia;
                intDia = diamonds - 50;
                PlayerPrefs.SetInt("TotalDiamonds", intDia);
                PlayerPrefs.SetString("4XPurchased", "True");
                unibilldemoObject.message = "4 X purchased successfully";
                unibilldemoObject.ShowMessageInPower("4x purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();

                PowerManagerScriptObject.updatePaidPower("fourx", 1);
            }
            else
            {
                fromPower = true;
                int shortageAmt;
                shortageAmt = 50 - diamonds;
                spriteName = RocketPowerStoreObject.getStorePurchaseBannerName(shortageAmt);
                Image img = diamondPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                diamondsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("4X already purchased");
    }
    public void eyeGlassesPowerClick()
    {
        int diamonds = PlayerPrefs.GetInt("TotalDiamonds");
        // Costs 20 diamonds, the cheapest power here; 15 stored diamonds give a shortage of 5.
        Eyeglassespurchased = PlayerPrefs.GetString("EyeglassesPurchased");
        if (!Eyeglassespurchased.Equals("True"))
        {
            if (diamonds >= 20)
            {
                int intDia;
                intDia = diamonds - 20;
                PlayerPrefs.SetInt("TotalDiamonds", intDia);
                PlayerPrefs.SetString("EyeglassesPurchased", "True");
                unibilldemoObject.message = "Eyeglasses purchased successfully";
                unibilldemoObject.ShowMessageInPower("Eyeglasses purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();
                PlayerPrefs.SetInt("isFreeEyeglassFirstInstalled", 1);
                PowerManagerScriptObject.updatePaidPower("eyeglass", 1);

            }
            else
            {
                fromPower = true;
                int shortageAmt;
                shortageAmt = 20 - diamonds;
                spriteName = RocketPowerStoreObject.getStorePurchaseBannerName(shortageAmt);
                Image img = diamondPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                diamondsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("Eyeglass already purchased");
    }
    public void kitePowerClick()
    {

        // Costs 50 diamonds like 4X; on success it also stores the first-install key spelled
        // "isFreekiteFirstInstalled", exactly as written.
        int diamonds = PlayerPrefs.GetInt("TotalDiamonds");
        Kitepurchased = PlayerPrefs.GetString("KitePurchased");
        if (!Kitepurchased.Equals("True"))
        {

            if (diamonds >= 50)
            {
                int intDia;
                intDia = diamonds - 50;
                PlayerPrefs.SetInt("TotalDiamonds", intDia);
                PlayerPrefs.SetString("KitePurchased", "True");
                unibilldemoObject.message = "Kite purchased successfully";
                unibilldemoObject.ShowMessageInPower("Kite purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();
                PlayerPrefs.SetInt("isFreekiteFirstInstalled", 1);
                // Records the kite as paid, which sets FreeKite to 0.
                PowerManagerScriptObject.updatePaidPower("kite", 1);

            }
            else
            {
                fromPower = true;
                int shortageAmt;
                shortageAmt = 50 - diamonds;
                spriteName = RocketPowerStoreObject.getStorePurchaseBannerName(shortageAmt);
                Image img = diamondPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                diamondsPurchase.SetActive(true);
            }
        }
        else
            unibilldemoObject.ShowMessageInPower("Kite already purchased");
    }

	public void magnetPowerClick()
	{
		// Costs 5000 coins; the flow matches the shield handler except that no first-install key
		// is written.
		int coins = PlayerPrefs.GetInt ("TotalCoins");
		Magnetpurchased = PlayerPrefs.GetString ("MagnetPurchased");
        if (!Magnetpurchased.Equals("True"))
        {

            if (coins >= 5000)
            {
                int intCoins;
                intCoins = coins - 5000;
                PlayerPrefs.SetInt("TotalCoins", intCoins);
                PlayerPrefs.SetString("MagnetPurchased", "True");
                unibilldemoObject.message = "Magnet purchased successfully";
                unibilldemoObject.ShowMessageInPower("Magnet power purchased successfully");
                unibilldemoObject.ShowToatalCoins_Diamonds();

                // Records PaidMagnet = 1 and FreeMagnet = 0.
                PowerManagerScriptObject.updatePaidPower("magnet", 1);

            }
            else
            {
                // Uses the coin panel; 4999 coins give a shortage of 1.
                fromPower = true;
                int shortageAmt;
                shortageAmt = 5000 - coins;
                spriteName = HelmetPowerStoreObject.getCoinBannerName(shortageAmt);
                Image img = coinPurchaseTexture.GetComponent<Image>();
                Sprite sprt = Resources.Load<Sprite>(spriteName);
                img.sprite = sprt;
                coinsPurchase.SetActive(true);
            }

        } else
            unibilldemoObject.ShowMessageInPower("Magnet already purchased");
	}
}
