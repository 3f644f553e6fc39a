using System.Collections.Generic;

namespace Alrerel.DBUtils
{
    /// <summary>
    /// 数据库 操作 抽像类
    /// </summary>
    public abstract class AbstractUtils
    {
        //数据库 操作 对象
        DBUtilsObj dbObj;

        //抽像类 不能实例化 
        protected AbstractUtils()
        {

        }

        //关闭 DB
        public virtual void OnClose()
        {
        }


        //开数据库 方法
        public virtual void OnOpen(DBUtilsObj obj)
        {
            // Stores the settings for subclasses that call the base. An override that doesn't call
            // it leaves DBObj at its previous value.
            DBObj = obj;
        }

        /// <summary>
        /// 抽取 字段方法
        /// </summary>
        /// <returns>表 字段列表</returns>
        public virtual IList<string> OnSearchColumns(string tableName)
        {
            // The base returns null for every query method. Callers must allow null from a
            // subclass that doesn't override it.
            return null;
        }

        //抽取 指定 SQL 语句执行的结果 字段列表
        public virtual IList<string> OnSearchColumnsBySql(string sql)
        {
            return null;
        }

        /// <summary>
        /// 搜索 数据库 方法
        /// </summary>
        /// <returns>数据库 名列表</returns>
        public virtual IList<string> OnSearchDatabase()
        {
            return null;
        }

        /// <summary>
        /// 搜索 表 方法
        /// </summary>
        /// <returns>表 列表</returns>
        public virtual IList<string> OnSearchTables(string dbName)
        {
            return null;
        }

        /// <summary>
        /// 执行 查询 指定 SQL 语句 及 指定列名
        /// </summary>
        /// <returns>结果列表</returns>
        public virtual IList<IList<object>> Search(out IList<string> columnsName)
        {
            // The out parameter must be assigned before returning, so it is set to null alongside
            // the null result.
            columnsName = null;

            return null;
        }

        //数据库操作对象
        public DBUtilsObj DBObj
        {
            get { return dbObj; }
            // The private setter means only OnOpen in this class can change DBObj.
            private set { dbObj = value; }
        }
    }
}
