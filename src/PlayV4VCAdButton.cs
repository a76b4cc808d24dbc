using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a rewarded video and adds the coins it awards to the save.
/// </summary>
public class PlayV4VCAdButton : MonoBehaviour
{
    private Button ThisBtn;
    SaveManager SV;
    Animator Popup;
    Text PopupText;
    public string appVersion = "1.0";
    public string appId = string.Empty;
    public string zoneId = string.Empty;
    // Use this when your app is ready to load, usually in Start();
    public void Start()
    {
        ThisBtn = transform.FindChild("Button").GetComponent<Button>();
        SV = FindObjectOfType<SaveManager>();
        ConfigureZoneString();
        AdColony.Configure(appVersion, appId, new string[] { zoneId });
        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
        AdColony.OnV4VCResult = UpdateCurrencyText;
    }
    public void ConfigureZoneString()
    {
        appId = "YOUR_ADCOLONY_APP_ID";
        zoneId = "YOUR_ADCOLONY_ZONE_ID";

    }
    public void OnAdAvailabilityChange(bool available, string zoneIdChanged)
    {
        /// Called when an AdColony video becomes available or unavailable
        // available is true if a video became available, false if a video becomes unavailable.
        // zoneId returns the zone ID string that triggered the event.
        if (available && zoneId == zoneIdChanged)
        {
            ThisBtn.interactable = true;
        }
        else
        {
            ThisBtn.interactable = false;
            // Asks again in 2 seconds.
            Invoke("CheckAvailability", 2);
        }
    }

    void CheckAvailability()
    {
        OnAdAvailabilityChange(AdColony.IsVideoAvailable(zoneId), zoneId);
    }

    public void UpdateCurrencyText(bool success, string currencyName, int currencyAwarded)
    {
        // Called on reward request failure, success, or when the ad is watched.
        // success when true indicates the ad was watched and the currency awarded successfully.
        // currencyName indicates the currency string name for looking up the current value from the server.
        // currencyAwarded indicates the number of currency units awarded.  The paramater will return -1 for failed requests.
        Debug.Log("OnV4VCResult WAS JUST TRIGGERED.");
        Debug.Log("Was Successful: " + success);
        Debug.Log("--------------------------------");
        Popup = GameObject.Find("Popup").GetComponent<Animator>();
        PopupText = GameObject.Find("Popup").transform.FindChild("Splash/Text").GetComponent<Text>();
        Popup.Play("Exit");
        PopupText.text = Language.Popus[4];
        if (success)
        {
            // The awarded coins go into the save data without a call to Save here.
            SV._Coins += currencyAwarded;
        }
    }

    public void LoadAds()
    {


        // Each failure case fills the popup with a different message: index 2 for no network and 3
        // for no video.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {

            if (AdColony.IsVideoAvailable(zoneId))
            {
                // open the video ad
                Debug.Log(gameObject.name + " triggered playing a video ad.");
                AdColony.ShowV4VC(false, zoneId);
            }
            else
            {
            Popup = GameObject.Find("Popup").GetComponent<Animator>();
            PopupText = GameObject.Find("Popup").transform.FindChild("Splash/Text").GetComponent<Text>();
            Popup.Play("Exit");
                PopupText.text = Language.Popus[3];
            }

        }
        else
        {
            Popup = GameObject.Find("Popup").GetComponent<Animator>();
            PopupText = GameObject.Find("Popup").transform.FindChild("Splash/Text").GetComponent<Text>();
            Popup.Play("Exit");
            PopupText.text = Language.Popus[2];
        }
    }
}
