// Plain stand-in for the app store's billing service. It answers unpaid: a product counts as paid
// only after a test's own call to SetPaid; nothing in the game or its host calls that.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class BillingService
	{
		static readonly HashSet<string> paid = new HashSet<string> ();

		/// <summary>Asks the store to buy the product; true when it is paid.</summary>
		public static bool Purchase (string productId)
		{
			bool isPaid = paid.Contains (productId);
			Engine.Print ("[billing] " + productId + ": " + (isPaid ? "paid" : "not paid"));
			return isPaid;
		}

		/// <summary>For tests only.</summary>
		public static void SetPaid (string productId, bool isPaid)
		{
			if (isPaid) paid.Add (productId);
			else paid.Remove (productId);
		}
	}
}
