/*
 * Plays a purchase animation showing an item's name and icon, then deactivates its own GameObject
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUiBuyEffect : MonoBehaviour
{
    public Animator _animator;
    public Text _itemName;
    public Image _icon;
    

    public void StartEffect(BB_Item item)
    {
        _itemName.text = item.GetDisplayName();
        
        _icon.sprite = item.GetIcon();
        _animator.SetTrigger("BuyEffect");

        // StartCoroutine needs this GameObject to be active when StartEffect is called.
        StartCoroutine(Effect());
    }


    IEnumerator Effect()
    {
        yield return new WaitForSeconds(1.0f);
        gameObject.SetActive(false);
    }
}
