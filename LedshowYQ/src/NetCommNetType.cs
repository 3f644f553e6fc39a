namespace LedshowYQ
{
    public class NetCommNetType
    {
        /// <summary>
        /// ScreenType.potocol_version of the controller generations.
        /// </summary>
        public enum GenerationNetType
        {
            SecondGen = 2
        }
    }
}
