/*
 * Shows every object in marketingICONS once the device's local clock has reached the date set by
 * Day, Month and Year, and hides them otherwise; this is checked only once, in Start.
 */
using UnityEngine;

public class MarketingScript : MonoBehaviour
{
    public GameObject[] marketingICONS;
    public int Day;
    public int Month;
    public int Year;
    private System.DateTime releaseDate;

    // Start is called before the first frame update
    void Start()
    {
        // Throws if the three fields form no valid date, such as Month 0.
        releaseDate = new System.DateTime(Year, Month, Day);

        if (releaseDate <= System.DateTime.Now)
        {
            for(int i = 0; i < marketingICONS.Length; i++)
            {
                marketingICONS[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < marketingICONS.Length; i++)
            {
                marketingICONS[i].SetActive(false);
            }
            
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
