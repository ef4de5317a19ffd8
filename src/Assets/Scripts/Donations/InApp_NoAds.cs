/*
 * Handles Google Play in-app purchases through the Prime31 GoogleIAB plugin and reports each
 * completed purchase to Facebook, Firebase and AppsFlyer. Start initialises billing and queries
 * the product IDs gathered in queryList. When the query succeeds, each returned SKU's localized
 * price is written to its label and cached in PlayerPrefs under the product ID, so SetPriceText
 * can restore labels later without a new query. Buttons call purchaseProduct with a fixed or
 * offer-supplied ID, and purchaseSucceededEvent then credits coins, diamonds or boosters in
 * PlayerPrefs, consumes the product and logs revenue from the cached price. Offer IDs, bonus
 * amounts and offer widgets are read from the Offers singleton, which must exist before Start and
 * before any billing callback arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine.UI;

public class InApp_NoAds : MonoBehaviour
{

    /// <summary>
    /// Singleton reference set in Awake. If several instances wake, the last one wins, so other
    /// scripts should expect only one in a scene.
    /// </summary>
    public static InApp_NoAds instance;


    /// <summary>
    /// Price labels for the coin packs. queryInventorySucceededEvent fills them with the store's
    /// localized price, and SetPriceText refills them from PlayerPrefs.
    /// </summary>
    public Text Coins_2500, Coins_8000, Coins_15000, Coins_35000, Coins_100000, Coins_500000, Coins_1000000;
    /// <summary>
    /// Price labels for the diamond packs, filled the same way as the coin labels. The 1-diamond
    /// product has no label here.
    /// </summary>
    public Text Diamonds_10, Diamonds_35, Diamonds_60, Diamonds_125, Diamonds_300, Diamonds_750, Diamonds_5000;

    /// <summary>
    /// Price labels for the single boosters and the two booster bundles, filled from the store
    /// query or the PlayerPrefs cache.
    /// </summary>
    public Text extraTime, instaCook, burnProofer, coinsDoubler, beginnersBundle, chefsBundle;

    void Awake()
    {
        // Assigned before the Facebook setup so other scripts can reach the component as soon as
        // Awake has run.
        instance = this;
        // ActivateApp needs an initialised SDK. If FB.Init has not run yet, activation is deferred
        // to its completion callback rather than called straight away.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //Handle FB.Init
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }
    /// <summary>
    /// Runs after every Awake, so Offers.instance must already be set or the first access throws.
    /// </summary>
    void Start()
    {
        // A value of 1 under this key is written by purchaseSucceededEvent after a no-ads
        // purchase. Hiding the button here keeps it hidden across launches.
        if (PlayerPrefs.GetInt("CookingFestNoAds") == 1)
        {
            if (Offers.instance.noAdsButton != null)
            {
                Offers.instance.noAdsButton.gameObject.SetActive(false);
            }
        }

        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        // Billing must be initialised before any query or purchase call. The inventory query
        // result arrives later through queryInventorySucceededEvent or queryInventoryFailedEvent.
        GoogleIAB.init(key);
        GoogleIAB.queryInventory(getSkus());
    }

    /// <summary>
    /// Shared product ID list. getSkus fills it with the fixed products, QueryInventory and
    /// QueryOfferInvenory append offer IDs to it, and Query and Consume reuse the whole list.
    /// </summary>
    List<string> queryList = new List<string>();

    /// <summary>
    /// Appends the fixed product IDs to queryList and returns the list as an array. It adds without
    /// checking for duplicates, so the list only stays unique if this runs once, as Start does.
    /// </summary>
    string[] getSkus()
    {

        //ad
        queryList.Add("com.jaltedex.cookinggame.noads");

        queryList.Add("com.jaltedex.cookinggame.50coins");
        queryList.Add("com.jaltedex.cookinggame.2500coins");
        queryList.Add("com.jaltedex.cookinggame.8000coins");
        queryList.Add("com.jaltedex.cookinggame.15000coins");
        queryList.Add("com.jaltedex.cookinggame.35000coins");
        queryList.Add("com.jaltedex.cookinggame.100000coins");
        queryList.Add("com.jaltedex.cookinggame.500000coins");
        queryList.Add("com.jaltedex.cookinggame.1000000coins");

        queryList.Add("com.jaltedex.cookinggame.1diamonds");
        queryList.Add("com.jaltedex.cookinggame.10diamonds");
        queryList.Add("com.jaltedex.cookinggame.35diamonds");
        queryList.Add("com.jaltedex.cookinggame.60diamonds");
        queryList.Add("com.jaltedex.cookinggame.125diamonds");
        queryList.Add("com.jaltedex.cookinggame.300diamonds");
        queryList.Add("com.jaltedex.cookinggame.750diamonds");
        queryList.Add("com.jaltedex.cookinggame.5000diamonds");

        //Combo offer
        queryList.Add("com.jaltedex.cookinggame.comboofferstack");
        queryList.Add("com.jaltedex.cookinggame.comboofferbunch");
        //Super Sale offer
        queryList.Add("com.jaltedex.cookinggame.onedayoffer");

        queryList.Add("com.jaltedex.cookinggame.onetimeoffer1");
        queryList.Add("com.jaltedex.cookinggame.onetimeoffer2");

        queryList.Add("com.jaltedex.cookinggame.shopoffer");

        queryList.Add("com.jaltedex.cookinggame.bigoffer");

        queryList.Add("com.jaltedex.cookinggame.extratime");
        queryList.Add("com.jaltedex.cookinggame.instacook");
        queryList.Add("com.jaltedex.cookinggame.burnproofer");
        queryList.Add("com.jaltedex.cookinggame.coinsdoubler");

        queryList.Add("com.jaltedex.cookinggame.beginnersbundle");
        queryList.Add("com.jaltedex.cookinggame.chefsbundle");

        return queryList.ToArray();
    }
    /// <summary>
    /// Appends the shop-offer and big-offer IDs only while those offers are active and not already
    /// listed, then re-queries the whole list so their prices arrive in
    /// queryInventorySucceededEvent.
    /// </summary>
    public void QueryOfferInvenory()
    {
        if (Offers.instance.shopOfferStatus && !queryList.Contains(Offers.instance.shopOfferInAppId))
        {
            queryList.Add(Offers.instance.shopOfferInAppId);
        }
        if (Offers.instance.bigOfferStatus && !queryList.Contains(Offers.instance.bigOfferInAppId))
        {
            queryList.Add(Offers.instance.bigOfferInAppId);
        }
        GoogleIAB.queryInventory(queryList.ToArray());
    }
    /// <summary>
    /// Adds offer product IDs only while offers are on. The super-sale ID needs its own status
    /// flag, and the combo IDs need comboOfferStatus. The query is re-sent in every case, so with
    /// offers off it just refreshes prices for the current list.
    /// </summary>
    public void QueryInventory()
    {
        if (Offers.instance.OfferOn)
        {
            if (Offers.instance.superSaleOfferStatus)
            {

                if (!queryList.Contains(Offers.instance.superSaleInAppId))
                {
                    queryList.Add(Offers.instance.superSaleInAppId);
                }
            }
            //Combo Offer
            if (Offers.instance.comboOfferStatus)
            {
                // Reads the first noOfComboOffers entries of comboOffersInAppIds, so that array
                // needs at least that many items. The Contains check keeps repeated calls from
                // duplicating IDs.
                for (int comboOffer = 0; comboOffer < Offers.noOfComboOffers; comboOffer++)
                {
                    if (!queryList.Contains(Offers.instance.comboOffersInAppIds[comboOffer]))
                    {
                        queryList.Add(Offers.instance.comboOffersInAppIds[comboOffer]);
                    }
                }


            }

        }
        GoogleIAB.queryInventory(queryList.ToArray());
    }
    /// <summary>
    /// Binds each combo offer's first child button to a purchase of that offer's product ID.
    /// </summary>
    public void AddPuchaseButtonClicks()
    {
        for (int comboOffer = 0; comboOffer < Offers.noOfComboOffers; comboOffer++)
        {
            // The copy is needed because the lambda captures a variable. A C# for loop shares one
            // loop variable across iterations, so without the copy every button would read
            // comboOffersInAppIds at the final count, which is past the last used entry.
            int temp = comboOffer;
            // Clearing first means calling this method again replaces the listener. Otherwise the
            // listeners would stack and one click would start several purchases.
            Offers.instance.comboOffersObjects[comboOffer].transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
            Offers.instance.comboOffersObjects[comboOffer].transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => AddInappActionButton(Offers.instance.comboOffersInAppIds[temp]));
        }
    }

    /// <summary>
    /// Opens the store's publisher search page through Application.OpenURL.
    /// </summary>
    public void moreGames()
    {
        Application.OpenURL("market://search?q=pub:Example Studio");
    }

    /// <summary>
    /// Re-queries every ID currently in queryList. The results arrive in
    /// queryInventorySucceededEvent.
    /// </summary>
    public void Query()
    {
        GoogleIAB.queryInventory(queryList.ToArray());
    }

    /// <summary>
    /// Asks the store to consume every product in queryList at once. The results are only logged by
    /// the consume handlers.
    /// </summary>
    public void Consume()
    {
        GoogleIAB.consumeProducts(queryList.ToArray());
    }

    /// <summary>
    /// Generic purchase entry used by the combo offer buttons. The outcome comes back through
    /// purchaseSucceededEvent or purchaseFailedEvent, not as a return value.
    /// </summary>
    public void AddInappActionButton(string inappId)
    {
        GoogleIAB.purchaseProduct(inappId);
    }
    public void NoAds()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.noads");
    }
    /// <summary>
    /// Each of the fixed-product purchase methods below is a button target that starts a store
    /// purchase for one hard-coded ID. The reward is granted only later, in purchaseSucceededEvent,
    /// under the same ID.
    /// </summary>
    public void purchaseCoin50()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.50coins");
    }
    public void purchaseCoin2500()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.2500coins");
    }
    public void purchaseCoin8000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.8000coins");
    }
    public void purchaseCoin15000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.15000coins");
    }
    public void purchaseCoin35000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.35000coins");
    }
    public void purchaseCoin100000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.100000coins");
    }
    public void purchaseCoin500000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.500000coins");
    }
    public void purchaseCoin1000000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.1000000coins");
    }
    public void purchaseDiamond1()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.1diamonds");
    }
    public void purchaseDiamond10()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.10diamonds");
    }
    public void purchaseDiamond35()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.35diamonds");
    }
    public void purchaseDiamond60()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.60diamonds");
    }
    public void purchaseDiamond125()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.125diamonds");
    }
    public void purchaseDiamond300()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.300diamonds");
    }
    public void purchaseDiamond750()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.750diamonds");
    }
    public void purchaseDiamond5000()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.5000diamonds");
    }

    /// <summary>
    /// The ID is read from Offers when the button is pressed, so it follows whatever super-sale
    /// product is currently set there.
    /// </summary>
    public void purchaseSuperSaleOffer()
    {
        GoogleIAB.purchaseProduct(Offers.instance.superSaleInAppId);
    }
    /// <summary>
    /// This product ID comes from Game_Complition rather than Offers. The reward for onetimeoffer1
    /// and onetimeoffer2 is still read from Offers text fields in purchaseSucceededEvent.
    /// </summary>
    public void purchaseOneTimeOffer()
    {
        GoogleIAB.purchaseProduct(Game_Complition.instance.oneTimeOfferProductId);
    }

    /// <summary>
    /// Uses the current shop-offer ID. purchaseSucceededEvent grants the shop-offer amounts when
    /// the returned ID matches it.
    /// </summary>
    public void purchaseShopOffer()
    {
        GoogleIAB.purchaseProduct(Offers.instance.shopOfferInAppId);
    }
    /// <summary>
    /// Uses the current big-offer ID, matched again by purchaseSucceededEvent to grant the
    /// big-offer amounts.
    /// </summary>
    public void purchaseBigOffer()
    {
        GoogleIAB.purchaseProduct(Offers.instance.bigOfferInAppId);
    }

    public void purchaseExtraTime()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.extratime");
    }
    public void purchaseInstaCook()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.instacook");
    }
    public void purchaseBurnProofer()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.burnproofer");
    }
    public void purchaseCoinsDoubler()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.coinsdoubler");
    }

    public void purchaseBeginnersBundle()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.beginnersbundle");
    }
    public void purchaseChefsBundle()
    {
        GoogleIAB.purchaseProduct("com.jaltedex.cookinggame.chefsbundle");
    }

    /// <summary>
    /// The GoogleIABManager events are static, so each subscription here must be paired with the
    /// removal in OnDisable. Otherwise a disabled or destroyed component would keep receiving
    /// billing callbacks, and re-enabling would add duplicate handlers.
    /// </summary>
    void OnEnable()
    {
        // Listen to all billing events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    /// <summary>
    /// Mirrors OnEnable handler for handler, so enable/disable cycles leave exactly one
    /// subscription per event.
    /// </summary>
    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Only logged. No game state depends on the billing-supported result.
    /// </summary>
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Runs for every successful query, including re-queries from QueryInventory,
    /// QueryOfferInvenory and Query. It updates labels and the PlayerPrefs price cache for each SKU
    /// the store returned. IDs the store omits keep their previous cached values.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        // One SKU can match both the switch and one of the offer checks below. Its data is then
        // stored twice with the same values, which is harmless.
        foreach (var item in skus)
        {
            // Fixed products: set the label when one exists, then cache the price data. These
            // label writes have no null check, unlike SetPriceText, so each referenced Text field
            // must be assigned in the inspector.
            switch (item.productId)
            {
                case "com.jaltedex.cookinggame.noads":
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;

                // The 50-coin product is queried but has no case here, so its price is never
                // cached by this switch.
                case "com.jaltedex.cookinggame.2500coins":
                    Coins_2500.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.8000coins":
                    Coins_8000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.15000coins":
                    Coins_15000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.35000coins":
                    Coins_35000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.100000coins":
                    Coins_100000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.500000coins":
                    Coins_500000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.1000000coins":
                    Coins_1000000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;

                //Diamonds

                case "com.jaltedex.cookinggame.1diamonds":
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.10diamonds":
                    Diamonds_10.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.35diamonds":
                    Diamonds_35.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.60diamonds":
                    Diamonds_60.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.125diamonds":
                    Diamonds_125.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.300diamonds":
                    Diamonds_300.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.750diamonds":
                    Diamonds_750.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.5000diamonds":
                    Diamonds_5000.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.onetimeoffer1":
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.onetimeoffer2":
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.extratime":
                    extraTime.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.instacook":
                    instaCook.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.burnproofer":
                    burnProofer.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.coinsdoubler":
                    coinsDoubler.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.beginnersbundle":
                    beginnersBundle.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
                case "com.jaltedex.cookinggame.chefsbundle":
                    chefsBundle.text = item.price;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    break;
            }

            // Offer IDs are compared whether or not the offer is active, so a returned SKU still
            // refreshes its offer widget. The price text sits in the fourth child's first child of
            // each combo object, so that hierarchy must not be reordered.
            for (int i = 0; i < Offers.instance.comboOffersInAppIds.Length; i++)
            {
                if (Offers.instance.comboOffersInAppIds[i] == item.productId)
                {
                    Offers.instance.comboOffersObjects[i].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = item.price;
                    PlayerPrefs.SetString(Offers.instance.comboOffersInAppIds[i], item.price);
                    // Records that at least one offer price has arrived. Shop and big offers below
                    // do not set this flag.
                    Offers.queried = true;
                    SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                    
                }
            }

            // Price is written to the super-sale label and cached under the ID, the same key that
            // SetPriceText reads back.
            if (Offers.instance.superSaleInAppId == item.productId)
            {
                Offers.instance.superSalePrice.text = item.price;
                PlayerPrefs.SetString(Offers.instance.superSaleInAppId, item.price);
                Offers.queried = true;
                SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                
            }

            // Shop offer price is cached under its ID. SetInAppData also stores the value in whole
            // currency units, which SetPriceText doubles for the struck-through price.
            if (Offers.instance.shopOfferInAppId == item.productId)
            {
                Offers.instance.shopOfferPrice.text = item.price;
                PlayerPrefs.SetString(Offers.instance.shopOfferInAppId, item.price);
                SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                
            }
            if (Offers.instance.bigOfferInAppId == item.productId)
            {
                Offers.instance.bigOfferPrice.text = item.price;
                PlayerPrefs.SetString(Offers.instance.bigOfferInAppId, item.price);
                SetInAppData(item.productId, item.description, item.priceCurrencyCode, item.price, item.priceAmountMicros);
                
            }
        }
        // Marks that prices have been cached at least once. SetPriceText does nothing until this
        // flag is 1.
        PlayerPrefs.SetInt("ProductPriceInitializedStatus", 1);

        // Re-applies every cached price, which also fills the doubled "dummy" prices for the shop
        // and big offers, since those are not set in the loop above.
        SetPriceText();
        
    }

    /// <summary>
    /// Caches one SKU's store data under keys derived from the product ID. The "title" key receives
    /// whatever the caller passes, and every call here passes the SKU description.
    /// purchaseSucceededEvent later reads these keys for analytics.
    /// </summary>
    void SetInAppData(string productId, string title, string currencycode, string price, long priceInMicros)
    {
        PlayerPrefs.SetString(productId + ".title", title);
        PlayerPrefs.SetString(productId + ".currencycode", currencycode);
        // Both ".currencycode" and ".currency" receive the same ISO code. purchaseSucceededEvent
        // reads ".currency" for Facebook and ".currencycode" for AppsFlyer.
        PlayerPrefs.SetString(productId + ".currency", currencycode);
        PlayerPrefs.SetString(productId, price);
        // Converts micros to whole units despite the key name. For example, 990000 micros is
        // stored as 0.99, and 4990000 as 4.99. Float storage can round large prices slightly.
        PlayerPrefs.SetFloat(productId + ".priceinmicros", priceInMicros / 1000000.0f);
    }
    /// <summary>
    /// Restores price labels from the PlayerPrefs cache, so labels show prices even before a new
    /// query returns. It is called at the end of each successful query and may be called from
    /// elsewhere.
    /// </summary>
    public void SetPriceText()
    {
        // Before the first successful query, no prices are cached and the method leaves every
        // label untouched. PlayerPrefs.GetString returns an empty string for a missing key, so the
        // per-product checks below skip products the store never returned.
        if (PlayerPrefs.GetInt("ProductPriceInitializedStatus") == 1)
        {

            //coins
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.2500coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.2500coins") != null)
            {
                if (Coins_2500 != null)
                {
                    Coins_2500.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.2500coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.8000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.8000coins") != null)
            {
                if (Coins_8000 != null)
                {
                    Coins_8000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.8000coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.15000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.15000coins") != null)
            {
                if (Coins_15000 != null)
                {
                    Coins_15000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.15000coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.35000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.35000coins") != null)
            {
                if (Coins_35000 != null)
                {
                    Coins_35000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.35000coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.100000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.100000coins") != null)
            {
                if (Coins_100000 != null)
                {
                    Coins_100000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.100000coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.500000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.500000coins") != null)
            {
                if (Coins_500000 != null)
                {
                    Coins_500000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.500000coins");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.1000000coins") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.1000000coins") != null)
            {
                if (Coins_1000000 != null)
                {
                    Coins_1000000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.1000000coins");
                }
            }


            //diamonds
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.10diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.10diamonds") != null)
            {
                if (Diamonds_10 != null)
                {
                    Diamonds_10.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.10diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.35diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.35diamonds") != null)
            {
                if (Diamonds_35 != null)
                {
                    Diamonds_35.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.35diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.60diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.60diamonds") != null)
            {
                if (Diamonds_60 != null)
                {
                    Diamonds_60.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.60diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.125diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.125diamonds") != null)
            {
                if (Diamonds_125 != null)
                {
                    Diamonds_125.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.125diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.300diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.300diamonds") != null)
            {
                if (Diamonds_300 != null)
                {
                    Diamonds_300.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.300diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.750diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.750diamonds") != null)
            {
                if (Diamonds_750 != null)
                {
                    Diamonds_750.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.750diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.5000diamonds") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.5000diamonds") != null)
            {
                if (Diamonds_5000 != null)
                {
                    Diamonds_5000.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.5000diamonds");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.extratime") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.extratime") != null)
            {
                if (extraTime != null)
                {
                    extraTime.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.extratime");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.instacook") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.instacook") != null)
            {
                if (instaCook != null)
                {
                    instaCook.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.instacook");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.burnproofer") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.burnproofer") != null)
            {
                if (burnProofer != null)
                {
                    burnProofer.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.burnproofer");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.coinsdoubler") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.coinsdoubler") != null)
            {
                if (coinsDoubler != null)
                {
                    coinsDoubler.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.coinsdoubler");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.beginnersbundle") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.beginnersbundle") != null)
            {
                if (beginnersBundle != null)
                {
                    beginnersBundle.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.beginnersbundle");
                }
            }
            if (PlayerPrefs.GetString("com.jaltedex.cookinggame.chefsbundle") != string.Empty && PlayerPrefs.GetString("com.jaltedex.cookinggame.chefsbundle") != null)
            {
                if (chefsBundle != null)
                {
                    chefsBundle.text = PlayerPrefs.GetString("com.jaltedex.cookinggame.chefsbundle");
                }
            }

            // Combo prices go into the same child path that queryInventorySucceededEvent writes,
            // so both paths must agree on the widget hierarchy.
            for (int comboOffer = 0; comboOffer < Offers.instance.comboOffersInAppIds.Length; comboOffer++)
            {
                if (PlayerPrefs.GetString(Offers.instance.comboOffersInAppIds[comboOffer]) != string.Empty && PlayerPrefs.GetString(Offers.instance.comboOffersInAppIds[comboOffer]) != null)
                {
                    Offers.instance.comboOffersObjects[comboOffer].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(Offers.instance.comboOffersInAppIds[comboOffer]);
                }
            }
            // Unlike the fixed-product labels, the Offers labels are written without a null check,
            // so Offers must have them assigned whenever a price is cached.
            if (PlayerPrefs.GetString(Offers.instance.superSaleInAppId) != string.Empty && PlayerPrefs.GetString(Offers.instance.superSaleInAppId) != null)
            {
                Offers.instance.superSalePrice.text = PlayerPrefs.GetString(Offers.instance.superSaleInAppId);

            }

            // The shop offer label shows the real store price, and a second label shows twice the
            // cached unit price, built from the float, not the formatted string.
            if (PlayerPrefs.GetString(Offers.instance.shopOfferInAppId) != string.Empty && PlayerPrefs.GetString(Offers.instance.shopOfferInAppId) != null)
            {
                // Example: a cached unit price of 4.99 becomes 9.98. The result is the bare number
                // from float.ToString with no currency symbol, and float rounding can add stray
                // digits.
                Offers.instance.shopOfferDummyPrice.text = (PlayerPrefs.GetFloat(Offers.instance.shopOfferInAppId + ".priceinmicros")*2).ToString();
                Offers.instance.shopOfferPrice.text = PlayerPrefs.GetString(Offers.instance.shopOfferInAppId);
            }
            // Same doubling as the shop offer, using the big offer's cached unit price.
            if (PlayerPrefs.GetString(Offers.instance.bigOfferInAppId) != string.Empty && PlayerPrefs.GetString(Offers.instance.bigOfferInAppId) != null)
            {
                Offers.instance.bigOfferDummyPrice.text = (PlayerPrefs.GetFloat(Offers.instance.bigOfferInAppId + ".priceinmicros") * 2).ToString();
                Offers.instance.bigOfferPrice.text = PlayerPrefs.GetString(Offers.instance.bigOfferInAppId);
            }
        }

    }

    /// <summary>
    /// Only logged. Labels keep their previous cached values when a query fails.
    /// </summary>
    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    /// <summary>
    /// Only logged. No verification is done here, and rewards wait for purchaseSucceededEvent.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    /// <summary>
    /// Grants the reward for the purchased product, then consumes it, then reports the sale.
    /// Rewards are written straight into PlayerPrefs totals such as CFTotalCoins and
    /// CFTotalDiamonds, so other scripts read the new balances from there.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        switch (purchase.productId)
        {
            // The no-ads product is also consumed at the end of this method, so its ownership is
            // kept only in the "CookingFestNoAds" flag that Start checks.
            case "com.jaltedex.cookinggame.noads":
                PlayerPrefs.SetInt("CookingFestNoAds", 1);
                if (Offers.instance.noAdsButton != null)
                {
                    Offers.instance.noAdsButton.gameObject.SetActive(false);
                }

                break;

            // The third argument indexes the Offers bonus arrays in AddCoinDiamonds. Coin packs
            // use indices 0 to 7 and diamond packs reuse 0 to 7, so each bonus array needs at
            // least eight entries.
            case "com.jaltedex.cookinggame.50coins":
                AddCoinDiamonds("Coin", 50, 0);
                break;
            case "com.jaltedex.cookinggame.2500coins":
                AddCoinDiamonds("Coin", 2500, 1);
                break;
            case "com.jaltedex.cookinggame.8000coins":
                AddCoinDiamonds("Coin", 8000, 2);
                break;
            case "com.jaltedex.cookinggame.15000coins":
                AddCoinDiamonds("Coin", 15000, 3);
                break;
            case "com.jaltedex.cookinggame.35000coins":
                AddCoinDiamonds("Coin", 35000, 4);
                break;
            case "com.jaltedex.cookinggame.100000coins":
                AddCoinDiamonds("Coin", 100000, 5);
                break;
            case "com.jaltedex.cookinggame.500000coins":
                AddCoinDiamonds("Coin", 600000, 6);
                AddCoinDiamonds("Diamond", 1250, 6);
                break;
            case "com.jaltedex.cookinggame.1000000coins":
                AddCoinDiamonds("Coin", 1000000, 7);
                break;

            //Diamonds
            case "com.jaltedex.cookinggame.1diamonds":
                AddCoinDiamonds("Diamond", 1, 0);
                break;
            case "com.jaltedex.cookinggame.10diamonds":
                AddCoinDiamonds("Diamond", 10, 1);
                break;
            case "com.jaltedex.cookinggame.35diamonds":
                AddCoinDiamonds("Diamond", 35, 2);
                break;
            case "com.jaltedex.cookinggame.60diamonds":
                AddCoinDiamonds("Diamond", 60, 3);
                break;
            case "com.jaltedex.cookinggame.125diamonds":
                AddCoinDiamonds("Diamond", 125, 4);
                break;
            case "com.jaltedex.cookinggame.300diamonds":
                AddCoinDiamonds("Diamond", 300, 5);
                break;
            case "com.jaltedex.cookinggame.750diamonds":
                AddCoinDiamonds("Diamond", 750, 6);
                break;
            case "com.jaltedex.cookinggame.5000diamonds":
                AddCoinDiamonds("Diamond", 5000, 7);
                break;

            //Other Offers
            case "com.jaltedex.cookinggame.onetimeoffer1":
                // The amounts granted are parsed from the texts currently shown in the Offers
                // one-time offer fields, so what the player sees is what is added. For example,
                // "1,000" adds 1000. Non-numeric text throws a FormatException before the product
                // is consumed.
                PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.oneTimeOfferDiamonds.text));
                PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.oneTimeOfferCoins.text));
                break;
            case "com.jaltedex.cookinggame.onetimeoffer2":
                PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.oneTimeOfferDiamonds.text));
                PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.oneTimeOfferCoins.text));
                break;

            // Each single booster adds 5 to its PlayerPrefs counter, then refreshes every booster
            // counter label so shop and in-game displays match.
            case "com.jaltedex.cookinggame.extratime":
                PlayerPrefs.SetInt("CFOutOfTimeCount", PlayerPrefs.GetInt("CFOutOfTimeCount") + 5);
                UpdateBoosterCounts();
                break;
            case "com.jaltedex.cookinggame.instacook":
                PlayerPrefs.SetInt("CFInstantCook", PlayerPrefs.GetInt("CFInstantCook") + 5);
                UpdateBoosterCounts();
                break;
            case "com.jaltedex.cookinggame.burnproofer":
                PlayerPrefs.SetInt("CFBurnProofer", PlayerPrefs.GetInt("CFBurnProofer") + 5);
                UpdateBoosterCounts();
                break;
            case "com.jaltedex.cookinggame.coinsdoubler":
                PlayerPrefs.SetInt("CFCoinsDoubler", PlayerPrefs.GetInt("CFCoinsDoubler") + 5);
                UpdateBoosterCounts();
                break;
            // The beginner bundle adds 5 to each of the four booster counters. The chef bundle
            // below adds 25 to each.
            case "com.jaltedex.cookinggame.beginnersbundle":
                PlayerPrefs.SetInt("CFOutOfTimeCount", PlayerPrefs.GetInt("CFOutOfTimeCount") + 5);
                PlayerPrefs.SetInt("CFInstantCook", PlayerPrefs.GetInt("CFInstantCook") + 5);
                PlayerPrefs.SetInt("CFBurnProofer", PlayerPrefs.GetInt("CFBurnProofer") + 5);
                PlayerPrefs.SetInt("CFCoinsDoubler", PlayerPrefs.GetInt("CFCoinsDoubler") + 5);
                UpdateBoosterCounts();
                break;
            case "com.jaltedex.cookinggame.chefsbundle":
                PlayerPrefs.SetInt("CFOutOfTimeCount", PlayerPrefs.GetInt("CFOutOfTimeCount") + 25);
                PlayerPrefs.SetInt("CFInstantCook", PlayerPrefs.GetInt("CFInstantCook") + 25);
                PlayerPrefs.SetInt("CFBurnProofer", PlayerPrefs.GetInt("CFBurnProofer") + 25);
                PlayerPrefs.SetInt("CFCoinsDoubler", PlayerPrefs.GetInt("CFCoinsDoubler") + 25);
                UpdateBoosterCounts();
                break;

        }
        // Offer products are matched against the current Offers IDs after the switch, so an ID
        // that is both a fixed product and an offer ID would get both rewards. Combo rewards are
        // parsed from the string arrays at the matching index.
        for (int comboOffer = 0; comboOffer < Offers.instance.comboOffersInAppIds.Length; comboOffer++)
        {
            if (purchase.productId == Offers.instance.comboOffersInAppIds[comboOffer])
            {
                PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.comboOffersExtraDiamondsValues[comboOffer]));
                PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.comboOffersExtraCoinsValues[comboOffer]));
            }
        }
        // The super-sale, shop and big offer checks each add fixed coin and diamond amounts parsed
        // from Offers strings, independent of the OfferOn flag.
        if (purchase.productId == Offers.instance.superSaleInAppId)
        {
            PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.superSaleOffersExtraDiamondsValue));
            PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.superSaleOffersExtraCoinValue));

        }
        if (purchase.productId == Offers.instance.shopOfferInAppId)
        {
            PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.shopOfferDiamondsValues));
            PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.shopOfferCoinsValues));
            
        }
        if (purchase.productId == Offers.instance.bigOfferInAppId)
        {
            PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + GetIntValues(Offers.instance.bigOfferDiamondValues));
            PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + GetIntValues(Offers.instance.bigOfferCoinValues));
           
        }

        // Consuming after the grant lets the same product be bought again. If any grant above
        // throws, this line is not reached and the purchase stays unconsumed.
        GoogleIAB.consumeProduct(purchase.productId);

        // The currency, title and price below come from the cache written by SetInAppData. If no
        // query ever returned this product, PlayerPrefs gives an empty string and 0.
        string currency = PlayerPrefs.GetString(purchase.productId + ".currency");

        // Extra event parameters for Facebook, with the unit price as a float, not the micros
        // value.
        var parameters = new Dictionary<string, object>();
        parameters["Title"] = PlayerPrefs.GetString(purchase.productId + ".title");
        parameters["Price"] = PlayerPrefs.GetFloat(purchase.productId + ".priceinmicros");
        parameters["ProductId"] = purchase.productId;
        // Log the purchase using the FB SDK
        
        FB.LogPurchase(PlayerPrefs.GetFloat(purchase.productId + ".priceinmicros"), currency, parameters);
        // Sends the same unit price to Firebase as a string through AnalyticsInApp.
        AnalyticsInApp(purchase.productId, PlayerPrefs.GetFloat(purchase.productId + ".priceinmicros").ToString());

        // AppsFlyer event values are all strings. Revenue is the unit price formatted by
        // float.ToString, and the content type holds the cached "title" value.
        System.Collections.Generic.Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_revenue", PlayerPrefs.GetFloat(purchase.productId + ".priceinmicros").ToString());
        eventValues.Add("af_content_type", PlayerPrefs.GetString(purchase.productId + ".title"));
        eventValues.Add("af_content_id", purchase.productId);
        eventValues.Add("af_currency", PlayerPrefs.GetString(purchase.productId + ".currencycode"));
        AppsFlyer.trackRichEvent("af_purchase", eventValues);
    }

    /// <summary>
    /// Copies the four booster counters from PlayerPrefs into the Offers labels, and also into the
    /// gameplay labels when a MainGameController exists.
    /// </summary>
    void UpdateBoosterCounts()
    {
        Offers.instance.outOfTimeCount.text = PlayerPrefs.GetInt("CFOutOfTimeCount").ToString();
        Offers.instance.instaCookCount.text = PlayerPrefs.GetInt("CFInstantCook").ToString();
        Offers.instance.burnProoferCount.text = PlayerPrefs.GetInt("CFBurnProofer").ToString();
        Offers.instance.coinsDoublerCount.text = PlayerPrefs.GetInt("CFCoinsDoubler").ToString();

        // MainGameController.instance is null outside the gameplay scene, so only the Offers
        // labels are updated there.
        if (MainGameController.instance != null)
        {
            MainGameController.instance.continuePanelOutOfTimeCount.text = PlayerPrefs.GetInt("CFOutOfTimeCount").ToString();
            MainGameController.instance.instantCookText.text = PlayerPrefs.GetInt("CFInstantCook").ToString();
            MainGameController.instance.overBurntProtectionText.text = PlayerPrefs.GetInt("CFBurnProofer").ToString();
            MainGameController.instance.coinsDoublerText.text = PlayerPrefs.GetInt("CFCoinsDoubler").ToString();
        }
    }

    /// <summary>
    /// Shows an Android toast through a Java plugin class. The using block disposes the Java object
    /// reference after the single call, and this works only on Android.
    /// </summary>
    public void makeToast(string toast, int length)
    {
        using (AndroidJavaObject t_object = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
            t_object.Call("makeToast", toast, length);
    }

    /// <summary>
    /// Passes the current Unity activity, read from UnityPlayer.currentActivity, with the value and
    /// currency to a plugin's LogPurchase method. No caller of this method appears in this class.
    /// </summary>
    public void LogInApp(float value,string currency)
    {
        AndroidJavaClass someClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var instance = someClass.GetStatic<AndroidJavaObject>("currentActivity");

        // The plugin object is created fresh for each call and released when the using block ends.
        using (AndroidJavaObject t_object = new AndroidJavaObject("com.jaltedex.facebookeventssample.MainActivity"))
            t_object.Call("LogPurchase", instance, value, currency);
    }

    /// <summary>
    /// Parses reward amounts stored as text. AllowThousands accepts the current culture's group
    /// separator, so "12,500" gives 12500 in an English culture. Signs, spaces, decimals or an
    /// empty string throw a FormatException.
    /// </summary>
    int GetIntValues(string value)
    {
        return int.Parse(value, System.Globalization.NumberStyles.AllowThousands);
    }
    /// <summary>
    /// Adds a pack's coins or diamonds to the PlayerPrefs totals. Any string other than "Coin" is
    /// treated as diamonds.
    /// </summary>
    void AddCoinDiamonds(string coin_diamond, int value, int index)
    {
        // With offers on, the pack also adds the bonus from the Offers array at the given index.
        // For example, the 2500-coin pack (index 1) with a bonus text of "500" adds 3000 coins.
        if (Offers.instance.OfferOn)
        {
            if (coin_diamond == "Coin")
                PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + value + GetIntValues(Offers.instance.coinsExtracoinValues[index]));
            else
                PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + value + GetIntValues(Offers.instance.diamondsExtradiamondValues[index]));
        }
        else
        {
            // With offers off, only the pack's base amount is added, and the bonus arrays are not
            // read.
            if (coin_diamond == "Coin")
                PlayerPrefs.SetInt("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + value);
            else
                PlayerPrefs.SetInt("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + value);
        }

    }
    /// <summary>
    /// Only logged. Nothing is granted or consumed when a purchase fails.
    /// </summary>
    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
    }

    /// <summary>
    /// Only logged. Rewards were already granted before the consume request was sent.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    //Menu Panels


    public void OnClickShowFunction(GameObject show)
    {
        // Generic button helper that activates the given panel. It is shared by menu buttons and
        // is not tied to billing.
        show.SetActive(true);
    }
    public void OnClickHideFunction(GameObject hide)
    {
        hide.SetActive(false);
    }
    /// <summary>
    /// Resetting before playing restarts the scale tween from its first frame each time, even if it
    /// was already played or mid-way.
    /// </summary>
    public void TweenReset(TweenScale ts)
    {
        ts.ResetToBeginning();
        ts.PlayForward();
    }
    /// <summary>
    /// Logs a Firebase select-content event with the product ID and the price string passed in.
    /// purchaseSucceededEvent passes the cached unit price.
    /// </summary>
    public void AnalyticsInApp(string id,string price)
    {
        FirebaseAnalytics.LogEvent(
     FirebaseAnalytics.EventSelectContent,
     new Parameter(
       "PurchasedItem_Id",
       id), new Parameter(
         "price",
         price));
    }
}
