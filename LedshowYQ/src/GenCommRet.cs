namespace LedshowYQ
{
    public class GenCommRet
    {
        /// <summary>
        /// Return codes of the second-generation commands (22: wrong password).
        /// </summary>
        public enum GenCommReturnType
        {
            GEN_COMM_RET_SUCCESS = 0,
            GEN_COMM_RET_USER_PWD_ERROR = 22
        }
    }
}
