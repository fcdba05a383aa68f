/*
 * Turns one parameter set into a CAD solid, registered under the name "BBT_Y_EQ_D_0". The delegate
 * reads dimensions from the numeric dictionary and builds two closed five-point outlines, each
 * lying in a plane of constant x: the outer one at x = EQW1 and the inner one at x = EQW1 - EQW2.
 * It lofts a solid between them, deletes the outlines, then rotates the solid and moves it into
 * place. Finally it stores every input parameter on the solid as extended data and colours it from
 * the "color" text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Mrx.Plugin;
using MainFormWithIterface;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_BBT_Y_EQ_D_0
{
    public class DrawMethod_BBT_Y_EQ_D_0 : IDrawMethod
    {
        /// <summary>
        /// Every numeric key read below must be present in d, or the dictionary indexer throws
        /// before anything is drawn.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (
                new string[] { "BBT_Y_EQ_D_0" }, delegate (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds) {
                    double EQL = d["EQL"];///EQ圆台的最上面的半径
                    double EQL1 = d["EQL1"];///上部平台的厚度
                    double BQL = d["BQL"];///下部空圆锥的高度
                    double EQH1 = d["EQH1"];
                    double EQH2 = d["EQH2"];
                    double EQH3 = d["EQH3"];
                    double EQW1 = d["EQW1"];
                    double EQW2 = d["EQW2"];
                    // P is given in degrees; for example, P = 45 gives c = 1.
                    double c = Math.Tan(d["P"] * Math.PI / 180);
                    
                    double EQW = d["W"];

                    double a = d["a"] * Math.PI / 180;
                    
                    
                    // Fixed base offset; it is subtracted again in every Z value, so it cancels
                    // out of outerZ + EQH3 - EQH.
                    double EQH = 5;

                  

                    // The two flat runs EQL1 + restLength together span EQL - BQL; for example,
                    // EQL 10, EQL1 2 and BQL 3 give restLength 5 and an outline 7 long in y.
                    double restLength = EQL - EQL1 - BQL;


                    // For example, a = 90 degrees gives slantBQL = BQL, and a = 30 degrees gives
                    // 2·BQL.
                    double slantBQL = BQL / Math.Sin(a);

                    

                    // For example, a = 90, P = 45, EQW1 = 4 and EQW = 1 give outerZ = 5 - 3 = 2,
                    // so the outer top edge lies at EQH3 - 3.
                    double outerZ = EQH - (EQW1 - EQW) / Math.Sin(a) *c;
                    // innerZ is outerZ raised by EQW2/sin(a)·c; with the numbers above and EQW2 =
                    // 1, the inner top sits one unit higher.
                    double innerZ = EQH - (EQW1 - EQW) / Math.Sin(a) * c+(EQW2/ Math.Sin(a)) * c;

                    // This is zero when a is 90 degrees, and a = 45 gives PB = EQW1; PB1 uses the
                    // narrower inner width.
                    double PB = EQW1 * Math.Tan(Math.Abs(a - Math.PI / 2));  //底部半径
                    double PB1 = (EQW1 - EQW2) * Math.Tan(Math.Abs(a - Math.PI / 2));  //底部半径
                    
                    double EQTX = d["x"];
                    double EQTY = d["y"];
                    double EQTZ = d["z"];

                    double Angle = d["北偏角"];
                    //（1）创建排泄管
                    Point[] Plist = new Point[]
                    {
                        new Point(EQW1, -PB-slantBQL-EQL1-restLength, outerZ+EQH3-EQH),
                        new Point(EQW1, -PB-slantBQL, outerZ+EQH3-EQH),
                        new Point(EQW1, -PB-slantBQL, outerZ+EQH3-EQH-EQH1-EQH2),

                        new Point(EQW1, -PB-slantBQL-EQL1, outerZ+EQH3-EQH-EQH1-EQH2),
                        new Point(EQW1, -PB-slantBQL-EQL1-restLength, outerZ+EQH3-EQH-EQH1),
                        
                    };


                    // Keeps the same vertex order as Plist; only x, the y shift PB1 and the base
                    // height innerZ differ.
                    Point[] Plist1 = new Point[]
                    {
                        new Point(EQW1-EQW2, -PB1-slantBQL-EQL1-restLength, innerZ+EQH3-EQH),
                        new Point(EQW1-EQW2, -PB1-slantBQL, innerZ+EQH3-EQH),
                        new Point(EQW1-EQW2, -PB1-slantBQL, innerZ+EQH3-EQH-EQH1-EQH2),

                        new Point(EQW1-EQW2, -PB1-slantBQL-EQL1, innerZ+EQH3-EQH-EQH1-EQH2),
                        new Point(EQW1-EQW2, -PB1-slantBQL-EQL1-restLength, innerZ+EQH3-EQH-EQH1),
                        
                    };

                    // Each outline runs along the top edge and drops by EQH1 + EQH2 at the end
                    // nearer the origin. It then runs flat for EQL1 and climbs to EQH1 below the
                    // top at the far end before closing.
                    ulong plineId = CCreateObject.CreatePline(ref Plist[0], Plist.Length, true);
                    ulong plineId1 = CCreateObject.CreatePline(ref Plist1[0], Plist1.Length, true);
                    //（2）放样为实体
                    ulong[] ids = new ulong[]
                       {
                           plineId, plineId1,
                       };
                    // The solid is lofted from the outer outline to the inner one.
                    ulong loftSolidId = CCreateObject.LoftSolid(ref ids[0], ids.Length);

                    //（3）删除pline
                    CCreateObject.ObjectDelete(plineId);
                    // The outlines are removed only after LoftSolid has used them.
                    CCreateObject.ObjectDelete(plineId1);
                    //（4）绕Z轴旋转
                    CCreateObject.ObjectTransform_Z(loftSolidId, Angle);
                    //（5）移动到目标位置
                    CCreateObject.ObjectMove(loftSolidId, new Point(0, 0, 0), new Point(EQTX, EQTY, EQTZ));

                    //（6）增加数据
                    foreach (var vp in s)
                    {
                        // Strings are stored unchanged.
                        Tools.AddXData(loftSolidId, vp.Key, vp.Value);
                    }
                    foreach (var vp in d)
                    {
                        // Numbers are stored as ToString() text, so keys such as x, y and P end up
                        // on the solid too.
                        Tools.AddXData(loftSolidId, vp.Key, vp.Value.ToString());
                    }
                    //（7）设置颜色
                    // Accepts colour names or #RRGGBB text; an unknown value throws.
                    Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                    // Only the red, green and blue channels are passed on, so any alpha in the
                    // parsed colour is ignored.
                    Tools.SetObjectColor(loftSolidId, color.R, color.G, color.B);

                    
                }
                );
        }
    }
}
