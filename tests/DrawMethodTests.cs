/*
 * Runs the plug-in's registered draw action against the static in-memory drawing, then checks what
 * is left there: one solid with its points, extra data and colour, or nothing when a key is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    Dictionary<string, double> d = new Dictionary<string, double>
    {
        ["EQL"] = 10, ["EQL1"] = 2, ["BQL"] = 3, ["EQH1"] = 1, ["EQH2"] = 1, ["EQH3"] = 4, ["EQW1"] = 3, ["EQW2"] = 1,
        ["P"] = 45, ["W"] = 2, ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 300, ["北偏角"] = 90,
    };
    Dictionary<string, string> s = new Dictionary<string, string> { ["color"] = "Red", ["name"] = "drain" };

    /// <summary>
    /// xUnit builds a new instance for each test, so this clears the shared static drawing and
    /// resets d and s before every test.
    /// </summary>
    public DrawMethodTests() => CCreateObject.Objects.Clear();

    static Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Registered()
    {
        IDrawMethod method = new DrawMethod_BBT_Y_EQ_D_0.DrawMethod_BBT_Y_EQ_D_0();
        var (keys, draw) = method.DrawMethod();
        Assert.Equal(new[] { "BBT_Y_EQ_D_0" }, keys);
        return draw;
    }

    [Fact]
    public void DrawsTheTurnedAndMovedSolid()
    {
        Registered()(s, d, new List<ulong>());

        var solid = Assert.Single(CCreateObject.Objects).Value;
        Assert.Equal(10, solid.Points.Count);
        // First point of each outline: (3, -10, 3) and (2, -10, 4), turned 90 degrees, then moved by (100, 200, 300).
        Assert.Equal((110.0, 203.0, 303.0), (Math.Round(solid.Points[0].X, 9), Math.Round(solid.Points[0].Y, 9), Math.Round(solid.Points[0].Z, 9)));
        // Turning (2, -10, 4) by 90 degrees gives x = 2·0 - (-10)·1 = 10 and y = 2, so the move
        // gives (110, 202, 304); rounding hides the tiny cos 90° residue.
        Assert.Equal((110.0, 202.0, 304.0), (Math.Round(solid.Points[5].X, 9), Math.Round(solid.Points[5].Y, 9), Math.Round(solid.Points[5].Z, 9)));
        Assert.Equal(17, solid.XData.Count);
        Assert.Equal("drain", solid.XData["name"]);
        Assert.Equal(d["北偏角"].ToString(), solid.XData["北偏角"]);
        Assert.Equal(Color.Red.ToArgb(), solid.Color.ToArgb());
    }

    [Fact]
    public void BadInputThrows()
    {
        var draw = Registered();
        d.Remove("北偏角");
        Assert.Throws<KeyNotFoundException>(() => draw(s, d, new List<ulong>()));
        // The drawing must still be empty, so a missing key has to fail before any object is
        // created.
        Assert.Empty(CCreateObject.Objects);

        d["北偏角"] = 90;
        s["color"] = "NoSuchColour";
        Assert.ThrowsAny<ArgumentException>(() => draw(s, d, new List<ulong>()));
    }
}
