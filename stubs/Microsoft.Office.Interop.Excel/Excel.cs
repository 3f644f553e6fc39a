// Stand-in for the Excel interop library (Microsoft.Office.Interop.Excel.dll), a COM library whose
// program this machine does not have: starting the Application fails as it does where Excel is not
// installed, so no other member is ever reached.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An interface, as its own Application property needs; "new Application()" makes an
    /// ApplicationClass, whose constructor fails. The Guid is the class id that the callers name.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Application Application { get; }

        Workbooks Workbooks { get; }

        bool Visible { get; set; }

        void Quit();
    }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            throw new COMException("Class not registered: Excel is not installed", unchecked((int)0x80040154));
        }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);

        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    public interface Workbook
    {
        IEnumerable Worksheets { get; }

        void Close();
    }

    public interface Worksheet
    {
        Range UsedRange { get; }

        Range Range { get; }
    }

    public interface Range : IEnumerable
    {
        int Count { get; }

        Range Columns { get; }

        Range Rows { get; }

        Range this[object Cell1, object Cell2] { get; }

        object Copy(object Destination);
    }
}
