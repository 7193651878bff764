/*
 * Licence states set by LicenseManager; Autorization is fixed at 99.
 */
namespace Bradavex.IM.LongProf.UI.Licence
{
    enum LicenseType { Trial, Temporary, Full, Expired, NotFound, Autorization = 99 }
}
