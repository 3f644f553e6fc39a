// Stand-in for the Word interop library (Microsoft.Office.Interop.Word.dll), a COM library whose
// program this machine does not have: starting the Application fails as it does where Word is not
// installed, so no other member is ever reached.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdGoToItem
    {
        wdGoToPage
    }

    public enum WdGoToDirection
    {
        wdGoToFirst,
        wdGoToNext
    }

    public enum WdStatistic
    {
        wdStatisticPages
    }

    public interface _Application
    {
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        public Application()
        {
            throw new COMException("Class not registered: Word is not installed", unchecked((int)0x80040154));
        }

        public Documents Documents { get; }

        public bool Visible { get; set; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    // a COM interface, as in the real library: callers may leave out the ref of its optional arguments
    [ComImport, Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public interface _Document
    {
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Document : _Document
    {
        Range Content { get; }

        Window ActiveWindow { get; }

        IEnumerable Windows { get; }

        int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes);

        Range GoTo(ref object What, ref object Which, ref object Count, ref object Name);

        Range Range(ref object Start, ref object End);
    }

    public interface Range
    {
        int Start { get; set; }

        int End { get; set; }

        string Text { get; }

        object EnhMetaFileBits { get; }

        void CopyAsPicture();

        Range GoToNext(WdGoToItem What);

        Range GoToPrevious(WdGoToItem What);

        int Delete(ref object Unit, ref object Count);
    }

    public interface Window
    {
        Selection Selection { get; }

        IEnumerable Panes { get; }
    }

    public interface Pane
    {
        Pages Pages { get; }
    }

    public interface Pages
    {
        int Count { get; }

        Page this[int index] { get; }
    }

    public interface Page
    {
        object EnhMetaFileBits { get; }
    }

    public interface Selection
    {
        Range GoTo(ref object What, ref object Which, ref object Count, ref object Name);

        Paragraphs Paragraphs { get; }
    }

    public interface Paragraphs
    {
        Paragraph this[int index] { get; }
    }

    public interface Paragraph
    {
        Range Range { get; }
    }
}
