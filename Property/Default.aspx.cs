/*
 * Drives a form for adding, viewing and deleting property records (id, name, value) listed in a
 * grid. Each handler asks ClsFactory for a fresh IProperty, fills it from the text boxes or from
 * the grid row's third cell, and calls Add, Load or Delete. LoadGrid then rebinds the grid from
 * getData, so the page holds no record state between requests.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Property
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label2;
        protected TextBox txtId;
        protected Label Label3;
        protected TextBox txtname;
        protected Label Label4;
        protected TextBox txtvalue;
        protected GridView GridView1;
        protected Button BtnAdd;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first request; later postbacks depend on each handler
            // calling LoadGrid.
            if (!this.Page.IsPostBack)
            {
                LoadGrid();
               
            }
            // Added on every request; if the user cancels the confirm dialog, the click is not
            // posted back.
            BtnAdd.Attributes.Add("onclick", "return confirm('Are you sure to proceed');");
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            FactoryBo.ClsFactory ObjFactory = new FactoryBo.ClsFactory();
            Interfaces.IProperty ObjIProperty = ObjFactory.CreateProperty();
            try
            { 
                // An empty id leaves Id as the factory-created object set it; non-numeric text
                // makes Convert.ToInt32 throw FormatException.
                if(txtId.Text.Length!=0)
                {
                    ObjIProperty.Id=Convert.ToInt32(txtId.Text);
                }                
                ObjIProperty.PropertyName=txtname.Text;
                ObjIProperty.PropertyValue = txtvalue.Text;
                ObjIProperty.Add();
                txtname.Text="";
                txtvalue.Text="";
                txtId.Text = "";
                LoadGrid();
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }
  
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            {
                GridViewRow row = GridView1.SelectedRow;

                FactoryBo.ClsFactory ObjFactory = new FactoryBo.ClsFactory();
                Interfaces.IProperty ObjIProperty = ObjFactory.CreateProperty();

                // The record id is read from the third cell (index 2) of the selected row.
                ObjIProperty.Id = Convert.ToInt32(row.Cells[2].Text);
                ObjIProperty.Load();          

                txtId.Text = ObjIProperty.Id.ToString();
                txtname.Text = ObjIProperty.PropertyName;
                txtvalue.Text = ObjIProperty.PropertyValue;
                LoadGrid();
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // e.RowIndex picks the row whose delete was clicked; its third cell supplies the id as
            // in selection.
            GridViewRow row = GridView1.Rows[e.RowIndex];

            FactoryBo.ClsFactory ObjFactory = new FactoryBo.ClsFactory();
            Interfaces.IProperty ObjIProperty = ObjFactory.CreateProperty();

            ObjIProperty.Id = Convert.ToInt32(row.Cells[2].Text);
            ObjIProperty.Delete();
            txtId.Text = "";
            txtname.Text = "";
            txtvalue.Text = "";

            LoadGrid();

        }
        public void LoadGrid()
        {

            FactoryBo.ClsFactory ObjFactory = new FactoryBo.ClsFactory();
            Interfaces.IProperty ObjIProperty = ObjFactory.CreateProperty();
            System.Data.SqlClient.SqlDataReader ObjSqlDataReaderSet = ObjIProperty.getData();
            GridView1.DataSource = ObjSqlDataReaderSet;
            GridView1.DataBind();
            // Closed only after DataBind has read every row from the reader.
            ObjSqlDataReaderSet.Close();

        }
    }
}
