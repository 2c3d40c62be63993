/*
 * Builds a language picker from the UiLanguageItem children of a grid, orders them by language,
 * and keeps the highlight on the language the localization manager currently uses.
 */
using I2.Loc;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public static class TournamentBuildType
{
    public static TournamentBuildTypeEnum Type = TournamentBuildTypeEnum.TOURNAMENT;
}

public class InterfacePage : MonoBehaviour
{
    public List<UiLanguageItem> _languageItems;
    public RectTransform _gridTransform;

    void Start()
    {
        _languageItems = _gridTransform.GetComponentsInChildren<UiLanguageItem>().ToList();

        var index = 0;
        foreach (var item in _languageItems.ToList().OrderBy(x => x._language))
        {
            item._interfacePage = this;
            item.MarkSelection(LocalizationManager.CurrentLanguage == item._language);

            // Sibling order follows the sorted order (index 0, 1, 2 and so on), so the grid lays
            // the items out by language.
            item.transform.SetSiblingIndex(index);

            index++;
        }
    }


    public void SelectItem(UiLanguageItem item)
    {
        LocalizationManager.CurrentLanguage = item._language;
        // Only the item passed in stays marked; all the others are cleared.
        foreach (var languageItem in _languageItems)
            languageItem.MarkSelection(languageItem == item);
    }
}
