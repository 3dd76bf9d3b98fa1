/*
 * Drives the garage paint screen and the in-play colour getters through a hand-built scene,
 * checking which material ends up on the car body and what is saved in PlayerPrefs. Build wires a
 * menu, the ColorScriptt swatches and one paint component of the given type by reflection, so one
 * theory covers five body types that differ only in the painted slot and the extra part renderers.
 * Open shows the upgrade panel and steps one frame so the paint component can repaint; each later
 * swatch click also needs a frame step before the body shows the new preview. Cash, bought colours
 * and the chosen colour are PlayerPrefs keys that the asserts read back.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PaintTests : SceneTest
{
    /// <summary>
    /// Handles to one garage: mats[i] is the material behind swatch i + 1, and locks[i] is the lock
    /// over that swatch until it is bought.
    /// </summary>
    class Garage
    {
        public MenuScript menu;
        public ColorScriptt colors;
        public MonoBehaviour paint;
        public Renderer body;
        public Material[] mats;
        public GameObject[] locks;
        public GameObject buy, select, notEnoughCash;

        /// <summary>
        /// Assert.Same against this result checks the exact Material object in the slot, not just a
        /// matching name.
        /// </summary>
        public Material Slot(int slot) { return body.sharedMaterials[slot]; }
        /// <summary>
        /// Calls a public parameterless method by name because paint is typed only as
        /// MonoBehaviour; a name the type lacks makes GetMethod return null and the call throw.
        /// </summary>
        public void Call(string method) { paint.GetType().GetMethod(method).Invoke(paint, null); }
    }

    /// <summary>The garage: the menu, its two screens, the swatches and the car body on the paint screen.</summary>
    static Garage Build(Type paintType, int counter)
    {
        Garage g = new Garage();
        GameObject menuObject = Inactive("Menu");
        g.menu = menuObject.AddComponent<MenuScript>();
        // counter is the car number; with 3 the keys the theory reads become Car3ColorDB and
        // Car3Color<n>.
        g.menu.counter = counter;
        g.menu.CarSelectionPanel = new GameObject("CarSelection");
        g.menu.CarUpgradePanel = Inactive("CarUpgrade");

        GameObject swatches = new GameObject("Swatches");
        swatches.transform.SetParent(g.menu.CarUpgradePanel.transform);
        g.colors = swatches.AddComponent<ColorScriptt>();
        g.colors.MenuScriptScript = g.menu;
        // ColorScriptt has public fields ColorButton_1 to ColorButton_8; each gets its own object
        // so a click can rescale the one it highlights.
        for (int i = 1; i <= 8; i++)
            typeof(ColorScriptt).GetField("ColorButton_" + i).SetValue(g.colors, new GameObject("ColorButton_" + i));

        GameObject bodyObject = Inactive("Body");
        bodyObject.transform.SetParent(g.menu.CarUpgradePanel.transform);
        g.body = bodyObject.AddComponent<Renderer>();
        // Ten materials are enough for slot 9, the highest slot any body in the theory paints.
        g.body.materials = Enumerable.Range(0, 10).Select(i => new Material { name = "Original_" + i }).ToArray();
        // AddComponent<T> goes through MakeGenericMethod because the paint type arrives as a Type
        // from InlineData.
        g.paint = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(paintType).Invoke(bodyObject, null);
        g.mats = Enumerable.Range(1, 8).Select(i => new Material { name = "ColorMat_" + i }).ToArray();
        g.locks = Enumerable.Range(0, 8).Select(i => new GameObject("Lock" + i)).ToArray();
        g.buy = new GameObject("Buy");
        g.select = new GameObject("Select");
        g.notEnoughCash = Inactive("NotEnoughCash");
        Set(g.paint, "MenuScriptScript", g.menu);
        Set(g.paint, "ColorScripttScript", g.colors);
        // Swatch i maps to ColorMat_i and so to mats[i - 1].
        for (int i = 1; i <= 8; i++) Set(g.paint, "ColorMat_" + i, g.mats[i - 1]);
        Set(g.paint, "ColorBuyButton", g.buy);
        Set(g.paint, "ColorSelectButton", g.select);
        Set(g.paint, "NotEnoughCash", g.notEnoughCash);
        Set(g.paint, "Locks", g.locks);
        Set(g.paint, "CashText", new GameObject("Cash").AddComponent<Text>());
        // Only some body types declare these renderer fields; for the others Set finds no field
        // and does nothing.
        foreach (string part in new[] { "BumberRend", "FrontRend", "HoodRend" })
            Set(g.paint, part, new GameObject(part).AddComponent<Renderer>());
        // Both objects are switched on only after every field is set, so the components start with
        // their references in place.
        bodyObject.SetActive(true);
        menuObject.SetActive(true);
        return g;
    }

    static void Set(object target, string field, object value)
    {
        // GetField returns null for a field the type does not declare, and ?. then skips the write
        // instead of throwing.
        target.GetType().GetField(field)?.SetValue(target, value);
    }

    static void Open(Garage g)
    {
        // Mirrors the menu switching to the upgrade screen; the frame step lets the paint
        // component apply the saved colour.
        g.menu.CarSelectionPanel.SetActive(false);
        g.menu.CarUpgradePanel.SetActive(true);
        PlayerLoop.Step(0.02f);
    }

    [Theory]
    [InlineData(typeof(CarMatChangeScript), 0, new string[0])]
    [InlineData(typeof(CarRallyMatChangeScript), 0, new[] { "BumberRend", "FrontRend", "HoodRend" })]
    [InlineData(typeof(CarRallyMatChangeScript2), 9, new[] { "FrontRend", "HoodRend" })]
    [InlineData(typeof(MonsterCar2MatChangeScript), 0, new string[0])]
    [InlineData(typeof(OffRoadCarMatChangeScript), 6, new string[0])]
    public void PaintShop_PreviewBuySelectAndSaveOnEachBody(Type paintType, int slot, string[] parts)
    {
        // 2500 pays for one colour: the buy below leaves 1500, so a colour costs 1000 here.
        PlayerPrefs.SetInt("CashDB", 2500);
        Garage g = Build(paintType, 3);
        Open(g);
        // Nothing is saved yet, so the slot shows the first swatch and the counter is 0.
        Assert.Same(g.mats[0], g.Slot(slot));
        Assert.Equal(0, g.colors.ColorCounter);
        // While the screen stays open, each frame's repaint makes no new material.
        int made = Resources.FindObjectsOfTypeAll<Material>().Length;
        Run(0.1f);
        Assert.Equal(made, Resources.FindObjectsOfTypeAll<Material>().Length);

        // Swatch 3 previews mats[2] on the slot and every extra part, enlarges its button to 1.2
        // and, not yet bought, shows Buy and keeps locks[2] on.
        g.colors.Color_Click_3();
        PlayerLoop.Step(0.02f);
        Assert.Same(g.mats[2], g.Slot(slot));
        foreach (string part in parts)
            Assert.Same(g.mats[2], ((Renderer)paintType.GetField(part).GetValue(g.paint)).material);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), g.colors.ColorButton_3.transform.localScale);
        Assert.True(g.buy.activeSelf && !g.select.activeSelf && g.locks[2].activeSelf);

        // Buying swatch 3 for car 3 writes Car3Color2 = 1, the index being the swatch minus one,
        // and deducts 1000: 2500 - 1000 = 1500.
        g.Call("ColorBuyButton_Click");
        PlayerLoop.Step(0.02f);
        Assert.Equal(1, PlayerPrefs.GetInt("Car3Color2"));
        Assert.Equal(1500, PlayerPrefs.GetInt("CashDB"));
        Assert.True(g.select.activeSelf && !g.buy.activeSelf && !g.locks[2].activeSelf);

        // Selecting saves index 2 to Car3ColorDB and returns to car selection; reopening must show
        // the saved mats[2].
        g.Call("ColorSelectButton_Click");
        Assert.Equal(2, PlayerPrefs.GetInt("Car3ColorDB"));
        Assert.False(g.menu.CarUpgradePanel.activeSelf);
        Assert.True(g.menu.CarSelectionPanel.activeSelf);
        Open(g);
        Assert.Same(g.mats[2], g.Slot(slot));

        // With 500 against a price of 1000 the buy only shows NotEnoughCash; cash and Car3Color4
        // stay untouched.
        PlayerPrefs.SetInt("CashDB", 500);
        g.colors.Color_Click_5();
        PlayerLoop.Step(0.02f);
        g.Call("ColorBuyButton_Click");
        Assert.True(g.notEnoughCash.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("CashDB"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car3Color4"));

        PlayerPrefs.SetInt("CashDB", 2500);
        // Swatch 1 counts as owned without a purchase: Select shows at once, and a buy click
        // neither charges nor writes Car3Color0.
        g.colors.Color_Click_1();
        PlayerLoop.Step(0.02f);
        Assert.True(g.select.activeSelf && !g.buy.activeSelf);
        g.Call("ColorBuyButton_Click");
        Assert.Equal(2500, PlayerPrefs.GetInt("CashDB"));
        Assert.False(PlayerPrefs.HasKey("Car3Color0"));

        // Previewing swatch 4 and then leaving by the back button restores the saved colour 2 on
        // the slot and sets ColorCounter back to it.
        g.colors.Color_Click_4();
        PlayerLoop.Step(0.02f);
        Assert.Same(g.mats[3], g.Slot(slot));
        g.menu.Car_Upgrade_Back_Click();
        Assert.Same(g.mats[2], g.Slot(slot));
        Assert.Equal(2, g.colors.ColorCounter);
    }

    [Fact]
    public void PaintInPlay_EachGetterPaintsTheSavedColourOfTheSelectedCar()
    {
        // BikeSelDB picks car 3, whose saved Car3ColorDB of 5 means every getter should paint
        // colors[5], the sixth material.
        PlayerPrefs.SetInt("BikeSelDB", 3);
        PlayerPrefs.SetInt("Car3ColorDB", 5);
        Material[] colors = Enumerable.Range(1, 8).Select(i => new Material { name = "ColorMat_" + i }).ToArray();
        // Each part starts with eight empty slots so the asserts can tell which slot a getter
        // filled.
        Renderer Part(string name) { Renderer r = new GameObject(name).AddComponent<Renderer>(); r.materials = new Material[8]; return r; }

        GameObject car = Inactive("Car");
        Renderer door = Part("Door");
        CarMattGetterScript car1 = car.AddComponent<CarMattGetterScript>();
        car1.mats = new[] { door };
        car1.ColorMat = colors;

        GameObject rallyBody = Inactive("RallyBody");
        Renderer rallyRenderer = rallyBody.AddComponent<Renderer>();
        rallyRenderer.materials = new Material[8];
        Renderer rallyHood = Part("RallyHood");
        // The rally getter paints both its listed part and slot MatNumber of its own renderer.
        Rally1CarMattRGetterScript rally = rallyBody.AddComponent<Rally1CarMattRGetterScript>();
        rally.mats = new[] { rallyHood };
        rally.MatNumber = 3;
        rally.ColorMat = colors;

        GameObject offRoadBody = Inactive("OffRoadBody");
        Renderer offRoadRenderer = offRoadBody.AddComponent<Renderer>();
        offRoadRenderer.materials = new Material[8];
        OffRoadCarMattRGetterScript offRoad = offRoadBody.AddComponent<OffRoadCarMattRGetterScript>();
        offRoad.MatNumber = 6;
        offRoad.ColorMat = colors;

        // The asserts follow without a frame step, so the getters paint during activation.
        car.SetActive(true);
        rallyBody.SetActive(true);
        offRoadBody.SetActive(true);

        Assert.Same(colors[5], door.material);
        Assert.Same(colors[5], rallyHood.material);
        Assert.Same(colors[5], rallyRenderer.sharedMaterials[3]);
        // Only slot MatNumber is written; the other slots stay null, such as slot 0 of the rally
        // body and slot 5 beside off-road slot 6.
        Assert.Null(rallyRenderer.sharedMaterials[0]);
        Assert.Same(colors[5], offRoadRenderer.sharedMaterials[6]);
        Assert.Null(offRoadRenderer.sharedMaterials[5]);
    }
}
