using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL;
using Xunit;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>
    /// 045, PostgreSQL REST activities: the REST front end (PostgREST style) is played by a listener
    /// on 127.0.0.1 that keeps each request and answers with the rows the test gives it.
    /// </summary>
    public class PostgresRestTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;
        private string method, path, body, apiKey, authorization;
        private string reply = "[]";

        public PostgresRestTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/rest/v1/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                method = context.Request.HttpMethod;
                path = context.Request.Url.PathAndQuery.Substring("/rest/v1/".Length);
                apiKey = context.Request.Headers["apikey"];
                authorization = context.Request.Headers["Authorization"];
                body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private object Session(string persistable = "False")
        {
            return Workflow.Run(new PostgreSQLRestSession
            {
                ApiUrl = baseUrl,
                ApiKey = Servers.Encrypted("key-1"),
                JwtToken = Servers.Encrypted("token-1"),
                Persistable = persistable
            })["Output"];
        }

        private static Dictionary<string, object> With(object connection)
        {
            return new Dictionary<string, object> { { "Connection", connection } };
        }

        [Fact]
        public void Select_asks_for_the_table_with_columns_filter_order_and_limit_and_reads_the_rows()
        {
            reply = "[{\"id\":1,\"name\":\"a\"},{\"id\":2,\"name\":\"b\"}]";
            var run = Workflow.Run(new PostgreSQLRestSelect { Table = "items", Columns = "id,name", Filter = "id=gt.0", Order = "id.asc", Limit = 5 }, With(Session()));

            Assert.Equal("GET items?select=id,name&id=gt.0&order=id.asc&limit=5", method + " " + path);
            Assert.Equal("key-1", apiKey);
            Assert.Equal("Bearer token-1", authorization);
            Assert.Equal(2, run["RowCount"]);
            Assert.Equal("b", ((DataTable)run["ResultDataTable"]).Rows[1]["name"]);
        }

        [Fact]
        public void Query_posts_the_parameters_to_the_function()
        {
            reply = "[{\"total\":3}]";
            var run = Workflow.Run(new PostgreSQLRestQuery { FunctionName = "count_items", ParametersJson = "{\"min\":1}" }, With(Session("True")));

            Assert.Equal("POST rpc/count_items {\"min\":1}", method + " " + path + " " + body);
            Assert.Equal("key-1", apiKey);
            Assert.Equal(1, run["RowCount"]);
            Assert.Equal("[{\"total\":3}]", run["ResultJson"]);
        }

        [Fact]
        public void Insert_posts_the_rows_and_counts_those_returned()
        {
            reply = "[{\"id\":3}]";
            var run = Workflow.Run(new PostgreSQLRestInsert { Table = "items", DataJson = "{\"id\":3,\"name\":\"c\"}", ReturnColumns = "id" }, With(Session()));

            Assert.Equal("POST items?select=id {\"id\":3,\"name\":\"c\"}", method + " " + path + " " + body);
            Assert.Equal(1, run["RowsAffected"]);
        }

        [Fact]
        public void Update_patches_the_rows_matching_the_filter()
        {
            reply = "[{\"id\":1},{\"id\":2}]";
            var run = Workflow.Run(new PostgreSQLRestUpdate { Table = "items", DataJson = "{\"name\":\"z\"}", Filter = "id=lt.3" }, With(Session()));

            Assert.Equal("PATCH items?id=lt.3 {\"name\":\"z\"}", method + " " + path + " " + body);
            Assert.Equal(2, run["RowsAffected"]);
        }

        [Fact]
        public void Delete_deletes_the_rows_matching_the_filter()
        {
            reply = "[{\"id\":1}]";
            var run = Workflow.Run(new PostgreSQLRestDelete { Table = "items", Filter = "id=eq.1", ReturnColumns = "id" }, With(Session()));

            Assert.Equal("DELETE items?id=eq.1&select=id", method + " " + path);
            Assert.Equal(1, run["RowsAffected"]);
        }

        [Fact]
        public void Disconnect_tells_a_client_from_a_persistable_connection()
        {
            Assert.Equal("Disconnected successfully", Workflow.Run(new PostgreSQLRestDisconnect(), With(Session()))["Status"]);
            Assert.Equal("Persistable connection closed", Workflow.Run(new PostgreSQLRestDisconnect(), With(Session("True")))["Status"]);
        }

        [Fact]
        public void Activities_refuse_a_connection_that_is_not_a_REST_session()
        {
            var error = Assert.ThrowsAny<Exception>(() => Workflow.Run(new PostgreSQLRestSelect { Table = "items" }, With("not a session")));
            Assert.Contains("Invalid connection type", error.Message);

            Assert.Equal("No valid connection to disconnect", Workflow.Run(new PostgreSQLRestDisconnect(), With("not a session"))["Status"]);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
