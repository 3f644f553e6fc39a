namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
    }
}
