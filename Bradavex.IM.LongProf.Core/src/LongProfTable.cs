/*
 * Keeps a long-profile table as a growing list of column names plus rows of typed cells. Each cell
 * stores its column as an index into that list. GetColumnIndex both finds and registers a name, so
 * callers turn a column name into an index before building a cell for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Holds either a number or a string, and the constructor used decides which one Text reports.
    /// </summary>
    public class LongProfTableCell
    {
        enum ValueType
        {
            typeDouble,
            typeString
        }

        private ValueType valueType;
        int column;
        double value;
        string text;

        public LongProfTableCell(int column, string text)
        {
            this.column = column;
            this.text = text;
            this.valueType = ValueType.typeString;
        }

        public LongProfTableCell(int column, double value)
        {
            this.column = column;
            this.value = value;
            this.valueType = ValueType.typeDouble;
        }

        public int Column
        {
            get { return column; }
        }

        public double Value
        {
            get
            {
                return value;
            }
            // Setting Value leaves valueType unchanged, so a cell built from a string keeps
            // returning that string from Text.
            set
            {
                this.value = value;
            }
        }

        public string Text
        {
            get
            {
                switch (valueType)
                {
                    case ValueType.typeDouble:
                        // Formats with the current thread culture, so 2.5 may come out as "2.5" or
                        // "2,5" depending on the machine.
                        return value.ToString();
                    case ValueType.typeString:
                        return text;
                    default:
                        return null;
                }
            }
        }
    }

    public class LongProfTable
    {
        private List<String> columns = new List<String>();
        private List<List<LongProfTableCell>> rows = new List<List<LongProfTableCell>>();

        /// <summary>
        /// The five default names always take indices 0 to 4.
        /// </summary>
        public LongProfTable()
        {
            columns.Add("NAME");
            columns.Add("DISPLAY_NAME");
            columns.Add("TRUNK");
            columns.Add("TRUNK_KM");
            columns.Add("TRUNK_DN");
        }

        /// <summary>
        /// Unknown names are appended rather than rejected. On a fresh table "DEPTH" yields 5, and
        /// a second call yields 5 again. Matching is linear and case-sensitive.
        /// </summary>
        public int GetColumnIndex(String text)
        {
            if (columns.Contains(text))
            {
                return columns.IndexOf(text);
            }
            else
            {
                columns.Add(text);
                return columns.Count - 1;
            }
        }

        public List<string> Columns
        {
            get { return columns; }
        }

        public List<List<LongProfTableCell>> Rows
        {
            get { return rows; }
        }
    }
}
