/*
 * Shows a bonus offer with text and an optional sprite, and reports the player's take-or-refuse
 * choice through TakeBonusEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TakeBonusPanel : IPanelElementUI
{
    public event UnityAction<bool> TakeBonusEvent;

    [Header("UI")]
    public Text PanelText;
    public Image BonusImage;
    public UIPointerDownUpElements Buttons;
    public GameObject PanelObject;

    private void Awake()
    {
        Buttons.Callback += OnClickButtons;
    }

    /// <summary>
    /// Acts only on release; button 0 takes the bonus and button 1 refuses it.
    /// </summary>
    private void OnClickButtons(int id, bool status)
    {
        if (status) return;
        switch (id)
        {
            case 0:
                TakeBonus(true);
                break;
            case 1:
                TakeBonus(false);
                break;
        }
    }

    public void ShowPanel(string bonusText, Sprite bonusSprite, UnityAction callback = null)
    {
        PanelText.text = bonusText;
        // BonusImage may be unassigned; a null sprite hides the image instead of showing an old
        // one.
        if(BonusImage)
        {
            if (bonusSprite != null)
            {
                BonusImage.enabled = true;
                BonusImage.sprite = bonusSprite;
            }
            else BonusImage.enabled = false;
        }

        // Active runs only when the panel is hidden, so showing over an open panel just updates
        // its content.
        if (!PanelObject.activeSelf) Active(true);
    }

    void TakeBonus(bool status)
    {
        // The panel closes before listeners hear the choice.
        Active(false);
        if (TakeBonusEvent != null) TakeBonusEvent(status);
    }
}
