using UnityEngine;

/// <summary>
/// In-app purchases. Each asks the store for its product; only when it is bought are the unlocks
/// saved, with the same keys as ControllerMenu.All_UnlockPlayerprefs1.
/// </summary>
public class billingproductexample : MonoBehaviour {

	/// <summary>
	/// All 23 cars, with their ten neon, light and wheel items each.
	/// </summary>
	public void purchaseunlockallcars()
	{
		if(!Billing.BillingStore.Purchase("unlockallcars"))
		{
			return;
		}
		for(int y = 0; y < 23; y++)
		{
			PlayerPrefs.SetInt("Car" + y, 1);

			for(int x = 0; x < 10; x++)
			{
				PlayerPrefs.SetInt("Car" + y + "Neon" + x, 5);
				PlayerPrefs.SetInt("Car" + y + "Light" + x, 5);
				PlayerPrefs.SetInt("Car" + y + "Wheel" + x, 5);
			}
		}
	}

	/// <summary>
	/// The 16 quick-play locations.
	/// </summary>
	public void Purchaseunlockalllocations()
	{
		if(!Billing.BillingStore.Purchase("unlockalllocations"))
		{
			return;
		}
		for(int x = 0; x < 16; x++)
		{
			PlayerPrefs.SetInt("Quick" + x, 1);
		}
	}

	/// <summary>
	/// Every career level.
	/// </summary>
	public void Purchaseunlockallcareerlevels()
	{
		if(!Billing.BillingStore.Purchase("unlockallcareerlevels"))
		{
			return;
		}
		PlayerPrefs.SetInt("HighestLevel", 100);
	}

	/// <summary>
	/// The five helmets, gloves and suits.
	/// </summary>
	public void Purchasedrivercustomization()
	{
		if(!Billing.BillingStore.Purchase("drivercustomization"))
		{
			return;
		}
		for(int x = 0; x < 5; x++)
		{
			PlayerPrefs.SetInt("Helmet" + x, 5);
			PlayerPrefs.SetInt("Glouse" + x, 5);
			PlayerPrefs.SetInt("Jercy" + x, 5);
		}
	}
}
