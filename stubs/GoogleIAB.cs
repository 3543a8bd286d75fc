// Stand-in for the Google Play billing plug-in. It answers unpaid: the inventory is empty and a
// purchase fails, unless a test's own call marks a product owned.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GoogleIAB {
    public static event Action<List<string>> queryInventorySucceededEvent;
    public static event Action<string> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    private static readonly HashSet<string> owned = new HashSet<string>();

    public static void init(string publicKey) {
        Console.WriteLine("billing: initialised");
    }

    public static void queryInventory(string[] skus) {
        List<string> found = skus.Where(owned.Contains).ToList();
        Console.WriteLine("billing: inventory [" + string.Join(", ", found) + "]");
        queryInventorySucceededEvent?.Invoke(found);
    }

    public static void purchaseProduct(string sku) {
        if (owned.Contains(sku)) {
            Console.WriteLine("billing: purchase of " + sku + " succeeded");
            purchaseSucceededEvent?.Invoke(sku);
        }
        else {
            Console.WriteLine("billing: purchase of " + sku + " failed, not paid");
            purchaseFailedEvent?.Invoke("not paid");
        }
    }

    /// <summary>Only a test's own call marks a product owned.</summary>
    public static void markOwned(string sku) {
        owned.Add(sku);
    }

    internal static void reset() {
        queryInventorySucceededEvent = null;
        purchaseSucceededEvent = null;
        purchaseFailedEvent = null;
        owned.Clear();
    }
}
