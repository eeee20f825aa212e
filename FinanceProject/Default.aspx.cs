/*
 * Lists products in a grid and adds new ones; both the add handler and the grid loader get a
 * product object from FactoryBO, and the grid is rebound after each add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Intproduct;
using ClsFactoryBo;
using System.Data.SqlClient;


namespace FinanceProject
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox txtproduct;
        protected Label Label2;
        protected TextBox txtunit;
        protected Button BtnAdd;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so a button click binds the grid here and
            // again at the end of BtnAdd_Click.
            LoadGrid();
        }

        protected void BtnAdd_Click(object sender, EventArgs e)
        {
            FactoryBO objbo = new FactoryBO();
            IProduct objproduct = objbo.CreateProduct();
            objproduct.ProductDescription = txtproduct.Text;
            objproduct.UnitCost = Convert.ToDouble(txtunit.Text);
            objproduct.Add();
            txtproduct.Text = "";
            txtunit.Text = "";
            LoadGrid();
        }

        public void LoadGrid()
        {
            FactoryBO objbo = new FactoryBO();
            IProduct objproduct = objbo.CreateProduct();
            SqlDataReader objReader = objproduct.getData();
            GridView1.DataSource = objReader;
            GridView1.DataBind();
            // DataBind reads the reader through, so it is closed only afterwards; the null check
            // skips closing when getData returned no reader.
            if (objReader != null)
            {
                objReader.Close();
            }
        }
    }
}
