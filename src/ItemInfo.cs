/*
 * Drives the item icon panel as a singleton. ShowItem turns an icon on, and every item except the
 * shield starts a 5-second cooldown circle. The shield instead keeps a stack count shown as "x"
 * followed by the number, which ReduceItem lowers. HideItem and HideAllItem only switch icons off
 * and clear the shield text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInfo : MonoBehaviour
{
    public static ItemInfo instance = null;
    
    public GameObject objPower;
    public GameObject objMagnetic;
    public GameObject objMissile;
    public GameObject objShield;
    public GameObject objNuclear;

    public CooltimeCircle scriptPower;
    public CooltimeCircle scriptMagnetic;
    public CooltimeCircle scriptMissile;
    public CooltimeCircle scriptNuclear;

    public Text txtShield;
    /// <summary>
    /// Not reset by HideItem or HideAllItem, so a later ShowItem continues from the old count.
    /// </summary>
    int countShield = 0;

    void Awake()
    {
        if (null == instance)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);
    }

    public void ShowItem(enumItem item)
    {
        switch(item)
        {
            case enumItem.SUPER:
                objPower.SetActive(true);
                scriptPower.SetCoolTime(5f);
                break;
            case enumItem.MAGNET:
                objMagnetic.SetActive(true);
                scriptMagnetic.SetCoolTime(5f);
                break;
            case enumItem.MISSILE:
                objMissile.SetActive(true);
                scriptMissile.SetCoolTime(5f);
                break;
            case enumItem.SHIELD:
                objShield.SetActive(true);
                countShield++;
                SetText();
                break;
            case enumItem.NUCLEAR:
                objNuclear.SetActive(true);
                scriptNuclear.SetCoolTime(5f);
                break;
        }
    }

    /// <summary>
    /// Only the shield case acts: the count drops by one, stays at 0 at the lowest, and the label
    /// is redrawn.
    /// </summary>
    public void ReduceItem(enumItem item)
    {
        switch(item)
        {
            case enumItem.SUPER:
                break;
            case enumItem.MAGNET:
                break;
            case enumItem.MISSILE:
                break;
            case enumItem.SHIELD:
                countShield--;
                if (countShield < 0)
                    countShield = 0;

                SetText();
                break;
        }
    }

    public void HideItem(enumItem item)
    {
        switch (item)
        {
            case enumItem.SUPER:
                objPower.SetActive(false);
                break;
            case enumItem.MAGNET:
                objMagnetic.SetActive(false);
                break;
            case enumItem.MISSILE:
                objMissile.SetActive(false);
                break;
            case enumItem.SHIELD:
                objShield.SetActive(false);
                // The text is cleared but countShield is kept.
                txtShield.text = string.Empty;
                break;
            case enumItem.NUCLEAR:
                objNuclear.SetActive(false);
                break;
        }
    }

    public void SetText()
    {
        txtShield.text = "x" + countShield;
    }

    /// <summary>
    /// Used by Game.ClearScreen when a level ends.
    /// </summary>
    public void HideAllItem()
    {
        objPower.SetActive(false);
        objMagnetic.SetActive(false);
        objMissile.SetActive(false);
        objShield.SetActive(false);
        objNuclear.SetActive(false);
        txtShield.text = string.Empty;
    }
}
