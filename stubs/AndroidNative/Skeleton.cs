// Android ads and billing stand-in: declarations; members live in the files beside this one (Singleton.cs, AdMob.cs, Billing.cs).
public partial class BillingResult {} public partial class GooglePurchaseTemplate {}
