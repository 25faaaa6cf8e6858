/*
 * Holds the player's counters and passes every change to the HUD through CanvasScript. Life and
 * stamina are set to absolute values, while ectoplasm and bark are added to. Life, stamina and
 * bark are clamped, but ectoplasm is not.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    //Valores restantes de los items 
    public int EctoplasmaValor;
    public int VidaValor;
    public int StaminaValor;
    public int BarkValor;
    //Conector Canvas
    public CanvasScript Canvas;

    public bool LLaveFlag;
    public void Start()
    {
        //Inicializacion de los items
        EctoplasmaValor = 0;
        VidaValor = 11;
        StaminaValor = 7;
        BarkValor = 3;

        LLaveFlag = false;
    }

    public void Ectoplasma(int i)
    {
        EctoplasmaValor += i;
        Canvas.Ectoplasm(EctoplasmaValor);
    }

    public void Vida(int i)
    {
        VidaValor = i;
        // The range 0–11 matches the starting VidaValor. For example, 14 is shown as 11 and -1 as
        // 0.
        if (VidaValor > 11) VidaValor = 11;
        else if (VidaValor < 0) VidaValor = 0;
        Debug.Log(VidaValor);
        Canvas.Life(VidaValor);
    }

    public void Llave(bool i)
    {
        LLaveFlag = i;
        Canvas.Keys();
    }

    public void Stamina(int i)
    {
        StaminaValor = i;
        // Movimiento passes stamina times 7/5, truncated. So full stamina 5 maps to 7, and 2.9
        // maps to 4.
        if (StaminaValor > 7) StaminaValor = 7;
        else if (StaminaValor < 0) StaminaValor = 0;

        Canvas.Staminas(StaminaValor);
    }

    public void Bark(int i)
    {
        BarkValor += i;
        if (BarkValor > 3) BarkValor = 3;
        else if (BarkValor < 0) BarkValor = 0;
        Canvas.Barks(BarkValor);
    }
}
