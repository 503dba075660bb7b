// Stand-in for Unity Purchasing: a store product; unpaid, so it has no receipt.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string definitionId;
        public string receipt;
    }
}
