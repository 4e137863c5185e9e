/*
 * Sells helmet grade upgrades for coins stored under "TotalCoins". helmetPowerClick checks the
 * current grade and compares the coins with the next grade's price. If coins fall short, it shows
 * a coin-purchase panel with a banner sized to the shortfall. Otherwise it deducts the price,
 * raises "helmetgrade", reports through UnibillDemo and shows the next grade's store banner.
 * HelmetSpriteName later passes either PowerStore's sprite name or the saved shortfall banner to
 * coinAndDiamonds, depending on PowerStore.fromPower.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelmetPowerStore : MonoBehaviour {
	public GameObject coinsPurchase;
	public GameObject helmetTexture ;
	public GameObject coinPurchaseTexture;

	public Sprite spriteImage;
	public  Sprite spriteCoinPurchase;
	public Sprite spriteCoinPopUpPurchase;
	/// <summary>
	/// Static, so one value is shared by every instance.
	/// </summary>
	public static int powersHold;
	public  static bool doubleTapPopUp = false;

	public Text textview;
	public UnibillDemo unibilldemoObject;
	public string spriteName;
	public PowerStore powerStoreObject;

	public void helmetPowerClick(){
		int helmetGrade = PlayerPrefs.GetInt("helmetgrade");
		// Grade 4 is the top; at or above it only a message is shown.
		if(helmetGrade >= 4){
			unibilldemoObject.message = "Already upgraded to last level";
			unibilldemoObject.ShowMessageInPower(unibilldemoObject.message);
			return;
		}

		int currentCoins = getCurrentCoins ();
		// The price is for the next grade: from grade 1, grade 2 costs 20000.
		int requiredCoins = getRequiredCoinsForHelmetPurchase((helmetGrade + 1));

		if (currentCoins < requiredCoins) {
			powerStoreObject.fromPower = false;
			Image coinImage = coinPurchaseTexture.GetComponent<Image>();
			// With 8000 coins and a 20000 price, the shortfall is 12000, which selects the
			// "coins2Storewallet" banner.
			int requireForCoinsPurchase = requiredCoins - currentCoins;
			// Kept in the field so HelmetSpriteName can reuse it after the panel is shown.
			spriteName = getCoinBannerName (requireForCoinsPurchase);
			textureChange (spriteName ,coinImage );
			coinsPurchase.SetActive (true);
			return;
		}

		currentCoins = currentCoins - requiredCoins;
		PlayerPrefs.SetInt ("TotalCoins" , currentCoins);

		helmetGrade = helmetGrade + 1;
		PlayerPrefs.SetInt ("helmetgrade", helmetGrade);

		doubleTapPopUp = true;
		string helmetNameforPopupDialog = getHelmetNameForPopupDialog(helmetGrade);

		unibilldemoObject.message =string.Empty  + helmetNameforPopupDialog  + " purchased successfully";
		unibilldemoObject.ShowMessageInPower (unibilldemoObject.message);
		unibilldemoObject.ShowToatalCoins_Diamonds ();

		Image helmetImage = helmetTexture.GetComponent<Image>();
		string path;
		// The banner advertises the next grade to buy; once grade 4 is reached, it stays on the
		// grade-4 banner.
		if(helmetGrade < 4){
			path = getHelmetBannerName (helmetGrade + 1);
		} else {
			path = getHelmetBannerName (helmetGrade);
		}

		spriteImage = Resources.Load<Sprite> (path); 
		helmetImage.sprite = spriteImage;
	}

	public int getCurrentCoins(){
		int currentCoins = PlayerPrefs.GetInt ("TotalCoins");
		return currentCoins;
	}

	public string getHelmetNameForPopupDialog(int level){
		string helmetName = string.Empty;

		if(level == 1){
			helmetName = "Grade1 Helmet";
		} else if(level == 2){
			helmetName = "Grade2 Helmet";
		} else if(level == 3){
			helmetName = "Grade3 Helmet";
		} else if(level == 4){
			helmetName = "Grade4 Helmet";
		} 
		return helmetName;
	}

	public int getRequiredCoinsForHelmetPurchase(int level){
		int requiredCoins = 0;
		// Levels outside 1–4 cost 0.
		if(level == 1){
			requiredCoins = 5000;
		} else if(level == 2){
			requiredCoins = 20000;
		} else if(level == 3){
			requiredCoins = 30000;
		} else if(level == 4){
			requiredCoins = 50000;
		}
		return requiredCoins;
	}

	public string getHelmetBannerName(int level){
		string path = string.Empty;
		// Levels above 4 are clamped to 4; levels below 1 give an empty string.
		if(level >= 4){
			level = 4;
		}

		if(level == 1){
			path = "grade1StoreHelmet";
		} else if(level == 2){
			path = "grade2StoreHelmet";
		} else if(level == 3){
			path = "grade3StoreHelmet";
		} else if(level == 4){
			path = "grade4StoreHelmet";
		}
		return path;
	}



	/// <summary>
	/// Picks the smallest coin-pack banner whose bound covers the shortfall, so 5000 gives the
	/// first and 5001 the second; 700000 or more gives an empty string.
	/// </summary>
	public string getCoinBannerName(int requiredCoins){
		string path = string.Empty;
		if(requiredCoins <= 5000){
			path = "coins1storeCoins" ;
		} else if(requiredCoins <= 25000){
			path ="coins2Storewallet";
		} else if(requiredCoins <= 50000){
			path = "coins3Storeheap";
		} else if(requiredCoins <= 100000){
			path ="coins4Storecointainer";
		}else if(requiredCoins <= 300000){
			path ="coins5Storechest";
		}else if(requiredCoins < 700000){
			path = "coins6Storecarton";
		}
		return path;
	}

	public void textureChange (string spriteName, Image coinImage){
		spriteCoinPurchase = Resources.Load<Sprite> (spriteName); 
		coinImage.sprite = spriteCoinPurchase ;
	}

	public void HelmetSpriteName(){
		// helmetPowerClick sets fromPower false before showing the panel, so in that path the
		// shortfall banner saved in spriteName is used.
		if (powerStoreObject.fromPower) {
			string spriteName = powerStoreObject.getSpriteName ();
			unibilldemoObject.coinAndDiamonds (spriteName);
		} else {
			unibilldemoObject.coinAndDiamonds(spriteName);
		}

	}

	public void coinsInAppPurchaseClose(){
		coinsPurchase.SetActive (false);
	}
}
