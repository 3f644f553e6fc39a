// Stand-in for the PowerPoint interop library (Microsoft.Office.Interop.PowerPoint.dll), a COM
// library whose program this machine does not have: starting the Application fails as it does
// where PowerPoint is not installed, so no other member is ever reached.
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Application
    {
        public Application()
        {
            throw new COMException("Class not registered: PowerPoint is not installed", unchecked((int)0x80040154));
        }

        public Presentations Presentations { get; }

        public void Quit() { }
    }

    public interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        Slides Slides { get; }

        void Close();
    }

    public interface Slides : IEnumerable
    {
        int Count { get; }

        Slide this[int index] { get; }
    }

    public interface _Slide
    {
        void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight);
    }

    public interface Slide : _Slide
    {
    }
}
