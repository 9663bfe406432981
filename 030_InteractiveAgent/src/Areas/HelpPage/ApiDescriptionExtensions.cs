/*
 * Builds a readable identifier for a Web API action from its HTTP method and relative path, with
 * any query-string keys appended.
 */
using System;
using System.Linq;
using System.Web.Http.Description;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace InteractiveAgent.Areas.HelpPage
{
    public static class ApiDescriptionExtensions
    {
        public static String GetFriendlyId(this ApiDescription description)
        {
            string[] strArray = description.RelativePath.Split(new char[] { '?' });
            string str = strArray[0];
            string str2 = null;
            if (strArray.Length > 1)
            {
                string[] values = System.Web.HttpUtility.ParseQueryString(strArray[1]).AllKeys;
                str2 = string.Join("_", values);
            }
            StringBuilder builder = new StringBuilder();
            // Route braces are removed and slashes become hyphens, so GET on
            // "api/values/{id}?format=x" gives "GET-api-values-id" here, then "_format" below.
            builder.AppendFormat("{0}-{1}", description.HttpMethod.Method, str.Replace("/", "-").Replace("{", string.Empty).Replace("}", string.Empty));
            if (str2 != null)
            {
                // Dots become hyphens only in the joined query keys, not in the path part.
                builder.AppendFormat("_{0}", str2.Replace('.', '-'));
            }
            return builder.ToString();
        }
    }
}
