/*
 * Handles the rocket upgrade button. It reads the stored grade and diamond balance from
 * PlayerPrefs. It then either spends diamonds to raise the grade by one, or opens a diamond-pack
 * offer sized to the shortfall. Grades run from 0 to 2, and the two upgrades cost 50 and then 100
 * diamonds. On a shortfall, the chosen banner sprite name is kept in spriteNameRocket.
 * rocketSpriteName later passes it on, unless powerStoreObject.fromPower selects that object's
 * sprite name instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketPowerStore : MonoBehaviour {

	public string message;
	public UnibillDemo unibilldemoObject;
	public GameObject rocketPurchaseTexture;
	public GameObject diamondsPurchase;
	public GameObject rocketTexture;
	public string spriteNameRocket;
	public Sprite spriteImage;
	public PowerStore powerStoreObject;

	public void rocketPowerClick()
	{
		// A missing key reads as 0, so a new player starts at grade 0 and the next purchase is
		// level 1.
		int rocketLevel = PlayerPrefs.GetInt ("rocketgrade");

		if(rocketLevel >= 2)
		{
			message = "Already upgraded to last level" ;
			unibilldemoObject.ShowMessageInPower (message);
			return;
		}
		int currentDiamonds = getCurrentDiamonds ();

		int requiredCoins = getRequiredCoinsForRocketPurchase (rocketLevel + 1);

		// Example: 40 diamonds against the 100 needed for level 2 gives a difference of 60, which
		// picks the diamond3StoreBox banner.
		if (currentDiamonds < requiredCoins) 
		{
			// Clearing fromPower makes rocketSpriteName pass on this banner's name instead of the
			// power store's sprite name.
			powerStoreObject.fromPower = false;
			int difference = requiredCoins-currentDiamonds;
			Image image = rocketPurchaseTexture.GetComponent<Image>();
			spriteNameRocket = getStorePurchaseBannerName (difference);
			spriteImage = Resources.Load<Sprite> (spriteNameRocket);
			image.sprite =spriteImage;
			diamondsPurchase.SetActive(true);
		} 
		else 
		{
			currentDiamonds = currentDiamonds - requiredCoins;
			PlayerPrefs.SetInt ("TotalDiamonds", currentDiamonds);
			rocketLevel++;
			PlayerPrefs.SetInt ("rocketgrade", rocketLevel);
			string rocketNameForPopupDialog = getRocketNameForPopupDialog(rocketLevel);
			message = string.Empty + rocketNameForPopupDialog + " purchased successfully";
			unibilldemoObject.ShowMessageInPower (message);
			unibilldemoObject.ShowToatalCoins_Diamonds ();
			// The sprite lookup uses one above the new grade. Buying grade 1 loads rocket2, and
			// buying grade 2 asks for level 3, which also maps to rocket2.
			rocketLevel+=1;
			Image image = rocketTexture.GetComponent<Image>();

			string storeSprite = getRocketStoreSpriteTexture (rocketLevel);
			spriteImage = Resources.Load<Sprite> (storeSprite);
			image.sprite =spriteImage;
		}
		
	}

	public int getCurrentDiamonds()
	{
		int diamonds = PlayerPrefs.GetInt ("TotalDiamonds");
		return diamonds;
	}

	public string getRocketNameForPopupDialog(int level)
	{
		string rocketName = string.Empty;

		if (level == 1) 
		{
			rocketName = "rocket1";
		}
		else if(level == 2)
		{
			rocketName = "rocket2";
		}
		
		return rocketName;
	}

	/// <summary>
	/// Any level other than 1 or 2 costs 0.
	/// </summary>
	public int getRequiredCoinsForRocketPurchase(int level)
	{  
		int coins = 0;
		if (level == 1) 
		{
			coins = 50;
		}
		else if (level == 2)
		{
			coins = 100;
		}
		
		return coins;
	}

	public string getRocketStoreSpriteTexture(int level)
	{
		string rocketName = string.Empty;
		
		if (level == 1) 
		{
			rocketName = "rocket1";
		}
		else if(level == 2 || level == 3)
		{
			rocketName = "rocket2";
		}
		
		return rocketName;
	}

	/// <summary>
	/// Each threshold up to 600 is inclusive. A value of 2000 or more matches no branch and returns
	/// an empty name.
	/// </summary>
	public string getStorePurchaseBannerName(int requiredCoins)
	{
		string spriteName = string.Empty;
		
		if (requiredCoins <= 20) 
		{
			spriteName = "diamond1StoreTray";
		} 
		else if (requiredCoins <= 50 ) 
		{
			spriteName = "diamond2StoreWallet";
		} 
		else if (requiredCoins <= 100 ) 
		{
			spriteName = "diamond3StoreBox";
		}
		else if (requiredCoins <= 250 ) 
		{
			spriteName = "diamond4StoreCrate";
		}
		else if (requiredCoins <= 600 ) 
		{
			spriteName = "diamond5StoreTrunk";
		}
		else if (requiredCoins < 2000 ) 
		{
			spriteName = "diamond6StoreBash";
		} 
		
		return spriteName;
	}

	public void diamondsInAppPurchaseClose()
	{
		diamondsPurchase.SetActive (false);
	}

	public void rocketSpriteName()
	{
		if (powerStoreObject.fromPower) 
		{
			string spriteName = 	powerStoreObject.getSpriteName();
			unibilldemoObject.coinAndDiamonds(spriteName);
		} 
		else 
		{
			unibilldemoObject.coinAndDiamonds(spriteNameRocket);
		}
	}
}
