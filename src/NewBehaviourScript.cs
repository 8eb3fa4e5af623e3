/*
 * Handles in-app purchase button presses in a Unity scene. OnPurchase asks Store.Purchase to
 * complete an item, then records the grant in PlayerPrefs and hides the matching button. Start
 * reads the stored removead flag so the remove-ads button stays hidden on later launches.
 */
using UnityEngine;
using UnityEngine.UI;
using Billing;

public class NewBehaviourScript : MonoBehaviour {
    public GameObject RemoveAd_Button;
    public GameObject UnlockLevels_Button;

    private void Start()
    {
        Debug.Log("Failed to find IAP instance");
        if (PlayerPrefs.GetInt("removead") == 1) {
            if (RemoveAd_Button != null) {
                RemoveAd_Button.SetActive(false);
            }
        }
    }

    public void getProducts()
    {
        Debug.Log("About to getProducts, will trigger onProductRequestSuccess event");
    }

    public void OnPurchase(string item)
    {
        print("called");
        // When Store.Purchase returns false, the method returns before any PlayerPrefs key is
        // written or any button is hidden.
        if (!Store.Purchase(item))
        {
            print("purchase of " + item + " not paid");
            return;
        }
        // Any other item id passes the purchase check but grants nothing.
        if (item == "removead")
        {
            OnAdRemove();
        }
        else if (item == "unlockall")
        {
            UnlockAllLevels();
        }
    }

    public void Refresh()
    {

    }

    public void OnRestore()
    {

    }

    public void onInitialized(bool status)
    {
        Debug.Log("Init " + status.ToString());
    }

    void OnAdRemove()
    {
        PlayerPrefs.SetInt("removead", 1);
        if (RemoveAd_Button != null)
        {
            RemoveAd_Button.SetActive(false);
        }
    }

    void UnlockAllLevels()
    {
        // Writes the value 10 under unlocklevel, while Start reads only removead.
        PlayerPrefs.SetInt("unlocklevel", 10);
        if (UnlockLevels_Button != null)
        {
            UnlockLevels_Button.SetActive(false);
        }
    }
}
