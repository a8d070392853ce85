/*
 * Stand-in for the Unity IAP store (UnityEngine.Purchasing): no store is reached and nothing is
 * paid. Initialize hands the listener a store at once; every purchase fails as declined. Only the
 * project's tests may set the store to paid (Store.paid), to see what a completed purchase grants.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // Calls back at once, inside Initialize, with one object as both controller and
            // extensions; real Unity IAP answers later, once the store replies.
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider
    {
        internal static bool paid;
        readonly IStoreListener listener;
        readonly List<string> products;

        public Store(IStoreListener listener, List<string> products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(string productId)
        {
            var product = new Product { definition = new ProductDefinition { id = productId } };
            // Unless paid is set, every listed product fails as declined, where the real store
            // would ask the player to pay.
            if (!products.Contains(productId))
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
            else if (!paid)
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            else
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }
    }
}
