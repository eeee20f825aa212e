/*
 * Manages records through IObjects instances that ClsfactoryBO creates fresh in each handler.
 * Adding saves the typed Id and name, selecting a grid row loads its record into the text boxes,
 * and deleting removes it; add and delete then clear the boxes and rebind the grid from a data
 * reader.
 */
using System;
using FactoryBO;
using Interfaces;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace ObjectApplication
{
    public partial class _Default : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fills the grid on first request only; after changes the handlers rebind it
            // themselves.
            if (!Page.IsPostBack)
            {
                LoadGrid();
            }

        }

        protected void BtnAdd_Click(object sender, EventArgs e)
        {

            ClsfactoryBO cfact = new ClsfactoryBO();
            IObjects obj = cfact.CreateObject();

            try
            {
                // An empty Id box leaves Id as the new object sets it; non-numeric text makes
                // Convert throw.
                if (txtId.Text.Length != 0)
                {
                    obj.Id = Convert.ToInt32(txtId.Text);
                }

                obj.ObjectName = txtname.Text;
                obj.Add();

                txtname.Text = "";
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
            GridViewRow row = GridView1.SelectedRow;

            ClsfactoryBO cfact = new ClsfactoryBO();
            IObjects obj = cfact.CreateObject();
            // The Id is parsed from the third cell's text, so this depends on the grid's column
            // order.
            obj.Id = Convert.ToInt32(row.Cells[2].Text);
            obj.Load();

            txtId.Text = obj.Id.ToString();
            txtname.Text = obj.ObjectName;
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {


            GridViewRow row = GridView1.Rows[e.RowIndex];

            ClsfactoryBO cfact = new ClsfactoryBO();
            IObjects obj = cfact.CreateObject();
            obj.Id = Convert.ToInt32(row.Cells[2].Text);
            obj.Delete();
            txtId.Text = ""; txtname.Text = "";
            LoadGrid();

        }

        public void LoadGrid()
        {
            ClsfactoryBO cfact = new ClsfactoryBO();
            IObjects obj = cfact.CreateObject();
            SqlDataReader reader = obj.getData();
            GridView1.DataSource = reader;
            GridView1.DataBind();
            // Closed only after DataBind has read the rows from the reader.
            reader.Close();
        }

        
    }
}
