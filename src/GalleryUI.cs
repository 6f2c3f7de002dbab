/*
 * Swaps locked gallery images for their unlocked sprites, either every entry below a level or a
 * single entry by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GalleryUI : MonoBehaviour
{
    #region Variables

    [SerializeField] private Image[] _galleryImages;
    [SerializeField] private Sprite[] _gallerySprites;

    #endregion Variables

    #region Methods

    public void Unlock(int highestLevel)
    {
        int galleryCount = _galleryImages.Length;
        // For highestLevel 4 this unlocks indices 0 to 2; values of 1 or less unlock nothing, and
        // indices past the image count are skipped.
        for (int i = 0; i < (highestLevel - 1); i++)
        {
            if (i < galleryCount)
            {
                _galleryImages[i].sprite = _gallerySprites[i];
            }
        }
    }

    public void UnlockLevel(int level)
    {
        if (level < _galleryImages.Length)
            _galleryImages[level].sprite = _gallerySprites[level];
    }
    #endregion Methods
}
