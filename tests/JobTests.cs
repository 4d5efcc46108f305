/*
 * Drives the example host through Frame with the same click and key lines it reads from input,
 * then inspects the objects, textures and skinned weapon parts that the scripts changed. Each test
 * builds its own Example, but GUI.drawn, Resources.assets and the other hooks are static, which is
 * why tests run one at a time. Click feeds one frame per point. Fields, Texture and Weapons read
 * script fields and renderer state back. AssertPair and AssertMaterials wrap button patterns that
 * several pages repeat. Points are GUI pixels from the top left of the 1024 by 768 screen that
 * Example sets.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps the frame's input and drawing in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, each through the example's scene and frames, then the branches
/// the jobs rest on.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts from a freshly built scene on which
    /// Start has already run.
    /// </summary>
    readonly Example example = new Example();
    /// <summary>
    /// Eight button points in two columns of four rows. Index i is the i-th material, clicked in
    /// that order by AssertMaterials and by the sky loop.
    /// </summary>
    static readonly string[] Grid = { "177 192", "242 192", "177 237", "242 237", "177 282", "242 282", "177 327", "242 327" };

    /// <summary>
    /// Read from the character on each use rather than cached.
    /// </summary>
    ChangeBody Body => example.character.GetComponent<ChangeBody>();
    ChangeArmor Armor => example.character.GetComponent<ChangeArmor>();

    /// <summary>
    /// Each point is its own frame, so a page, then a tab, then a button takes three frames.
    /// </summary>
    void Click(params string[] points)
    {
        foreach (string point in points)
            example.Frame("click " + point);
    }

    /// <summary>The script's public fields PREFIX1 to PREFIXn.</summary>
    static T[] Fields<T>(object script, string prefix, int count) =>
        Enumerable.Range(1, count).Select(i => (T)script.GetType().GetField(prefix + i).GetValue(script)).ToArray();

    /// <summary>
    /// Only the first material is checked. It reads null while no texture has been set on it.
    /// </summary>
    static Texture Texture(GameObject gameObject) => gameObject.renderer.materials[0].mainTexture;

    /// <summary>Clicks each material button in turn and checks that the objects take that texture.</summary>
    void AssertMaterials(Texture2D[] textures, params GameObject[] objects)
    {
        // textures[i] pairs with Grid[i], so at most eight textures can be checked.
        for (int i = 0; i < textures.Length; i++)
        {
            Click(Grid[i]);
            // Assert.Same requires the very texture instance from the script field on every
            // object.
            Assert.All(objects, o => Assert.Same(textures[i], Texture(o)));
        }
    }

    /// <summary>The buttons at (210, 102) and (210, 57) show second, then first, alone.</summary>
    void AssertPair(GameObject first, GameObject second)
    {
        Click("210 102");
        // After the 210 102 click only second is shown; after 210 57 only first is shown.
        Assert.Equal(new[] { false, true }, new[] { first.active, second.active });
        Click("210 57");
        Assert.Equal(new[] { true, false }, new[] { first.active, second.active });
    }

    /// <summary>
    /// GetComponentsInChildren skips inactive objects and their children, and the names are sorted
    /// so the expected arrays can be written in order.
    /// </summary>
    string[] Weapons() => example.character.GetComponentsInChildren<SkinnedMeshRenderer>().Select(r => r.name).Order().ToArray();

    [Fact]
    public void PageBarDrawsOnlyTheChosenPage()
    {
        (string click, string page)[] pages = { ("480 720", " 装 饰 "), ("90 720", "Weapons"), ("290 720", " 建 筑 ") };
        // Each page click must leave exactly one of the three page boxes, plus the title box and
        // logo texture that every page draws.
        foreach (var (click, page) in pages)
        {
            Click(click);
            string[] boxes = GUI.drawn.Where(d => d.kind == "Box").Select(d => d.label).ToArray();
            Assert.Equal(new[] { page }, boxes.Intersect(new[] { " 建 筑 ", " 装 饰 ", "Weapons" }));
            Assert.Contains("我的建筑世界", boxes);
            Assert.Contains(GUI.drawn, d => d.kind == "Texture" && d.label == "BranovanLogo");
        }
    }

    [Fact]
    public void EscapeQuits()
    {
        // Escape is pressed while the page opened by 480 720 is showing; Frame returns whether
        // Quit was called.
        Click("480 720");
        Assert.True(example.Frame("key Escape"));
    }

    [Fact]
    public void StartShowsTheVillageAndTheFirstOfEachList()
    {
        // Checks the state Start leaves before any click: the male body is shown, and in both
        // scripts each two-item GameObject[] field shows only its first object.
        Assert.True(Body.maleBody.active);
        Assert.False(Body.femaleBody.active);
        foreach (MonoBehaviour script in new MonoBehaviour[] { Body, Armor })
        {
            foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject[])))
                Assert.Equal(new[] { true, false }, ((GameObject[])field.GetValue(script)).Select(o => o.active));
        }
        // A click on an empty spot still runs a frame, so GUI.drawn holds the default page's
        // boxes.
        Click("600 400");
        Assert.Contains(GUI.drawn, d => d.kind == "Box" && d.label == " 场 景 " && d.position.x == 140);
    }

    [Fact]
    public void SceneAndWeather()
    {
        Click("70 75");
        AssertPair(Body.maleBody, Body.femaleBody);
        // The fields Sky1 to Sky4. After clicking grid point i, only sky i is active.
        GameObject[] skies = Fields<GameObject>(Body, "Sky", 4);
        for (int i = 0; i < 4; i++)
        {
            Click(Grid[i]);
            Assert.Equal(Enumerable.Range(0, 4).Select(k => k == i), skies.Select(s => s.active));
        }
    }

    [Fact]
    public void Walls()
    {
        Click("70 150");
        AssertPair(Body.Wall1, Body.Wall2);
        AssertMaterials(Fields<Texture2D>(Body, "WallTexture", 8), Body.Wall1, Body.Wall2);
    }

    [Fact]
    public void Roof()
    {
        Click("70 225");
        (string point, int pair)[] shapes = { ("177 57", 0), ("242 57", 2), ("177 107", 3), ("242 107", 4) };
        // Pair 0 hides every Top2 to Top4 object. Pair k shows only Topk1 and Topk2, and Top11
        // stays on throughout.
        foreach (var (point, pair) in shapes)
        {
            Click(point);
            Assert.True(Body.Top11.active);
            for (int k = 2; k <= 4; k++)
                Assert.All(Fields<GameObject>(Body, "Top" + k, 2), o => Assert.Equal(k == pair, o.active));
        }
        AssertMaterials(Fields<Texture2D>(Body, "TopTexture", 6), Body.Top11);
    }

    [Fact]
    public void Chimney()
    {
        // Two frames: the page at 480 720, then the tab at 70 75.
        Click("480 720", "70 75");
        GameObject[] chimneys = Fields<GameObject>(Armor, "Chimney", 4);
        (string point, bool[] pattern)[] shapes =
        {
            ("180 57", new[] { true, false, true, false }), ("240 57", new[] { true, true, true, false }),
            ("180 107", new[] { false, false, true, false }), ("240 107", new[] { false, false, true, true }),
        };
        foreach (var (point, pattern) in shapes)
        {
            Click(point);
            // Each shape button shows a fixed subset of the four chimneys, checked in field order
            // Chimney1 to Chimney4.
            Assert.Equal(pattern, chimneys.Select(c => c.active));
        }
        AssertMaterials(Fields<Texture2D>(Armor, "ChimneyTexture", 6), chimneys);
    }

    [Fact]
    public void Railing()
    {
        // Page, tab, then the first of the two choice buttons, which hides Railing2.
        Click("480 720", "70 150", "210 57");
        Assert.False(Armor.Railing2.active);
        Click("210 102");
        Assert.True(Armor.Railing2.active);
        AssertMaterials(Fields<Texture2D>(Armor, "RailingTexture", 6),
            Fields<GameObject>(Armor, "RailingCube", 15).Append(Armor.Railing1).Append(Armor.Railing3).ToArray());
        // Railing2 is left out of the texture picks, so its material still has no texture after
        // all six.
        Assert.Null(Texture(Armor.Railing2));
    }

    [Fact]
    public void Steps()
    {
        Click("480 720", "70 225", "210 57");
        Assert.False(Armor.Step2.active);
        Click("210 102");
        Assert.True(Armor.Step2.active);
        // All three steps take each picked texture.
        AssertMaterials(Fields<Texture2D>(Armor, "StepTexture", 6), Fields<GameObject>(Armor, "Step", 3));
    }

    [Fact]
    public void WeaponIsRebuiltOnTheCharactersBones()
    {
        // The Weapon page, then the first right-hand weapon button.
        Click("90 720", "107 52");
        GameObject prefab = (GameObject)Resources.Load("Weapons/RhandWeapon0");
        SkinnedMeshRenderer built = example.character.GetComponentsInChildren<SkinnedMeshRenderer>().Single();
        // The built part shares the prefab's mesh instance.
        Assert.Same(prefab.GetComponentsInChildren<SkinnedMeshRenderer>()[0].sharedMesh, built.sharedMesh);
        // The mesh object's parent is itself a child of the character.
        Assert.Same(example.character.transform, built.transform.parent.parent);
        // The bones are the character's own, in the same order, not the prefab's copies.
        Assert.Equal(example.bones, built.bones);
    }

    [Fact]
    public void ClicksOffThePageChangeNothing()
    {
        // Console output is captured so Frame's change lines can be read. Restoring it in finally
        // keeps later output on the real console even if a click throws.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // Body page: an empty spot, a chimney button and a 1h weapon button; then the Weapon page: 社区 and 晴天.
            Click("600 400", "260 60", "137 52", "90 720", "210 102", "177 192");
        }
        finally
        {
            Console.SetOut(console);
        }
        // None of these clicks may change or remove any scene line.
        Assert.DoesNotContain("changed:", output.ToString());
        Assert.DoesNotContain("removed:", output.ToString());
    }

    [Fact]
    public void EachWeaponSlotHoldsOnePick()
    {
        // The first weapon of each hand list gets a second skinned part: a later pick removes both parts.
        foreach (string name in new[] { "RhandWeapon0", "LhandWeapon0", "Shield0" })
            Example.Prefab(name + "Grip").transform.parent = ((GameObject)Resources.Load("Weapons/" + name)).transform;
        // Picks the first, then the second, right-hand weapon.
        Click("90 720", "107 52", "137 52");
        // The second pick removed both parts of the first.
        Assert.Equal(new[] { "RhandWeapon1Mesh" }, Weapons());
        Click("45 142", "107 52");
        // A large weapon replaces the one-hand weapon.
        Assert.Equal(new[] { "LargeWeapon0Mesh" }, Weapons());
        Click("45 82", "107 52", "45 112", "107 52");
        // The left-hand and shield picks sit alongside the large weapon, each with its grip part.
        Assert.Equal(new[] { "LargeWeapon0Mesh", "LhandWeapon0GripMesh", "LhandWeapon0Mesh", "Shield0GripMesh", "Shield0Mesh" }, Weapons());
        Click("45 82", "137 52", "45 112", "137 52");
        // Later left-hand and shield picks remove both parts of the earlier ones.
        Assert.Equal(new[] { "LargeWeapon0Mesh", "LhandWeapon1Mesh", "Shield1Mesh" }, Weapons());
    }

    [Fact]
    public void BonesAreFoundByNameInHierarchyOrder()
    {
        // Renaming LeftHand leaves no bone of that name, so the fourth slot stays null.
        example.bones[3].name = "Tail";
        // This RightHand sits directly under the character, after Hips. The lookup must still take
        // the RightHand found first in hierarchy order.
        Example.Child("RightHand", example.character.transform);
        Click("90 720", "107 52");
        SkinnedMeshRenderer built = example.character.GetComponentsInChildren<SkinnedMeshRenderer>().Single();
        // bones[2] is the original RightHand under Spine.
        Assert.Equal(new[] { example.bones[0], example.bones[1], example.bones[2], null }, built.bones);
    }
}
