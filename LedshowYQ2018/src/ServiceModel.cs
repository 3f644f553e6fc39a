/*
 * Holds an empty class with only a parameterless constructor.
 */
namespace LedshowYQ2018
{
    public class ServiceModel
    {
        #region 构造函数

        public ServiceModel()
        {
            
        }
        #endregion
    }
}
