/*
 * Once a second, makes a button clickable only when 15 seconds have passed since the static
 * lastTime and the ad type chosen by adnumber is ready in AdsManager. Because lastTime is static,
 * it is shared by every instance.
 */
using UnityEngine;


using UnityEngine.UI;

public class DisablerV : MonoBehaviour {
    public Button button;
    public static float lastTime = 0;

    public int adnumber = 1;

    void Start ()
    {
        // The check runs each second, starting one second after Start, and is cancelled in
        // OnDestroy.
        InvokeRepeating("CustomUpdate", 1.0f, 1.0f);
    }
    
    void OnDestroy()
    {
        CancelInvoke("CustomUpdate");
    }
    
    void CustomUpdate()
    {
        // For example, with lastTime 10, at time 20 the gap is 10, so the button stays disabled.
        if (Time.time - lastTime < 15)
        {
            print(Time.time);
            button.interactable = false;
        }

        else
        {
            
            // An adnumber other than 1, 2 or 3 leaves the button's state unchanged.
            if(adnumber == 1)
            {
                if (AdsManager.defaultManager.isAdmobInterstitialAvailable())
                {
                    button.interactable = true;
                }
                else
                {
                    button.interactable = false;
                }
            }

            else if(adnumber == 2)
            {
                if (AdsManager.defaultManager.isUnityRewardedVideoAvailable())
                {
                    button.interactable = true;
                }
                else
                {
                    button.interactable = false;
                }
            }
            else if (adnumber == 3)
            {
                if (AdsManager.defaultManager.isAdmobRewardedVideoAvailable())
                {
                    button.interactable = true;
                }
                else
                {
                    button.interactable = false;
                }
            }




        }
        
    }

}
