/*
 * Turns game values into HUD changes. An integer picks which sprite a bar shows from its array,
 * the ectoplasm count is printed after an "x", and the key icon is only ever switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour
{
    public Sprite[] Heal; 
    public Sprite[] Bark;
    public Sprite[] Stamina;
    public Image LifeBar;
    public Image BarkBar;
    public Image StaminaBar;
    public Text EctoplasmText;
    public Image Key;

    public void Life(int i)
    {
        // i indexes Heal directly. Items clamps life to 0–11 before calling this, so Heal needs at
        // least twelve sprites.
        LifeBar.sprite = Heal[i];
    }

    public void Barks(int i)
    {
        BarkBar.sprite = Bark[i];
    }
    public void Staminas(int i)
    {
        StaminaBar.sprite = Stamina[i];
    }
    public void Ectoplasm(int i)
    {
        EctoplasmText.text = "x" + i;
    }
    public void Keys()
    {
        Key.enabled = true;
    }
}
