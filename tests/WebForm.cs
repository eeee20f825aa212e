/*
 * Drives web pages over HTTP the way a browser does. Open fetches a page with a new cookie
 * container, and each Post or GridCommand sends the current page's hidden and text fields back to
 * its form action. Every reply becomes a new WebForm holding the same container, so cookies set by
 * the server carry through a chain of calls. Value and Rows read results back out of the returned
 * HTML with regular expressions. An HTTP error that has a response surfaces as an HttpException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace PageTests
{
    /// <summary>
    /// A page as a browser holds it: its address, its cookies and its HTML, from which a postback is
    /// sent with the page's hidden fields and text boxes, as the browser would send them.
    /// </summary>
    public class WebForm
    {
        readonly Uri address;
        readonly CookieContainer cookies;
        public readonly string Html;

        WebForm(Uri address, CookieContainer cookies, string body)
        {
            this.address = address;
            this.cookies = cookies;
            Html = body;
        }

        public static WebForm Open(string url)
        {
            return Send(new Uri(url), new CookieContainer(), null);
        }

        /// <summary>
        /// Posts the form back with its fields, the given name and value pairs set over them.
        /// </summary>
        public WebForm Post(params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden and text inputs are collected, so a button is sent only when its name
            // and value are passed in fields.
            foreach (Match input in Regex.Matches(Html, "<input [^>]*type=\"(?:hidden|text)\"[^>]*>"))
            {
                // Markup values are HTML-encoded, so they are decoded before URL encoding: "Blue
                // &amp; green" becomes "Blue & green", then "Blue+%26+green". A missing value
                // attribute gives "".
                form[Attribute(input.Value, "name")] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
            }
            // fields holds name and value pairs and needs an even count; each pair overrides the
            // page's value or an earlier pair of the same name.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in form)
            {
                body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(field.Key)).Append('=').Append(HttpUtility.UrlEncode(field.Value));
            }
            // The action is resolved against the address the page was served from; with no form it
            // is "", so the post goes to that same address.
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Send(new Uri(address, action), cookies, body.ToString());
        }

        public WebForm GridCommand(string command, int row)
        {
            // Sends the postback a GridView command raises, such as "Delete$0" for row 0, with no
            // button field set.
            return Post("__EVENTTARGET", "GridView1", "__EVENTARGUMENT", command + "$" + row);
        }

        public string Value(string name)
        {
            // The first input with that name counts; null means no such input, "" means it has no
            // value attribute.
            Match input = Regex.Match(Html, "<input [^>]*name=\"" + name + "\"[^>]*>");
            return input.Success ? HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? "") : null;
        }

        /// <summary>
        /// The text of each data row's cells in GridView1, the header row left out.
        /// </summary>
        public List<string[]> Rows()
        {
            List<string[]> rows = new List<string[]>();
            // The lazy match ends at the first closing table tag after GridView1.
            string grid = Regex.Match(Html, "<table [^>]*id=\"GridView1\".*?</table>", RegexOptions.Singleline).Value;
            // Only bare tr tags match, so rows carrying attributes are not listed.
            foreach (Match row in Regex.Matches(grid, "<tr>(.*?)</tr>", RegexOptions.Singleline))
            {
                MatchCollection cells = Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline);
                // The header row holds th cells rather than td, so it has no matches and is
                // skipped.
                if (cells.Count == 0)
                {
                    continue;
                }
                string[] texts = new string[cells.Count];
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i] = HttpUtility.HtmlDecode(cells[i].Groups[1].Value).Trim();
                }
                rows.Add(texts);
            }
            return rows;
        }

        static string Attribute(string tag, string name)
        {
            // The leading space keeps "value" from matching inside a longer attribute name such as
            // "data-value".
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        static WebForm Send(Uri url, CookieContainer cookies, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            // A null body makes a GET, as Open sends; anything else is posted as form data.
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // ResponseUri is the address after any redirect, which later relative actions
                    // resolve against.
                    return new WebForm(response.ResponseUri, cookies, reader.ReadToEnd());
                }
            }
            catch (WebException e)
            {
                // Failures without a response, such as a refused connection, rethrow unchanged.
                if (e.Response == null)
                {
                    throw;
                }
                using (StreamReader reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    // Carries the status code, for example 500, and the error page's title as the
                    // message.
                    throw new HttpException((int)((HttpWebResponse)e.Response).StatusCode, Regex.Match(reader.ReadToEnd(), "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value);
                }
            }
        }
    }
}
