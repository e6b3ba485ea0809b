/*
 * Declares an empty public class with no members, alongside a set of namespace imports.
 */
using System.Windows.Forms;
using System.Resources;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Security.Principal;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Localization;
using LVDataTable;

namespace RaltaLia.GarmeTec
{
    public class NAMESPACE
    {
    }
}
