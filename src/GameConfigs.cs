using UnityEngine;
using Prime31;

/// <summary>
/// The one game-wide object, alive in every scene: shows the ads and takes the billing plug-in's
/// answers to the store's purchases.
/// </summary>
public class GameConfigs : MonoBehaviour
{
	public static GameConfigs Instance;
	const string NoAds = "noads";

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		GoogleIAB.purchaseSucceededEvent -= purchaseSucceeded;
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent -= purchaseFailed;
		GoogleIAB.purchaseFailedEvent += purchaseFailed;
	}
	public void ShowAd()
	{
		if (PlayerPrefs.GetInt(NoAds) == 0)
			Ads.ShowInterstitial();
	}
	public void showOurAd()
	{
		Ads.ShowOwnPromotion();
	}
	public void ShowMoreGames()
	{
		Ads.ShowMoreGames();
	}
	static void purchaseSucceeded(string sku)
	{
		switch (sku)
		{
		case "YOUR_NOADS_PRODUCT_ID":
			PlayerPrefs.SetInt(NoAds, 1);
			break;
		case "YOUR_UNLOCKPLANES_PRODUCT_ID":
			Store.obj.unlockAllPlanes();
			break;
		case "YOUR_UNLOCKPLANESANDLEVELS_PRODUCT_ID":
			Store.obj.unlockAllPlanesNLevels();
			break;
		}
	}
	static void purchaseFailed(string sku, string error)
	{
		Debug.Log("purchase of " + sku + " refused: " + error);
	}
}
