/*
 * An ASP.NET page that lists account-type records in a grid and lets the user add or update,
 * select and delete them. Each handler gets a fresh IAccount from the factory and sets its Id and
 * AccountType from the text boxes or from the grid row. It then calls Submit, Load or Delete.
 * After Submit and Delete it clears both boxes and rebinds the grid through LoadGrid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace AccountType
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox txtAc;
        protected TextBox txtId;
        protected GridView GridView1;
        protected Button btnsubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound on the first request here, and on postbacks only after Submit or
            // Delete.
            if (!Page.IsPostBack)
            {
                LoadGrid();
            }
        }
        protected void btnsubmit_Click(object sender, EventArgs e)
        {
            FactoryBO.ClsfactoryBo FBo = new FactoryBO.ClsfactoryBo();
            Interfaces.IAccount iobj = FBo.CreateAccount();
            try
            {
                // An empty Id box leaves Id as the created object holds it, while non-numeric text
                // makes Convert.ToInt32 throw.
                if (txtId.Text.Length != 0)
                {
                    iobj.Id = Convert.ToInt32(txtId.Text);
                }
                iobj.AccountType = txtAc.Text;
                iobj.Submit();
                txtAc.Text = "";
                txtId.Text = "";
                LoadGrid();
            }
            catch(Exception ex)
            {
                throw ex;
            }

        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow gvr = GridView1.SelectedRow;
            FactoryBO.ClsfactoryBo Fbo = new FactoryBO.ClsfactoryBo();
            Interfaces.IAccount iacc = Fbo.CreateAccount();
            // The Id comes from the row's third cell (index 2), so that column must keep holding
            // the Id.
            iacc.Id = Convert.ToInt32(gvr.Cells[2].Text);
            iacc.Load();
            txtAc.Text = iacc.AccountType;
            txtId.Text = iacc.Id.ToString();
        }
        private void LoadGrid()
        {
            FactoryBO.ClsfactoryBo FBo = new FactoryBO.ClsfactoryBo();
            Interfaces.IAccount iobj = FBo.CreateAccount();
            System.Data.SqlClient.SqlDataReader objSqldr = iobj.getData();
            GridView1.DataSource = objSqldr;
            GridView1.DataBind();
            // The reader is closed only after DataBind has read every row from it.
            objSqldr.Close();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // RowIndex counts the rows shown in the grid.
            GridViewRow gvr = GridView1.Rows[e.RowIndex];
            FactoryBO.ClsfactoryBo Fbo = new FactoryBO.ClsfactoryBo();
            Interfaces.IAccount iobj = Fbo.CreateAccount();
            iobj.Id = Convert.ToInt32(gvr.Cells[2].Text);
            iobj.Delete();
            LoadGrid();
            txtAc.Text = "";
            txtId.Text = "";
        }
    }
}
