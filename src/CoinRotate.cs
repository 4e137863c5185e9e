using UnityEngine;
using System.Collections;

public class CoinRotate : MonoBehaviour {

    private GameObject target;
    private Vector3 coinLocalPosition;
    private int i = 0;
    private int j = 0;
    // Use this for initialization
    void Start()
    {

        target = GameObject.FindGameObjectWithTag("CoinSpark");
    }

    // Update is called once per frame
    void Update()
    {

        if (AddPowersScript.attractCoins == true)
        {
            if (Vector3.Distance(target.transform.position, this.transform.position) < 20)
            {
                Vector3 targetPosition = target.transform.position;

                if (i == 0)
                {
                    //Storing object local position to restore to locla position when the power ends
                    coinLocalPosition = gameObject.transform.localPosition;
                    i++;
                }

                if (((Renderer)GetComponent(typeof(Renderer))).isVisible == true)//check the object is in camera main render view
                {
                    transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 70);
                    StartCoroutine("hideCoins");
                }
                if (j == 0)//calling next method after 1 sec
                {
                    Invoke("SetToOriginalPosition", 1f);
                    j++;
                }
            }
        }
    }


    void SetToOriginalPosition()
    {
        //Setting to local position after moving to target to avoid possiblities of local position mismatch
        gameObject.transform.localPosition = coinLocalPosition;
    }

    IEnumerator hideCoins()
    {
        yield return new WaitForSeconds(0.5f);
        transform.gameObject.GetComponent<Renderer>().enabled = false;
        StartCoroutine("enableCoins");
    }
    IEnumerator enableCoins()
    {
        yield return new WaitForSeconds(0.5f);
        transform.gameObject.GetComponent<Renderer>().enabled = true;
    }
}
