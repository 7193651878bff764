// Zástupce CAD programu (MicroStation): formát výkresu. Výkres je malá podmnožina textového DXF:
// aktivní vrstva ($CLAYER v hlavičce), vrstvy v tabulce LAYER (název, barva, typ čáry, tloušťka), prvky LINE, LWPOLYLINE (lomená
// čára), TEXT, MTEXT s řádky oddělenými \P (textový uzel) a CIRCLE (kružnice); kód 5 je ID prvku.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MicroStationDGN
{
    /// <summary>
    /// Reads and writes a drawing as alternating lines of group code and value. Read collects each
    /// record's pairs until the next code 0 and passes them to add. Write rebuilds the whole file
    /// from the given active level, levels and elements.
    /// </summary>
    internal class DxfFile
    {
        internal const double TextHeight = 2.0;

        private static CultureInfo ci = CultureInfo.InvariantCulture;

        internal string ActiveLevel;
        internal List<Level> Levels = new List<Level>();
        internal List<ElementClass> Elements = new List<ElementClass>();

        internal static DxfFile Read(string fileName)
        {
            DxfFile retVal = new DxfFile();
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            string section = null;
            List<KeyValuePair<int, string>> record = null;
            string recordType = null;

            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), ci);
                string value = lines[i + 1].Trim();
                if (code != 0)
                {
                    if (record != null)
                    {
                        record.Add(new KeyValuePair<int, string>(code, value));
                    }
                    else if (code == 2 && recordType == "SECTION")
                    {
                        section = value;
                    }
                    else if (code == 8 && section == "HEADER" && lines[i - 1].Trim() == "$CLAYER")
                    {
                        retVal.ActiveLevel = value;
                    }
                    continue;
                }
                if (record != null)
                {
                    retVal.add(section, recordType, record);
                }
                recordType = value;
                record = (section == "TABLES" && value == "LAYER") || section == "ENTITIES" ? new List<KeyValuePair<int, string>>() : null;
            }

            int lastId = retVal.Elements.Select(e => e.Id).DefaultIfEmpty(0).Max();
            foreach (ElementClass element in retVal.Elements.Where(e => e.Id == 0))
            {
                element.Id = ++lastId;
            }
            return retVal;
        }

        private void add(string section, string type, List<KeyValuePair<int, string>> record)
        {
            Func<int, string> get = c => record.Where(p => p.Key == c).Select(p => p.Value).FirstOrDefault();
            Func<int, double> num = c => get(c) == null ? 0 : double.Parse(get(c), ci);

            if (section == "TABLES")
            {
                Level level = findLevel(get(2));
                level.ElementColor = (int)num(62);
                level.ElementLineStyle = LineStylesClass.Find(get(6));
                level.ElementLineWeight = (int)num(370);
                return;
            }

            ElementClass element;
            Level layer = findLevel(get(8) ?? "0");
            Point3d origin = new Point3d { X = num(10), Y = num(20) };
            switch (type)
            {
                case "LINE":
                    element = new LineElementClass(null, layer, new Point3d[] { origin, new Point3d { X = num(11), Y = num(21) } }, false);
                    break;
                case "LWPOLYLINE":
                    List<double> xs = record.Where(p => p.Key == 10).Select(p => double.Parse(p.Value, ci)).ToList();
                    List<double> ys = record.Where(p => p.Key == 20).Select(p => double.Parse(p.Value, ci)).ToList();
                    // Every LWPOLYLINE becomes a line string, and the DXF closed flag (code 70)
                    // and bulges (code 42) are ignored. Write always emits 70 as 0.
                    element = new LineElementClass(null, layer, xs.Select((x, i) => new Point3d { X = x, Y = ys[i] }).ToArray(), true);
                    break;
                case "TEXT":
                    TextElementClass text = new TextElementClass(null, layer, get(1) ?? string.Empty, origin);
                    text.Angle = num(50) * Math.PI / 180;
                    element = text;
                    break;
                case "MTEXT":
                    string content = string.Concat(record.Where(p => p.Key == 3).Select(p => p.Value)) + get(1);
                    TextNodeElementClass node = new TextNodeElementClass(null, layer, content.Split(new string[] { "\\P" }, StringSplitOptions.None), origin);
                    node.Angle = num(50) * Math.PI / 180;
                    element = node;
                    break;
                case "CIRCLE":
                    element = new EllipseElementClass(null, layer, origin, num(40));
                    break;
                default:
                    return;
            }
            element.Id = get(5) == null ? 0 : int.Parse(get(5), NumberStyles.HexNumber);
            element.Color = get(62) == null || get(62) == "256" ? ApplicationClass.ByLevel : (int)num(62);
            element.LineWeight = get(370) == null ? ApplicationClass.ByLevel : (int)num(370);
            element.LineStyle = get(6) == null ? null : LineStylesClass.Find(get(6));
            Elements.Add(element);
        }

        private Level findLevel(string name)
        {
            Level retVal = Levels.FirstOrDefault(l => l.Name == name);
            if (retVal == null)
            {
                retVal = new LevelClass(name);
                Levels.Add(retVal);
            }
            return retVal;
        }

        internal static void Write(string fileName, Level activeLevel, IEnumerable<Level> levels, IEnumerable<ElementClass> elements)
        {
            StringBuilder sb = new StringBuilder();
            Action<int, object> pair = (c, v) => sb.AppendFormat(ci, "{0,3}\n{1}\n", c, v);

            pair(0, "SECTION");
            pair(2, "HEADER");
            pair(9, "$CLAYER");
            pair(8, activeLevel.Name);
            pair(0, "ENDSEC");

            pair(0, "SECTION");
            pair(2, "TABLES");
            pair(0, "TABLE");
            pair(2, "LAYER");
            foreach (Level level in levels)
            {
                pair(0, "LAYER");
                pair(2, level.Name);
                pair(70, 0);
                pair(62, level.ElementColor);
                pair(6, level.ElementLineStyle == null ? "CONTINUOUS" : level.ElementLineStyle.Name);
                pair(370, level.ElementLineWeight);
            }
            pair(0, "ENDTAB");
            pair(0, "ENDSEC");

            pair(0, "SECTION");
            pair(2, "ENTITIES");
            foreach (ElementClass element in elements)
            {
                LineElementClass line = element as LineElementClass;
                TextElementClass text = element as TextElementClass;
                TextNodeElementClass node = element as TextNodeElementClass;
                EllipseElementClass ellipse = element as EllipseElementClass;

                pair(0, line != null ? (element.Type == MsdElementType.msdElementTypeLine ? "LINE" : "LWPOLYLINE")
                    : text != null ? "TEXT" : node != null ? "MTEXT" : "CIRCLE");
                pair(5, element.Id.ToString("X"));
                pair(8, element.Level == null ? "0" : element.Level.Name);
                if (element.Color != ApplicationClass.ByLevel)
                {
                    pair(62, element.Color);
                }
                if (element.LineStyle != null)
                {
                    pair(6, element.LineStyle.Name);
                }
                pair(370, element.LineWeight);

                if (line != null && element.Type == MsdElementType.msdElementTypeLine)
                {
                    Point3d[] v = line.GetVertices();
                    pair(10, v[0].X);
                    pair(20, v[0].Y);
                    pair(11, v[1].X);
                    pair(21, v[1].Y);
                }
                else if (line != null)
                {
                    Point3d[] v = line.GetVertices();
                    pair(90, v.Length);
                    pair(70, 0);
                    foreach (Point3d pt in v)
                    {
                        pair(10, pt.X);
                        pair(20, pt.Y);
                    }
                }
                else if (text != null)
                {
                    pair(10, text.Origin.X);
                    pair(20, text.Origin.Y);
                    // Text heights read from a file are dropped, and every TEXT and MTEXT is
                    // written with the fixed height TextHeight.
                    pair(40, TextHeight);
                    pair(1, text.Text);
                    pair(50, text.Angle * 180 / Math.PI);
                }
                else if (node != null)
                {
                    pair(10, node.Origin.X);
                    pair(20, node.Origin.Y);
                    pair(40, TextHeight);
                    pair(1, string.Join("\\P", node.Lines));
                    pair(50, node.Angle * 180 / Math.PI);
                }
                else
                {
                    pair(10, ellipse.CenterPoint.X);
                    pair(20, ellipse.CenterPoint.Y);
                    pair(40, ellipse.Radius);
                }
            }
            pair(0, "ENDSEC");
            pair(0, "EOF");

            File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(false));
        }
    }
}
