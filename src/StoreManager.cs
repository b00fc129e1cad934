using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// In-app purchases through the billing plug-in, the offer wall, and the refresh of every money
/// display. A purchase is granted only when billing answers that it was paid.
/// </summary>
public static class StoreManager
{
	/// <summary>
	/// Set just before a reward video is shown; MenuManager.OnVideoFinished pays 40 coins once
	/// and clears it.
	/// </summary>
	public static bool VungleFlag;
	
	/// <summary>
	/// Bomb pack (ButtonBuy ID 1-4, 0 for none) to complete once the coin pack of a purchase is
	/// paid, by product id.
	/// </summary>
	static Dictionary<string, int> pendingBombBuyId = new Dictionary<string, int>();
	
	static StoreManager()
	{
		Billing.purchaseSucceededEvent += PurchaseSucceeded;
		Billing.purchaseFailedEvent += PurchaseFailed;
	}
	
	/// <summary>
	/// Buys the product; bombBuyId is the bomb pack the coins were short for (0: a plain
	/// purchase), bought with the new coins when the purchase is paid.
	/// </summary>
	public static void StoreBuy(coins product, int bombBuyId)
	{
		string productId = product.ToString();
		pendingBombBuyId[productId] = bombBuyId;
		Debug.Log("StoreManager: buy " + productId);
		Billing.Purchase(productId);
	}
	
	static void PurchaseSucceeded(string productId)
	{
		int bombBuyId = 0;
		if (pendingBombBuyId.TryGetValue(productId, out bombBuyId))
			pendingBombBuyId.Remove(productId);
		
		coins product;
		if (!Enum.TryParse<coins>(productId, out product) || product.ToString() != productId)
		{
			Debug.Log("StoreManager: unknown product " + productId);
			return;
		}
		
		switch (product)
		{
		case coins.dm_500:
			MenuManager.Money += 500;
			break;
		case coins.dm_1100:
			MenuManager.Money += 1100;
			break;
		case coins.dm_3600:
			MenuManager.Money += 3600;
			break;
		case coins.dm_8000:
			MenuManager.Money += 8000;
			break;
		case coins.dm_20000:
			MenuManager.Money += 20000;
			break;
		case coins.dm_unlockLocations:
			UnlockLocations();
			break;
		case coins.dm_buyapp:
			// The full version; intro reads the pref "VS" back at each start.
			PlayerPrefs.SetInt("VS", 1);
			MenuManager.Version = true;
			MenuManager._AdAlways = false;
			break;
		default:
			Debug.Log("StoreManager: nothing to grant for " + productId);
			return;
		}
		Debug.Log("StoreManager: " + productId + " granted");
		
		MenuManager.wasAnyInAppPurch = true;
		// Buys the bomb pack the coins were short for (nothing for 0).
		ButtonBuy.BuyBombCallBackTrueStore(bombBuyId);
		UpdateNumberOfMoney();
	}
	
	static void PurchaseFailed(string productId, string reason)
	{
		pendingBombBuyId.Remove(productId);
		Debug.Log("StoreManager: purchase of " + productId + " failed: " + reason);
	}
	
	/// <summary>
	/// In the menu with a planet chosen, the planet's map is redrawn as well; otherwise only the
	/// cities are unlocked and saved.
	/// </summary>
	static void UnlockLocations()
	{
		int planet = MenuManager.EarthMoon - 1;
		if (MenuManager.IsMenuScene() && planet >= 0 && Prefabs._Buttons != null && planet < Prefabs._Buttons.Length
			&& Prefabs._Buttons[planet] != null && Prefabs._Buttons[planet].GetComponent<Planet>() != null)
		{
			Buttonclick.UnlockAllLocations();
		}
		else
		{
			Buttonclick.UnlockIN();
		}
	}
	
	/// <summary>
	/// Shows MenuManager.Money on every display that holds it, then saves.
	/// </summary>
	public static void UpdateNumberOfMoney()
	{
		// The menu's store (page 3) and the game's store overlay.
		UpdateStore(StoreList._this);
		if (MenuManager.elements[3] != null)
		{
			DefineID page = MenuManager.elements[3].GetComponent<DefineID>();
			if (page != null && page.ForInGO != null)
				UpdateStore(page.ForInGO.GetComponent<StoreList>());
		}
		if (!MenuManager.IsMenuScene() && Prefabs._Buttons != null && Prefabs._Buttons.Length > 12 && Prefabs._Buttons[12] != null)
			UpdateStore(Prefabs._Buttons[12].GetComponent<StoreList>());
		
		// The game's counters ("_money").
		Digits.moneyint = MenuManager.Money;
		Digits.Show();
		
		// The pop-up store and super-bomb banners show the money in their first child.
		if (Message._Number == 2 || Message._Number == 3)
			Message.UpdateMoneyBanner();
		
		MenuManager.SaveVar();
	}
	
	static void UpdateStore(StoreList store)
	{
		if (store != null && store.Digit1 != null && store.Digit2 != null)
			store.UpdateDigits();
	}
	
	public static void SponsorPay(SponsorPayActivity activity)
	{
		OfferWall.Show(activity.ToString());
	}
}
