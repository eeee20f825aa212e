/*
 * Lists accounting records in a grid and edits them through an IAccounting object built by
 * ClsFactoryBo. Selecting a row loads that record into the four text boxes. Save writes the boxes
 * back through the object and rebinds the grid. Deleting a row removes the record by Id and
 * rebinds the grid. TextBox1 holds the Id between postbacks, so a loaded record is saved under its
 * own Id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Interfaces;
using FactoryBO;

namespace AccoutingApplication
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label txtId;
        protected TextBox TextBox1;
        protected Label txtfrom;
        protected TextBox TextBox2;
        protected Label txtdt;
        protected TextBox TextBox3;
        protected Label txtActive;
        protected TextBox TextBox4;
        protected GridView GridView1;
        protected Button SaveBtn;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            // The grid is filled only on the first request; later requests rely on its bound rows
            // being restored, and each handler rebinds after changing data.
            if(!this.Page.IsPostBack)
            {
                LoadGrid();
            }
            // If the user cancels the browser confirm, it returns false and no postback happens,
            // so SaveBtn_Click runs only after confirmation.
            SaveBtn.Attributes.Add("onclick", "return confirm('Are you sure to proceed');");
            
        }
        protected void SaveBtn_Click(object sender, EventArgs e)
        {
            ClsFactoryBo ObjFactory = new FactoryBO.ClsFactoryBo();
            IAccounting bo = ObjFactory.CreateAccounting();
            
            try
            {
                

                // With TextBox1 empty, Id is left as CreateAccounting set it.
                if (TextBox1.Text.Length != 0)
                {
                    bo.Id = Convert.ToInt32(TextBox1.Text);
                }
                // An empty or unparsable box makes Convert throw, before Save, and the boxes keep
                // their text. ToBoolean accepts "true" or "False" but throws on "yes".
                bo.Fromdate = Convert.ToDateTime(TextBox2.Text);
                bo.ToDate = Convert.ToDateTime(TextBox3.Text);
                bo.Active = Convert.ToBoolean(TextBox4.Text);
                
                
                
                bo.Save();
                TextBox2.Text = "";
                TextBox3.Text = "";
                TextBox4.Text = "";
                TextBox1.Text = "";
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
            ClsFactoryBo ObjFactory = new FactoryBO.ClsFactoryBo();
            IAccounting objBo = ObjFactory.CreateAccounting();
            
            // The Id is read from the row's third cell.
            objBo.Id = Convert.ToInt32(row.Cells[2].Text);
            objBo.Load();
            
            TextBox1.Text = objBo.Id.ToString();
            // The date is written in the current culture's format, which ToDateTime parses back on
            // Save.
            TextBox2.Text = objBo.Fromdate.ToString();
            TextBox3.Text = objBo.ToDate.ToString();
            TextBox4.Text = objBo.Active.ToString();
            

        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridViewRow row = GridView1.Rows[e.RowIndex];
            ClsFactoryBo ObjFactory = new FactoryBO.ClsFactoryBo();
            IAccounting objBo = ObjFactory.CreateAccounting();
            
            objBo.Id = Convert.ToInt32(row.Cells[2].Text);
            objBo.Delete();
            TextBox1.Text = "";
            TextBox2.Text = "";
            TextBox3.Text = "";
            TextBox4.Text = "";
            LoadGrid();
         }
        public void LoadGrid()
        {
            ClsFactoryBo fact = new ClsFactoryBo();
            IAccounting BO = fact.CreateAccounting();
            SqlDataReader acDr = BO.getData();
            GridView1.DataSource = acDr;
            GridView1.DataBind();
            // The reader is closed only after DataBind has read all its rows.
            acDr.Close();
        }
    }
}
