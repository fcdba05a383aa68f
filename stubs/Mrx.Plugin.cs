// Stand-in for the Mrx CAD system's plug-in API: a plain in-memory drawing with only what the plug-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class CadObject
    {
        public List<Point> Points = new List<Point>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public Color Color;
    }

    public static class CCreateObject
    {
        /// <summary>The drawing's objects by id.</summary>
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(CadObject obj)
        {
            Objects[++lastId] = obj;
            return lastId;
        }

        /// <summary>Keeps the count points that start at first as one polyline.</summary>
        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var pline = new CadObject();
            fixed (Point* points = &first)
                for (int i = 0; i < count; i++)
                    pline.Points.Add(points[i]);
            return Add(pline);
        }

        /// <summary>Keeps one solid holding the points of the count outlines whose ids start at first.</summary>
        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            var solid = new CadObject();
            fixed (ulong* ids = &first)
                for (int i = 0; i < count; i++)
                    solid.Points.AddRange(Objects[ids[i]].Points);
            return Add(solid);
        }

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        /// <summary>Turns the object about the Z axis through the origin; angle in degrees.</summary>
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            var points = Objects[id].Points;
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point(points[i].X * cos - points[i].Y * sin, points[i].X * sin + points[i].Y * cos, points[i].Z);
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var points = Objects[id].Points;
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point(points[i].X + to.X - from.X, points[i].Y + to.Y - from.Y, points[i].Z + to.Z - from.Z);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) => CCreateObject.Objects[id].Color = Color.FromArgb(r, g, b);
    }
}
