using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
namespace Soomla.Store.CS
{
/// <summary>
/// Sells the store's currency packs and the full-game unlock, and credits coins or the unlock to
/// SaveManager once the store reports a completed purchase.
/// </summary>
public class IAP : MonoBehaviour
{
    SaveManager SV;
    public Text[] Moneys;

    private int coins;
    private int mycoins;
    private int Storecoins;
    void Start()
    {
        SV = FindObjectOfType<SaveManager>();
        SoomlaStore.StartIabServiceInBg();
        StoreEvents.OnMarketPurchase += onMarketPurchase;
        // Assumes Moneys has at least as many entries as there are currency packs, otherwise this
        // throws.
        for (int i = 0; i < StoreInfo.CurrencyPacks.Count; i++)
        {
            Moneys[i].text = StoreInfo.CurrencyPacks[i].CurrencyAmount.ToString();
        }

    }

    public void Buy_From_Google_Play(int index)
    {
        // Storecoins is cleared before each request, so a goods purchase (index 10) leaves it at
        // zero and sends onMarketPurchase down the unlock branch.
        mycoins = VirtualCurrencyStorage.GetBalance(StoreInfo.Currencies[0]);
        Storecoins = 0;
        try
        {
            //Here we're fetching the right product depending on the button pressed.
            switch (index)
            {
                //Fetching the first currency pack store item and initiating a purchase on it.
                case 0:
                    StoreInventory.BuyItem(StoreInfo.CurrencyPacks[0].ItemId);
                    coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_ITEM_ID);
                    // The pack amount is remembered here because the credit happens later, in
                    // onMarketPurchase, not on this call.
                    Storecoins = StoreInfo.CurrencyPacks[0].CurrencyAmount;
                    break;
                //Fetching the second currency pack store item and initiating a purchase on it.
                case 1:
                    StoreInventory.BuyItem(StoreInfo.CurrencyPacks[1].ItemId);
                    coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_ITEM_ID);
                    Storecoins = StoreInfo.CurrencyPacks[1].CurrencyAmount;
                    break;
                //Fetching the third currency pack store item and initiating a purchase on it.
                case 2:
                    StoreInventory.BuyItem(StoreInfo.CurrencyPacks[2].ItemId);
                    coins = StoreInventory.GetItemBalance(GameAssets.CURRENCY_ITEM_ID);
                    Storecoins = StoreInfo.CurrencyPacks[2].CurrencyAmount;
                    break;
                //Fetching the first goods item and initiating a purchase on it.
                case 10:
                    StoreInventory.BuyItem(StoreInfo.Goods[0].ItemId);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.Log("SOOMLA/UNITY" + ex.Message);
        }
    }
    /// <summary>
    /// Finaly handles the actual purchase event called by the observer when a marketplace purchase occurs.
    /// </summary>
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        // Relies on Storecoins from the most recent button press, so the credit matches whichever
        // pack was requested last.
        if (Storecoins > 0)
        {
            SV._Coins += Storecoins;
            SV.Save();
        }
        else
        {
            int lts = StoreInfo.Goods[0].GetBalance();
            // The unlock is granted only when the store balance of the first goods item is exactly
            // one.
            if (lts == 1)
            {
                SV._Full_Game = true;
                SV.Save();
            }
        }
    }
    public void StopService()
    {
        SoomlaStore.StopIabServiceInBg();
    }

}
}
