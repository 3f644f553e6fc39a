// Stand-in for the Windows Media Player type library (Interop.WMPLib.dll, namespace WMPLib), a COM
// library that this machine does not have: the player settings that the views set.
namespace WMPLib
{
    public interface IWMPSettings
    {
        /// <summary>Volume from 0 to 100.</summary>
        int volume { get; set; }

        /// <summary>Switches a play mode such as "loop" on or off.</summary>
        void setMode(string bstrMode, bool varfMode);
    }
}
