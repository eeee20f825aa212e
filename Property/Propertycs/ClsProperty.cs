/*
 * Holds an Id, a name and a value for one property, and hands each operation to a data-access
 * object made by ClsFactoryDal. Every method builds its own factory and DAL object, so no DAL
 * instance or state is kept between calls.
 */
using System.Data.SqlClient ;
using Interfaces ;
using FactoryDal ;
 
namespace Propertycs
{
    public class ClsProperty : IProperty
    {
        //Properties
        #region Properties
        int _Id;
        public int Id {
            set { _Id = value; }
            get { return _Id; }
        }
        string _strPropertyName;
        public string PropertyName
        {
            set { _strPropertyName = value; }
            get { return _strPropertyName; }
        }
        string _strPropertyValue;
        public string PropertyValue
        {
            set { _strPropertyValue = value; }
            get { return _strPropertyValue; }
        }
        #endregion

       
        
        /// <summary>
        /// Add, Load and Delete each pass this object itself to the DAL, so set the properties that
        /// call needs before calling it.
        /// </summary>
        public void Add()
        {
            ClsFactoryDal objFactory = new ClsFactoryDal();
            IDAL objDal = objFactory.CreateDalObject();
            objDal.Add(this);
        }

        /// <summary>
        /// Unlike the others, this passes nothing from this object and returns the DAL's
        /// SqlDataReader to the caller unchanged.
        /// </summary>
        public SqlDataReader getData() 
        {
            ClsFactoryDal objFactory = new ClsFactoryDal();
            IDAL objDal = objFactory.CreateDalObject();
            return objDal.getData();
        }

        public void Load()
        {
            ClsFactoryDal objFactory = new ClsFactoryDal();
            IDAL objDal = objFactory.CreateDalObject();
            objDal .Load (this);
        }

        public void Delete()
        {
            ClsFactoryDal objFactory = new ClsFactoryDal();
            IDAL objDal = objFactory.CreateDalObject();
            objDal.Delete(this);
        }

    }
}
