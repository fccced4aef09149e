// Stand-in for Prime31's GoogleIAB: billing is not rebuilt; the calls are recorded, nothing is owned and nothing is paid.
using System.Collections.Generic;

public static class GoogleIAB
{
	static List<string> mInitKeys = new List<string>();
	static List<string[]> mQueries = new List<string[]>();
	static List<string> mPurchases = new List<string>();
	static List<string> mPaid = new List<string>();

	public static IReadOnlyList<string> InitKeys { get { return mInitKeys; } }
	public static IReadOnlyList<string[]> Queries { get { return mQueries; } }
	public static IReadOnlyList<string> Purchases { get { return mPurchases; } }

	// Skus paid for: always empty unless a test adds one itself.
	public static IReadOnlyList<string> Paid { get { return mPaid; } }

	public static void init(string _publicKey)
	{
		mInitKeys.Add(_publicKey);
	}

	public static void queryInventory(string[] _skus)
	{
		mQueries.Add(_skus);
	}

	// Records the request; the purchase is never paid.
	public static void purchaseProduct(string _sku)
	{
		mPurchases.Add(_sku);
	}

	public static void SetPaidForTest(string _sku)
	{
		mPaid.Add(_sku);
	}

	internal static void Clear()
	{
		mInitKeys.Clear();
		mQueries.Clear();
		mPurchases.Clear();
		mPaid.Clear();
	}
}
