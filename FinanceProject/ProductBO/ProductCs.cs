/*
 * Holds a product's description and unit cost, and hands saving and loading to a data-access
 * object created through FactoryDal.
 */
using System;
using System.Data.SqlClient;
using ClsFactoryDal;
namespace ProductBO
{
    public class ProductCs:Intproduct.IProduct
    {
       private String _strProductDescription;
        private Double _dblUnitCost;

        public String ProductDescription
        {
            get { return _strProductDescription; }
            set { _strProductDescription = value; }
        }
        public Double UnitCost
        {
            get { return _dblUnitCost; }
            set { _dblUnitCost = value; }
        }
        public void Add()
        {
            FactoryDal factoryDal = new FactoryDal(); 
            Intproduct.IDal objDal = factoryDal.CreateDalObject();
            // Passes this whole instance, so the data-access object reads the property values as
            // they are at call time.
            objDal.Add(this);
        }
        public SqlDataReader getData()
        {
            FactoryDal factoryDal = new FactoryDal();
            Intproduct.IDal objDal = factoryDal.CreateDalObject();
            // The caller receives the reader directly and owns closing it.
            return objDal.getData();
        }
    }
}
