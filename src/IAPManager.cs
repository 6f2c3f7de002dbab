/*
 * Each Buy method names one product to Billing. A paid answer unlocks the pack through PackUI,
 * adds 6 or 25 saved hints, or hides the shop's remove-ads object; an unpaid answer changes
 * nothing.
 */
using UnityEngine;

/// <summary>
/// Asks the store's billing for each product and grants it only when the answer is paid.
/// </summary>
public class IAPManager : Singleton<IAPManager>
{
    #region Variables

    [SerializeField] private PackUI _pack;
    [SerializeField] private ShopUI _shop;

    #endregion Variables

    #region Methods

    public void BuyAnimalPack()
    {
        if (Billing.Purchase("animal_pack"))
            _pack.PurchaseComplete();
    }

    public void BuyHints6()
    {
        if (Billing.Purchase("hints_6"))
            Singleton<HintController>.Instance.AddHint(6);
    }

    public void BuyHints25()
    {
        if (Billing.Purchase("hints_25"))
            Singleton<HintController>.Instance.AddHint(25);
    }

    public void BuyRemoveAds()
    {
        if (Billing.Purchase("remove_ads"))
            _shop.RemoveAds.SetActive(false);
    }

    /// <summary>
    /// The membership grants two things: the remove-ads object is hidden and the pack is unlocked.
    /// </summary>
    public void BuyDiamondMember()
    {
        if (Billing.Purchase("diamond_member"))
        {
            _shop.RemoveAds.SetActive(false);
            _pack.Unlock();
        }
    }

    #endregion Methods
}
