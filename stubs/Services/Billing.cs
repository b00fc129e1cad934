// Stand-in for the in-app billing plug-in (the store's purchase flow): Purchase answers at once
// through purchaseSucceededEvent or purchaseFailedEvent. No money changes hands: a purchase is
// unpaid and fails with "unpaid" unless AnswerPaid is set (only tests set it).
using System;
using UnityEngine;

public static class Billing
{
	public static bool AnswerPaid = false;

	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseFailedEvent;

	public static void Purchase(string productId)
	{
		if (AnswerPaid)
		{
			Debug.Log("Billing: purchase " + productId + " paid");
			Action<string> handler = purchaseSucceededEvent;
			if (handler != null)
				handler(productId);
		}
		else
		{
			Debug.Log("Billing: purchase " + productId + " failed: unpaid");
			Action<string, string> handler = purchaseFailedEvent;
			if (handler != null)
				handler(productId, "unpaid");
		}
	}
}
