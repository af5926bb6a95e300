// Stands in for the OpenIAB billing listener (OpenIABTest on "OpenIABEventLestener"): nothing is bought.
// A purchase result comes back as PlayerPrefs "Country_purchased" (read by countbut.CheckCountryPurchases);
// only a test's own call sets answerPaid, which makes a request succeed.
using UnityEngine;

public class OpenIABTest : MonoBehaviour
{
	/// <summary>Unpaid unless a test sets it.</summary>
	public bool answerPaid;

	public void purchaseCountry()
	{
		Debug.Log("OpenIAB: purchase requested: " + (answerPaid ? "paid" : "not bought"));
		if (answerPaid)
			PlayerPrefs.SetInt("Country_purchased", 1);
	}
}
