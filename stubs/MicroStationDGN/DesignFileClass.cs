// Zástupce CAD programu (MicroStation): otevřený výkres (tabulka vrstev, prvky, připojené
// referenční výkresy). Každá změna se hned uloží do souboru výkresu, jako to dělá skutečný CAD.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
    /// <summary>
    /// Holds one open drawing read from a DXF file: its levels, its elements and the drawings
    /// attached to it. Every change to levels or elements is written back to the file at once by
    /// Save through DxfFile.Write. Elements handed out are copies that point back to this drawing
    /// through Model. A changed copy reaches the stored list again only through Rewrite, which
    /// finds the stored element by Id.
    /// </summary>
    public class DesignFileClass : DesignFile, ModelReference
    {
        private string fullName;
        private LevelsClass levels;
        private List<ElementClass> elements;
        private AttachmentsClass attachments = new AttachmentsClass();
        private LineStylesClass lineStyles = new LineStylesClass();
        private int lastId;

        internal Level ActiveLevel;

        internal DesignFileClass(string fileName)
        {
            fullName = Path.GetFullPath(fileName);
            DxfFile dxf = DxfFile.Read(fullName);
            levels = new LevelsClass(this, dxf.Levels);
            elements = dxf.Elements;
            foreach (ElementClass element in elements)
            {
                element.Model = this;
                lastId = Math.Max(lastId, element.Id);
            }
            if (levels.Count == 0)
            {
                levels.Add("Default");
            }
            ActiveLevel = levels.Find(dxf.ActiveLevel ?? string.Empty) ?? levels[1];
        }

        public string Name
        {
            get { return Path.GetFileName(fullName); }
        }

        public string FullName
        {
            get { return fullName; }
        }

        public Levels Levels
        {
            get { return levels; }
        }

        public LineStyles LineStyles
        {
            get { return lineStyles; }
        }

        public Attachments Attachments
        {
            get { return attachments; }
        }

        public bool IsReadOnly
        {
            get { return (File.GetAttributes(fullName) & FileAttributes.ReadOnly) != 0; }
        }

        public Level AddNewLevel(string LevelName)
        {
            return levels.Add(LevelName);
        }

        public void AddElement(_Element Element)
        {
            ElementClass element = (ElementClass)Element;
            element.Id = ++lastId;
            element.Model = this;
            elements.Add(element.CopyTo(this));
            Save();
        }

        public void RemoveElement(_Element Element)
        {
            elements.RemoveAll(e => e.Id == ((ElementClass)Element).Id);
            Save();
        }

        internal void Rewrite(ElementClass element)
        {
            int index = elements.FindIndex(e => e.Id == element.Id);
            if (index >= 0)
            {
                elements[index] = element.CopyTo(this);
                Save();
            }
        }

        public ElementEnumerator Scan(ElementScanCriteria ScanCriteria = null)
        {
            return Scan(elements, (ElementScanCriteriaClass)ScanCriteria, this);
        }

        internal static ElementEnumerator Scan(List<ElementClass> elements, ElementScanCriteriaClass criteria, DesignFileClass model)
        {
            return new ElementEnumeratorClass(elements
                .Where(e => criteria == null || criteria.Accepts(e))
                .Select(e => e.CopyTo(model))
                .ToList());
        }

        /// <summary>
        /// In this stub, selecting only appends the element's Id to the log file and ignores
        /// DisplayAsSelected, whereas MicroStation adds the element to its selection set.
        /// </summary>
        public void SelectElement(_Element Element, bool DisplayAsSelected = true)
        {
            Log("SELECT " + ((ElementClass)Element).Id);
        }

        public Element GetElementByID(ref DLong ElementID)
        {
            // Only the Low half of the 64-bit element ID is used to find the element.
            int id = ElementID.Low;
            ElementClass element = elements.FirstOrDefault(e => e.Id == id);
            if (element == null)
            {
                throw new COMException("Element not found");
            }
            return element.CopyTo(this);
        }

        /// <summary>
        /// Vloží prvky připojeného výkresu do výkresu (s jeho posunem) a výkres odpojí.
        /// </summary>
        internal void MergeAttachment(string name)
        {
            AttachmentClass attachment = attachments.Find(name);
            if (attachment == null)
            {
                return;
            }
            foreach (ElementClass element in attachment.Elements)
            {
                Level level = element.Level == null ? ActiveLevel : levels.Find(element.Level.Name) ?? levels.Add(element.Level.Name);
                ElementClass copy = element.CopyTo(this);
                copy.Level = level;
                copy.Id = ++lastId;
                elements.Add(copy);
            }
            attachments.Remove(attachment);
            Save();
        }

        /// <summary>
        /// Přidá vrstvy ze souboru knihovny vrstev: jedna vrstva na řádek, "název;barva;tloušťka".
        /// </summary>
        internal void ImportLevels(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(';', ',');
                if (parts[0].Trim().Length == 0 || levels.Find(parts[0].Trim()) != null)
                {
                    continue;
                }
                Level level = levels.Add(parts[0].Trim());
                int value;
                if (parts.Length > 1 && int.TryParse(parts[1], out value))
                {
                    level.ElementColor = value;
                }
                if (parts.Length > 2 && int.TryParse(parts[2], out value))
                {
                    level.ElementLineWeight = value;
                }
            }
            Save();
        }

        internal void AddRectangle(Point3d a, Point3d b)
        {
            Point3d[] vertices = new Point3d[]
            {
                a, new Point3d { X = b.X, Y = a.Y }, b, new Point3d { X = a.X, Y = b.Y }, a
            };
            AddElement(new LineElementClass(null, ActiveLevel, vertices, true));
        }

        internal void Save()
        {
            DxfFile.Write(fullName, ActiveLevel, levels.Cast<Level>(), elements);
        }

        /// <summary>
        /// Deník výkresu: zadané příkazy a body se připisují do souboru DRAWING.log.
        /// </summary>
        internal void Log(string line)
        {
            File.AppendAllText(fullName + ".log", line + Environment.NewLine);
        }
    }

    public class LevelsClass : Levels
    {
        private DesignFileClass model;
        private List<Level> levels;

        internal LevelsClass(DesignFileClass model, List<Level> levels)
        {
            this.model = model;
            this.levels = levels;
        }

        internal int Count
        {
            get { return levels.Count; }
        }

        /// <summary>
        /// Vrstva podle názvu, nebo podle pořadí od 1.
        /// </summary>
        public Level this[object Index]
        {
            get
            {
                Level retVal = Index is int ? levels[(int)Index - 1] : Find((string)Index);
                if (retVal == null)
                {
                    throw new COMException("Level not found: " + Index);
                }
                return retVal;
            }
        }

        internal Level Find(string name)
        {
            return levels.FirstOrDefault(l => l.Name == name);
        }

        internal Level Add(string name)
        {
            Level retVal = new LevelClass(name);
            levels.Add(retVal);
            return retVal;
        }

        public void Rewrite()
        {
            model.Save();
        }

        public IEnumerator GetEnumerator()
        {
            return levels.ToList().GetEnumerator();
        }
    }

    public class LevelClass : Level
    {
        private string name;

        internal LevelClass(string name)
        {
            this.name = name;
            ElementLineStyle = LineStylesClass.Continuous;
        }

        public string Name
        {
            get { return name; }
        }

        public int ElementColor { get; set; }
        public LineStyle ElementLineStyle { get; set; }
        public int ElementLineWeight { get; set; }
        public bool UsingOverrideColor { get; set; }
        public bool UsingOverrideLineStyle { get; set; }
        public bool UsingOverrideLineWeight { get; set; }
    }

    public class LineStyleClass : LineStyle
    {
        internal LineStyleClass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class LineStylesClass : LineStyles
    {
        internal static readonly LineStyle Continuous = new LineStyleClass("CONTINUOUS");
        internal static readonly LineStyle ByLevel = new LineStyleClass("BYLAYER");

        public LineStyle this[object Index]
        {
            // In this stub, any Index gives the continuous line style, whereas MicroStation
            // returns the line style that Index names.
            get { return Continuous; }
        }

        internal static LineStyle Find(string name)
        {
            return name == ByLevel.Name ? ByLevel : Continuous;
        }
    }

    public class AttachmentsClass : Attachments
    {
        private List<AttachmentClass> attachments = new List<AttachmentClass>();

        /// <summary>
        /// Připojené výkresy se číslují od 1.
        /// </summary>
        public Attachment this[object Index]
        {
            get { return attachments[(int)Index - 1]; }
        }

        public int Count
        {
            get { return attachments.Count; }
        }

        /// <summary>
        /// Only the file name is used: model, logical name, description, both origins and the scale
        /// flags are ignored, whereas MicroStation places the reference so its origin meets
        /// MasterOrigin.
        /// </summary>
        public Attachment Add(string FileSpecification, string ModelName, string LogicalName, string Description, ref Point3d MasterOrigin, ref Point3d ReferenceOrigin, bool TrueScale, bool DisplayImmediately)
        {
            string name = Path.GetFileName(FileSpecification);
            if (Find(name) != null)
            {
                throw new COMException("Duplicate logical");
            }
            AttachmentClass retVal = new AttachmentClass(name, DxfFile.Read(FileSpecification).Elements);
            attachments.Add(retVal);
            return retVal;
        }

        internal AttachmentClass Find(string name)
        {
            return attachments.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void Remove(AttachmentClass attachment)
        {
            attachments.Remove(attachment);
        }
    }

    public class AttachmentClass : Attachment
    {
        internal string Name;
        internal List<ElementClass> Elements;

        internal AttachmentClass(string name, List<ElementClass> elements)
        {
            Name = name;
            Elements = elements;
        }

        public ElementEnumerator Scan(ElementScanCriteria ScanCriteria = null)
        {
            return DesignFileClass.Scan(Elements, (ElementScanCriteriaClass)ScanCriteria, null);
        }

        /// <summary>
        /// Empty in this stub, so a moved attachment is never written, whereas MicroStation stores
        /// the change in the design file.
        /// </summary>
        public void Rewrite()
        {
        }

        /// <summary>
        /// ApplyToClipElement is ignored, and only X and Y of the loaded elements move.
        /// </summary>
        public void Move(ref Point3d Offset, bool ApplyToClipElement)
        {
            foreach (ElementClass element in Elements)
            {
                element.Offset(Offset.X, Offset.Y);
            }
        }
    }
}
