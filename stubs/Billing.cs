// Stand-in for the store's billing: a purchase answers unpaid unless a test's own call has put the
// product in Paid.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
    public static readonly HashSet<string> Paid = new HashSet<string>();

    public static bool Purchase(string productId)
    {
        bool paid = Paid.Contains(productId);
        Engine.Log("Billing", productId, paid ? "paid" : "unpaid");
        return paid;
    }
}
