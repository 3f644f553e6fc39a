// Stand-in for the Office core type library (office.dll, namespace Microsoft.Office.Core), a COM
// library that this machine does not have.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoFalse = 0
    }
}
