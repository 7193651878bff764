// Zástupce modulu kontroly křížení (Bradavex.IM.LongProf.Crossing.exe), který UI spouští se
// složkou podélných profilů: vypíše profily kanalizace (*.sxml) nalezené v této složce.
using System;
using System.IO;

namespace Bradavex.IM.LongProf.Crossing
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("Použití: Bradavex.IM.LongProf.Crossing.exe SLOŽKA_PROFILŮ");
                return 2;
            }
            Console.WriteLine("Kontrola křížení: " + args[0]);
            foreach (string file in Directory.GetFiles(args[0], "*.sxml"))
            {
                Console.WriteLine(Path.GetFileName(file));
            }
            return 0;
        }
    }
}
