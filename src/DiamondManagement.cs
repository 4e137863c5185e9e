/*
 * Keeps the diamond balance in PlayerPrefs "TotalDiamonds", read fresh on every call; a missing
 * key reads as 0.
 */
using UnityEngine;

public class DiamondManagement : MonoBehaviour {


    public int getTotalNumberOfdiamonds()
    {
        int total = PlayerPrefs.GetInt("TotalDiamonds");
        return total;               
    }

    //used to add diamond count to TotalDiamond count
    public void addDiamondCountToTotal(int value)
    {
        int diamondValue = getTotalNumberOfdiamonds();

        diamondValue = diamondValue + value;

        PlayerPrefs.SetInt("TotalDiamonds", diamondValue);
    }

    //used to subtract diamonds count to TotalDiamond coun
    public void decrementDiamondCountFromTotal(int value)
    {

        // There is no lower bound, so subtracting more than the balance stores a negative count.
        int diamondValue = getTotalNumberOfdiamonds();

        diamondValue = diamondValue - value;

        PlayerPrefs.SetInt("TotalDiamonds", diamondValue);

    }
}
