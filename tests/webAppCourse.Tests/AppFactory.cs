/*
 * Gives each test an isolated host, with helpers that post urlencoded forms and sign in through
 * the real login form, and removes its database file when disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Xunit;

namespace webAppCourse.Tests
{
    /// <summary>
    /// Hosts the real Program on a SQLite file of its own, seeded at start.
    /// </summary>
    public class AppFactory : WebApplicationFactory<Program>
    {
        /// <summary>
        /// A new GUID per instance keeps tests from sharing data.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"webAppCourse-{Guid.NewGuid()}.db");

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:DefaultConnectionString", $"Data Source={_databasePath}");
        }

        public static Task<HttpResponseMessage> PostFormAsync(HttpClient client, string url, params (string Name, string Value)[] fields) =>
            client.PostAsync(url, new FormUrlEncodedContent(fields.Select(n => new KeyValuePair<string, string>(n.Name, n.Value))));

        /// <summary>
        /// A client signed in through the sign-in form.
        /// </summary>
        public async Task<HttpClient> SignInAsync(string email, string password)
        {
            var client = CreateClient();
            var response = await PostFormAsync(client, "/Account/Login", ("Email", email), ("Password", password));
            // Login redirects to Courses/Index, the default route, so a successful sign-in ends on
            // "/"; the client keeps the cookie for later requests.
            Assert.Equal("/", response.RequestMessage.RequestUri.AbsolutePath);
            return client;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Pooled SQLite connections can hold the file open, so the pools are cleared after the
            // host stops and before the file is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(_databasePath);
        }
    }
}
