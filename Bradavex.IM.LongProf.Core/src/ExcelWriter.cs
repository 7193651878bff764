using System;
using System.IO;
using System.Text;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Zápis jednoduchého binárního souboru XLS (list BIFF4): BOF, kódová stránka 1250, záznam LABEL
    /// nebo NUMBER pro každou buňku, EOF. Proud se na konci nezavírá.
    /// </summary>
    public class ExcelWriter
    {
        private Stream stream;
        private BinaryWriter writer;
        private static Encoding encoding = Encoding.GetEncoding(1250);

        public ExcelWriter(Stream stream)
        {
            this.stream = stream;
        }

        public void BeginWrite()
        {
            writer = new BinaryWriter(stream);
            // BOF: BIFF4, list (samostatný list, bez obalu sešitu)
            writeRecord(0x0409, 0, 0x0010, 0);
            // CODEPAGE: windows-1250
            writeRecord(0x0042, 1250);
        }

        public void WriteCell(int row, int col, string value)
        {
            byte[] text = encoding.GetBytes(value.ToCharArray());
            int length = Math.Min(text.Length, 255);
            // LABEL: řádek, sloupec, formát, délka, text
            writeRecordHeader(0x0204, 8 + length, row, col);
            writer.Write((ushort)length);
            writer.Write(text, 0, length);
        }

        public void WriteCell(int row, int col, double value)
        {
            // NUMBER: řádek, sloupec, formát, hodnota
            writeRecordHeader(0x0203, 14, row, col);
            writer.Write(value);
        }

        public void EndWrite()
        {
            // EOF
            writeRecord(0x000A);
            writer.Flush();
        }

        private void writeRecordHeader(int type, int length, int row, int col)
        {
            writer.Write((ushort)type);
            writer.Write((ushort)length);
            writer.Write((ushort)row);
            writer.Write((ushort)col);
            writer.Write((ushort)0);
        }

        private void writeRecord(int type, params int[] data)
        {
            writer.Write((ushort)type);
            writer.Write((ushort)(data.Length * 2));
            foreach (int item in data)
            {
                writer.Write((ushort)item);
            }
        }
    }
}
