// Stand-in for the app store's billing, which is not here: every purchase answers unpaid. Only a
// test's own call may set it paid.
namespace Billing
{
    public static class Store
    {
        public static bool paid { get; private set; }

        public static void SetPaidForTest(bool value) { paid = value; }

        /// <summary>Asks the store for the item; true once it is paid for.</summary>
        public static bool Purchase(string productId) { return paid; }
    }
}
