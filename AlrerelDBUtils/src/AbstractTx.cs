/*
 * Transaction wrapper base; Commit and Rollback do nothing until a subclass overrides them.
 */
namespace Alrerel.DBUtils
{
    public abstract class AbstractTx
    {
      

        protected AbstractTx()
        {

        }

        //提交事务
        public virtual void Commit()
        { }

        //回滚事务
        public virtual void Rollback()
        { }
    }
}
