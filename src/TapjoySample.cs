/*
 * Brings the diamonds earned on the offerwall into the game for the shop. The first shop visit
 * only records the install (isAppFirstInstalled 1); later visits add the earned diamonds to
 * TotalDiamonds and spend them on the offerwall, so none is added twice.
 */
using UnityEngine;

public class TapjoySample : MonoBehaviour {

	public DiamondManagement diamondManagementObject;

	public void CallTapjoyMethodFirst(){
		PlayerPrefs.SetInt ("isAppFirstInstalled", 1);
	}

	public void AddTapjoyDiamondsToTotalDiamonds(){
		int earnedDiamonds = Tapjoy.GetCurrencyBalance ();
		if (earnedDiamonds > 0) {
			diamondManagementObject.addDiamondCountToTotal (earnedDiamonds);
			Tapjoy.SpendCurrency (earnedDiamonds);
		}
	}
}
