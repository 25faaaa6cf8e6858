using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Pruebas
{
    [Fact]
    public void LaBocaRecogeLaLlave()
    {
        Items items = null;
        GameObject llave = null;
        SceneManager.Register(1, () =>
        {
            items = new GameObject("Items").AddComponent<Items>();
            items.Canvas = new GameObject("HUD").AddComponent<CanvasScript>();
            items.Canvas.Key = new GameObject("Key").AddComponent<Image>();
            items.Canvas.Key.enabled = false;
            var boca = new GameObject("Boca").AddComponent<Collider>();
            boca.isTrigger = true;
            boca.gameObject.AddComponent<Colision>().items = items;
            llave = new GameObject("Llave") { tag = "Llave" };
            llave.AddComponent<Collider>().isTrigger = true;
        });
        SceneManager.LoadScene(1);
        Engine.Step(0);
        Engine.Step(0.02f);
        Assert.True(items.LLaveFlag);
        Assert.True(items.Canvas.Key.enabled);
        Assert.False(llave.activeSelf);
    }
}
