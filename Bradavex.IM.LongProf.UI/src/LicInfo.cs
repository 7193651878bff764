/*
 * Receives the three string fields from the licence server's JSON reply.
 */
namespace Bradavex.IM.LongProf.UI
{
    class LicInfo 
    {
        public string expDate { get; set; }
        
        public string firm { get; set; }
        
        public string name { get; set; }
    }
}
