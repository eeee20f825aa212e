using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;

namespace PageTests
{
    /// <summary>
    /// Each test goes through the pages as the host serves them. Run: mono PageTests.exe http://host:port
    /// SQLPORT, on the machine of the host and of the database server listening on SQLPORT.
    /// </summary>
    public static class Tests
    {
        static string web;
        static int sqlPort;

        public static int Main(string[] args)
        {
            web = args[0].TrimEnd('/');
            sqlPort = int.Parse(args[1]);
            int passed = 0, failed = 0;
            foreach (MethodInfo test in typeof(Tests).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (test.Name == "Main")
                {
                    continue;
                }
                try
                {
                    test.Invoke(null, null);
                    passed++;
                    Console.WriteLine("passed: " + test.Name);
                }
                catch (TargetInvocationException e)
                {
                    failed++;
                    Console.WriteLine("FAILED: " + test.Name + ": " + e.InnerException.Message);
                }
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            return failed == 0 ? 0 : 1;
        }

        public static void AccountTypeAddsSelectsUpdatesAndDeletes()
        {
            Records("AccountType", "btnsubmit", "Submit", "txtId", new[] { "txtAc" },
                new[] { "Cash" }, new[] { "Bank" }, new[] { "Petty cash" });
        }

        public static void AccoutingApplicationAddsSelectsUpdatesAndDeletes()
        {
            Records("AccoutingApplication", "SaveBtn", "Save", "TextBox1", new[] { "TextBox2", "TextBox3", "TextBox4" },
                new[] { "2026-01-01", "2026-06-30", "True" }, new[] { "2026-07-01", "2026-12-31", "False" },
                new[] { "2025-01-01", "2025-12-31", "False" });
        }

        public static void ObjectApplicationAddsSelectsUpdatesAndDeletes()
        {
            Records("ObjectApplication", "BtnAdd", "Add", "txtId", new[] { "txtname" },
                new[] { "Chair" }, new[] { "Table" }, new[] { "Desk" });
        }

        public static void PropertyAddsSelectsUpdatesAndDeletes()
        {
            Records("Property", "BtnAdd", "Save", "txtId", new[] { "txtname", "txtvalue" },
                new[] { "Colour", "Red" }, new[] { "Size", "Large" }, new[] { "Colour", "Blue & green" });
        }

        public static void UserTypeAddsSelectsUpdatesAndDeletes()
        {
            Records("UserType", "SumbitBtn", "Submit", "txtId", new[] { "txtname" },
                new[] { "Admin" }, new[] { "Guest" }, new[] { "Operator" });
        }

        public static void FinanceProjectListsProductsWithTheirUnitCost()
        {
            WebForm page = WebForm.Open(web + "/FinanceProject/");
            int connections = Connections();
            page = page.Post("txtproduct", "Pencil", "txtunit", "2.5", "BtnAdd", "Add");
            page = page.Post("txtproduct", "Paper", "txtunit", "12", "BtnAdd", "Add");
            Check(Find(page.Rows(), 1, "Pencil", "2.5") >= 0 && Find(page.Rows(), 1, "Paper", "12") >= 0, "both products with their cost");
            Check(page.Value("txtproduct") == "" && page.Value("txtunit") == "", "the form is cleared");
            Check(Connections() <= connections, "no database connection is held after the requests");
        }

        public static void FinanceProjectAddsNothingForAUnitCostThatIsNoNumber()
        {
            WebForm page = WebForm.Open(web + "/FinanceProject/");
            try
            {
                page.Post("txtproduct", "Eraser", "txtunit", "cheap", "BtnAdd", "Add");
                Check(false, "the page took a unit cost that is no number");
            }
            catch (HttpException e)
            {
                Check(e.GetHttpCode() == 500, "status " + e.GetHttpCode());
            }
            Check(Find(WebForm.Open(web + "/FinanceProject/").Rows(), 1, "Eraser") < 0, "no product was added");
        }

        // A row deleted in another session, then selected from the grid still shown here: the load finds
        // no row, so the form keeps the Id alone, and saving with that Id updates nothing and adds nothing.
        public static void AccountTypeSelectingAndSavingARowDeletedMeanwhileAddsNothing()
        {
            WebForm page = WebForm.Open(web + "/AccountType/").Post("txtId", "", "txtAc", "Suspense", "btnsubmit", "Submit");
            int row = Find(page.Rows(), 3, "Suspense");
            string id = page.Rows()[row][2];
            WebForm other = WebForm.Open(web + "/AccountType/");
            other.GridCommand("Delete", Find(other.Rows(), 2, id));
            page = page.GridCommand("Select", row);
            Check(page.Value("txtId") == id && page.Value("txtAc") == "", "the form keeps the Id alone");
            page = page.Post("txtAc", "Clearing", "btnsubmit", "Submit");
            Check(Find(page.Rows(), 2, id) < 0 && Find(page.Rows(), 3, "Clearing") < 0, "nothing was added");
        }

        /// <summary>
        /// Two records added with the Id box empty are listed; the first one selected fills the form;
        /// saved changed with its Id, it is updated and no row is added; deleted, it is gone. Each request
        /// hands its database connection back, so the host holds no more of them than after the first.
        /// </summary>
        static void Records(string app, string button, string buttonText, string idBox, string[] boxes,
            string[] first, string[] second, string[] changed)
        {
            WebForm page = WebForm.Open(web + "/" + app + "/");
            int count = page.Rows().Count, connections = Connections();
            page = page.Post(Fields(idBox, "", button, buttonText, boxes, first));
            page = page.Post(Fields(idBox, "", button, buttonText, boxes, second));
            int row = Find(page.Rows(), 3, first);
            Check(page.Rows().Count == count + 2 && row >= 0 && Find(page.Rows(), 3, second) >= 0, "both records are listed");
            string id = page.Rows()[row][2];

            page = page.GridCommand("Select", row);
            Check(page.Value(idBox) == id, "the selected Id fills the form");
            for (int i = 0; i < boxes.Length; i++)
            {
                Check(Same(first[i], page.Value(boxes[i])), boxes[i] + " holds " + page.Value(boxes[i]));
            }

            page = page.Post(Fields(idBox, id, button, buttonText, boxes, changed));
            row = Find(page.Rows(), 2, id);
            Check(page.Rows().Count == count + 2 && row >= 0 && Find(page.Rows(), 3, changed) == row, "the row is updated, none added");
            Check(page.Value(idBox) == "", "the form is cleared");

            page = page.GridCommand("Delete", row);
            Check(Find(page.Rows(), 2, id) < 0 && Find(page.Rows(), 3, second) >= 0, "the deleted row is gone, the other stays");
            Check(Connections() <= connections, "no database connection is held after the requests");
        }

        // The connections open to the database server's port on this machine, seen from its side.
        static int Connections()
        {
            int count = 0;
            foreach (string line in File.ReadAllLines("/proc/net/tcp"))
            {
                string[] fields = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                count += fields[1].EndsWith(":" + sqlPort.ToString("X4")) && fields[3] == "01" ? 1 : 0;
            }
            return count;
        }

        static string[] Fields(string idBox, string id, string button, string buttonText, string[] boxes, string[] values)
        {
            List<string> fields = new List<string> { idBox, id, button, buttonText };
            for (int i = 0; i < boxes.Length; i++)
            {
                fields.Add(boxes[i]);
                fields.Add(values[i]);
            }
            return fields.ToArray();
        }

        // The index of the first row whose cells, from the given cell index on, hold the values.
        static int Find(List<string[]> rows, int column, params string[] values)
        {
            for (int row = 0; row < rows.Count; row++)
            {
                bool all = rows[row].Length >= column + values.Length;
                for (int i = 0; all && i < values.Length; i++)
                {
                    all = Same(values[i], rows[row][column + i]);
                }
                if (all)
                {
                    return row;
                }
            }
            return -1;
        }

        // Dates are compared as dates, since the page shows them in its own format.
        static bool Same(string expected, string actual)
        {
            DateTime a, b;
            return expected == actual || (actual != null && expected.Contains("-") &&
                DateTime.TryParse(expected, out a) && DateTime.TryParse(actual, out b) && a == b);
        }

        static void Check(bool condition, string what)
        {
            if (!condition)
            {
                throw new Exception(what);
            }
        }
    }
}
