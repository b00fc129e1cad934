// Stand-in for the offer wall SDK (SponsorPay): Show logs the request and completes no offer,
// so offerCompletedEvent is never raised by the stand-in itself.
using System;
using UnityEngine;

public static class OfferWall
{
#pragma warning disable 67 // no offer is ever completed
	public static event Action<int> offerCompletedEvent;
#pragma warning restore 67

	public static void Show(string activity)
	{
		Debug.Log("OfferWall: show " + activity + " (no offer completed)");
	}
}
