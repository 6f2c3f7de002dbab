/*
 * Runs the animal pack screen: opening it, buying it, unlocking its gallery and trying levels by
 * watching reward videos. Buy and BuyFromShop record where a purchase began. PurchaseComplete
 * reads that flag and either closes the shop and unlocks at once, or unlocks after a delayed
 * refresh of the content.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private PanelUI _panel;
    [SerializeField] private PanelUI _content;
    [SerializeField] private AnimalPack _animalPack;
    [SerializeField] private GameObject _try;
    [SerializeField] private GameObject _packInfo;
    [SerializeField] private GameObject _gallery;
    [SerializeField] private GameObject _buttonTryMore;
    [SerializeField] private GameObject _shopAnimalPack;
    [SerializeField] private Text _prices;

    private EPack _currentPack;
    private bool _isBuyFromShop;

    #endregion Variables

    #region Methods

    private void Awake()
    {
        _panel.OnActive += () =>
        {
            _try.SetActive(Singleton<Admob>.Instance.IsRewardLoaded());
            // A tween from 0 to 0 acts as a 0.25 second timer before the content appears.
            LeanTween.value(0, 0, 0.25f)
            .setOnComplete(() => _content.SetActive(true));
        };

        _panel.OnDeactive += () =>
        {
            _content.SetActive(false);
        };
    }

    public void OpenPack()
    {
        Singleton<SceneController>.Instance.SetActive(Scene.Complete, false);
        Singleton<UIController>.Instance.BackToHome();
        _panel.SetActive(true);
    }

    public void PurchaseComplete()
    {
        if (_isBuyFromShop)
        {
            Singleton<SceneController>.Instance.SetActive(Scene.Shop, false);
            _panel.SetActive(true);
            Unlock();
        }
        else
        {
            UnlockWithEffect();
        }
    }

    public void UnlockWithEffect()
    {
        // Content stays hidden for one second, using a 0-to-0 tween as a timer, then reappears
        // already unlocked.
        _content.SetActive(false);
        LeanTween.value(0, 0, 1)
                 .setOnComplete(() =>
                 {
                     Unlock();
                     _content.SetActive(true);
                 });
    }

    public void Unlock()
    {
        // Switches the view to its owned state: the price label reads PLAY, the info and shop
        // entry hide, and the gallery shows.
        _prices.text = "PLAY";
        _packInfo.SetActive(false);
        _gallery.SetActive(true);
        _shopAnimalPack.SetActive(false);
    }

    public void Buy()
    {
        // PurchaseComplete reads this flag later, so it must be set before the purchase starts.
        _isBuyFromShop = false;
        Singleton<IAPManager>.Instance.BuyAnimalPack();
    }

    public void BuyFromShop()
    {
        _isBuyFromShop = true;
        Singleton<IAPManager>.Instance.BuyAnimalPack();
    }

    public void Try()
    {
        Singleton<LevelController>.Instance.SetTitle(1);
        if (Singleton<Admob>.Instance.IsRewardLoaded())
        {
            bool reward = false;
            // The first callback marks the reward as earned. The second runs when the video closes
            // and acts only if that mark was set.
            Singleton<Admob>.Instance.ShowReward(
               () =>
               {
                   reward = true;
               },
               () =>
               {
                   if (reward)
                   {
                       // Puts both the level controller and the pack into trying mode, reveals the
                       // try-more button and starts the pack's first level.
                       Singleton<LevelController>.Instance.IsTrying = true;

                       _buttonTryMore.SetActive(true);

                       _animalPack.IsTrying = true;
                       _animalPack.SelectLevel(0);
                   }
               });
        }
    }

    public void TryMore()
    {
        Singleton<LevelController>.Instance.SetTitle(2);
        if (Singleton<Admob>.Instance.IsRewardLoaded())
        {
            bool reward = false;
            Singleton<Admob>.Instance.ShowReward(
               () =>
               {
                   reward = true;
               },
               () =>
               {
                   // With a reward, trying mode continues to the next level and try-more is
                   // hidden. Without one, the player is sent back to the pack screen.
                   if (reward)
                   {
                       _animalPack.IsTrying = true;
                       Singleton<SceneController>.Instance.SetActive(Scene.Complete, false);
                       Singleton<LevelController>.Instance.IsTrying = true;
                       Singleton<LevelController>.Instance.NextLevel();
                       _buttonTryMore.SetActive(false);
                   }
                   else
                   {
                       OpenPack();
                   }
               });
        }
    }

    public void PlayLevel(int level)
    {
        _animalPack.SelectLevel(level);
    }
    #endregion Methods
}
