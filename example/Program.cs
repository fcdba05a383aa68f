// The start: does the host program's part for the draw method, with s and d from name=value arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // Splitting at the first '=' only keeps any later '=' in the value, so name=a=b stores
            // a=b.
            var pair = arg.Split(new[] { '=' }, 2);
            // Values that parse as numbers go to d and all others to s; for example x=100 gives
            // d["x"] = 100, and color=Red gives s["color"] = "Red".
            if (double.TryParse(pair[1], out double number))
                d[pair[0]] = number;
            else
                s[pair[0]] = pair[1];
        }

        IDrawMethod plugin = new DrawMethod_BBT_Y_EQ_D_0.DrawMethod_BBT_Y_EQ_D_0();
        var drawMethods = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
        var (keys, draw) = plugin.DrawMethod();
        // Every key the plug-in returns maps to the same action, so the lookup below works only if
        // BBT_Y_EQ_D_0 is among those keys.
        foreach (var key in keys)
            drawMethods[key] = draw;
        drawMethods["BBT_Y_EQ_D_0"](s, d, new List<ulong>());

        foreach (var obj in CCreateObject.Objects)
        {
            Console.WriteLine($"object {obj.Key}, colour {obj.Value.Color.R},{obj.Value.Color.G},{obj.Value.Color.B}");
            Console.WriteLine("  points: " + string.Join(" ", obj.Value.Points.Select(p => $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})")));
            Console.WriteLine("  xdata: " + string.Join(", ", obj.Value.XData.Select(x => $"{x.Key}={x.Value}")));
        }
    }
}
