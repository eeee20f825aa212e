/*
 * ASP.NET page for listing, selecting, saving and deleting users through an IUser object from
 * FactoryBO.ClsfactBO. Each handler builds a fresh IUser, fills Id and UserName from the text
 * boxes or from a grid row, and calls Sumbit, Load or Delete. After a change, the handler clears
 * the boxes and rebinds the grid through LoadGrid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace UserType
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first request, so a postback keeps its rows from view
            // state until a handler rebinds it.
            if (!Page.IsPostBack)
            {
                LoadGrid();
            }
        }
        protected void SumbitBtn_Click(object sender, EventArgs e)
        {
           
            FactoryBO.ClsfactBO factory = new FactoryBO.ClsfactBO();
            Interfaces.IUser user = factory.CreateUserType();
            try
            {
                // An empty Id box leaves user.Id unset before Sumbit, and non-numeric text makes
                // Convert.ToInt32 throw.
                if (txtId.Text.Length > 0)
                {
                    user.Id = Convert.ToInt32(this.txtId.Text);
                }
                user.UserName = this.txtname.Text;
                user.Sumbit();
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
           
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        public void LoadGrid()
        {
            FactoryBO.ClsfactBO factory = new FactoryBO.ClsfactBO();
            Interfaces.IUser user = factory.CreateUserType();
            System.Data.SqlClient.SqlDataReader reader = user.getData();
            // The reader must stay open until DataBind has read every row, so it is closed only
            // after binding.
            GridView1.DataSource = reader;
            GridView1.DataBind();
            reader.Close();
        }
        protected void GridView1_RowDeleting1(object sender, GridViewDeleteEventArgs e)
        {
            GridViewRow row = GridView1.Rows[e.RowIndex];

            FactoryBO.ClsfactBO factory = new FactoryBO.ClsfactBO();
            Interfaces.IUser user = factory.CreateUserType();
            // The user Id is read from the third cell, so reordering the grid columns changes
            // which value is used here.
            user.Id = Convert.ToInt32(row.Cells[2].Text);
            user.Delete();
            this.txtId.Text = "";
            this.txtname.Text = "";
            LoadGrid();
                        
        }
        protected void GridView1_SelectedIndexChanged1(object sender, EventArgs e)
        {
            GridViewRow row = GridView1.SelectedRow;

            FactoryBO.ClsfactBO factory = new FactoryBO.ClsfactBO();
            Interfaces.IUser user = factory.CreateUserType();
            user.Id = Convert.ToInt32(row.Cells[2].Text);
            // The Id and name that Load fetches go into the boxes, so the next Sumbit sends that
            // same Id with any edited name.
            user.Load();
            txtId.Text = user.Id.ToString();
            txtname.Text = user.UserName;
        }
    }
}
