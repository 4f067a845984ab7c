// Stand-in for the in-app billing store: every purchase answers not bought unless a test has said
// otherwise with SetBought.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class BillingStore
	{
		static readonly HashSet<string> bought = new HashSet<string>();

		public static bool Purchase(string productId)
		{
			bool result = bought.Contains(productId);
			EngineHost.Out.WriteLine("Billing: purchase " + productId + " -> " + (result ? "bought" : "not bought"));
			return result;
		}

		/// <summary>For tests only.</summary>
		public static void SetBought(string productId, bool value)
		{
			if (value)
				bought.Add(productId);
			else
				bought.Remove(productId);
		}
	}
}
