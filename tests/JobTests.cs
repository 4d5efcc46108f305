using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps the frame's input and drawing in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, each through the example's scene and frames.</summary>
public class JobTests
{
    readonly Example example = new Example();

    static string[] Boxes() => GUI.drawn.Where(d => d.kind == "Box").Select(d => d.label).ToArray();

    [Fact]
    public void PageBarDrawsOnlyTheChosenPage()
    {
        (string click, string page)[] pages = { ("click 480 720", " 装 饰 "), ("click 90 720", "Weapons"), ("click 290 720", " 建 筑 ") };
        foreach (var (click, page) in pages)
        {
            example.Frame(click);
            string[] boxes = Boxes();
            Assert.Equal(new[] { page }, boxes.Intersect(new[] { " 建 筑 ", " 装 饰 ", "Weapons" }));
            Assert.Contains("我的建筑世界", boxes);
            Assert.Contains(GUI.drawn, d => d.kind == "Texture" && d.label == "BranovanLogo");
        }
    }
}
