// Stand-in for the app store's billing service. No store is reached here: every purchase is
// answered unpaid. Only a test's own call to AnswerPaid makes it pay.
namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static bool paid;

        public static void AnswerPaid(bool value)
        {
            paid = value;
        }

        /// <summary>True when the purchase was paid.</summary>
        public static bool Purchase(string productId)
        {
            Player.Print("Store: " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }
}
