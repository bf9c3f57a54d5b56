// Stand-in for Prime31's Google billing plug-in, written from its callers: no store is reached.
// Every purchase is answered at once, through an event, as not paid. Only a test's own call
// (paysForTests, internal to the game and its tests) makes it pay.
using System;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static event Action<string> purchaseSucceededEvent;
        public static event Action<string, string> purchaseFailedEvent;
        internal static bool paysForTests;

        public static void purchaseProduct(string sku)
        {
            if (paysForTests) purchaseSucceededEvent?.Invoke(sku);
            else purchaseFailedEvent?.Invoke(sku, "not paid");
        }
    }
}
