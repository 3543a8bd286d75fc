using UnityEngine;

/// <summary>
/// Buy button for one of two Google Play products. The Buy field, set per button, chooses which
/// product. Once the "AdBuy" or "LvlBuy" PlayerPrefs flag exists, that product's button starts no
/// purchase.
/// </summary>
public class InAppBilling : MonoBehaviour
{
    //десь id для покупок получаем с гугл плэй
    //const - секретний ключ для покупок
    private const string IAB_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    //ид покупки открытия уровня
    private const string LEVEL_KEY = "com.daltarix.sudoku.unlocklvl";
    //ид покупки удаления рекламы
    private const string AD_KEY = "com.daltarix.sudoku.removeads";

    //тут ид доступных покупок для запроса из гугл плэй
    static string[] SKUS = new string[]
    {
        AD_KEY,
        LEVEL_KEY
    };

    public Purchase Buy;    //Переменная для вида покупки
    public enum Purchase
    {
        Ad, //Покупка Removal Ad 
        Level   //покупка открытия Master Level
    }

    //При клике если включено
    //проверяем вид покупки
    void OnClick()
    {
        if (enabled)
        {
            //Если нет ключа покупки ремув ад и выбрана эта покупка - переходим на BuyCloseAd()
            if (!PlayerPrefs.HasKey("AdBuy") && Buy == Purchase.Ad)
            {
                BuyCloseAd();

            }

            //Если нет ключа покупки мастер левел и выбрана эта покупка - переходим на BuyOpenDifficult()
            if (!PlayerPrefs.HasKey("LvlBuy") && Buy == Purchase.Level)
            {
                BuyOpenDifficult();
            }

        }
    }

    //Вызываем в старте игры чтобы проверить уже купленные премиум покупки
    public static void QueryInventory()
    {
        // Asks Google Play which of both SKUs the user already owns. The plugin reports the result
        // through its events, not through a return value.
        GoogleIAB.queryInventory(SKUS);
    }

    //Инициализация покупок с секретным ключом
    public static void InitializeIAB()
    {
        GoogleIAB.init(IAB_KEY);
        GoogleIAB.queryInventorySucceededEvent -= inventoryReceived;
        GoogleIAB.queryInventorySucceededEvent += inventoryReceived;
        GoogleIAB.purchaseSucceededEvent -= purchaseSucceeded;
        GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
    }

    /// <summary>
    /// Products already owned count as bought.
    /// </summary>
    static void inventoryReceived(System.Collections.Generic.List<string> skus)
    {
        foreach (string sku in skus)
        {
            purchaseSucceeded(sku);
        }
    }

    static void purchaseSucceeded(string sku)
    {
        if (sku == AD_KEY)
        {
            PlayerPrefs.SetInt("AdBuy", 1);
        }
        if (sku == LEVEL_KEY)
        {
            PlayerPrefs.SetInt("LvlBuy", 1);
        }
    }

    //Покупка по ид для удаления рекламы
    private void BuyCloseAd()
    {

        GoogleIAB.purchaseProduct(AD_KEY);

    }

    //Покупка по ид для разблокировки мастер левел
    private void BuyOpenDifficult()
    {
        GoogleIAB.purchaseProduct(LEVEL_KEY);
    }

}
