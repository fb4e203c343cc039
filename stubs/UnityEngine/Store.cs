// Stand-ins for the services that the game sells and advertises through: the ad service
// (UnityEngine.Advertisements) and the app store's billing (Billing.Store). Neither is rebuilt:
// an ad prints that it was shown, and the store prints each request and answers unpaid. Only the
// tests may switch the store to paid (Store.paid is internal, visible to the tests alone).
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Console.WriteLine("ad shown");
	}
}

namespace Billing
{
	public static class Store
	{
		internal static bool paid;

		/// <summary>Asks the store to buy a product; true when it was paid for.</summary>
		public static bool Buy(string product_id)
		{
			Console.WriteLine("store: buy " + product_id);
			Console.WriteLine(paid ? "store: paid" : "store: not paid");
			return paid;
		}
	}
}
