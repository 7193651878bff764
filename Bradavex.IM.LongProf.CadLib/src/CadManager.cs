/*
 * Creates one UStatManager at construction and hands out that same instance, typed only as
 * ICadManager, on every read.
 */
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.CadLib
{
    public class CadManager
    {
        private ICadManager manager;

        public CadManager()
        {
            manager = new UStatManager();
        }

        public ICadManager Manager
        {
            get { return manager; }
        }
    }
}
