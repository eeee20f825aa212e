/*
 * Holds an object's Id and ObjectName and hands the instance to a data-access object for Add,
 * Delete and Load. Each call builds a new factory and asks it for that object, so nothing carries
 * over between calls.
 */
using System.Data.SqlClient;
using Interfaces;
using FactoryDal;
namespace ObjectBO
{
    public class ClsObjectBO : IObjects
    {
        #region Properties
        private int _Id;
        private string _strObjectName;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string ObjectName
        {
            get { return _strObjectName; }
            set { _strObjectName = value; }
        }
        #endregion Properties

        #region ObjectMethods
        //methods and properties for manipulating Objectss       
        public void Add()
        {
            ClsfactoryDal f = new ClsfactoryDal();
            IDAL obj = f.CreateDalObject();
            // The whole instance goes to the data-access object, not just its Id or ObjectName.
            obj.Add(this);
        }

        public void Delete()
        {
            ClsfactoryDal f = new ClsfactoryDal();
            IDAL obj = f.CreateDalObject();
            obj.Delete(this);
        }

        public void Load()
        {
            ClsfactoryDal f = new ClsfactoryDal();
            IDAL obj = f.CreateDalObject();
            obj.Load(this);
        }

        /// <summary>
        /// Unlike the other methods, this one passes nothing from this instance, so Id and
        /// ObjectName play no part in the result.
        /// </summary>
        public SqlDataReader getData()
        {
            ClsfactoryDal f = new ClsfactoryDal();
            IDAL obj = f.CreateDalObject();
            return obj.getData();
        }
        #endregion ObjectMethods
    }
}
