/*
 * Command-line example that logs in with a password grant, posts one Grupe for each remaining
 * argument, then lists all groups and reads the first saved one back by id. A single WebApiClient
 * carries the token from GetSecurityToken into every later call, so the login has to come first.
 * Any exception ends the run with exit code 1.
 */
using BranoTor.Models.InfoService;
using System;
using System.Collections.Generic;

namespace BranoTor.Example
{
    /// <summary>
    /// Logs in to the Back end web API, saves one group for each name given and reads the groups back
    /// </summary>
    public class Program
    {
        #region Methods

        /// <summary>
        /// Arguments: base address, user name, password, then one or more group names
        /// </summary>
        public static int Main(string[] args)
        {
            // Four arguments are the minimum, which guarantees at least one group name and so at
            // least one entry in ids for the read-back below.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: Example BASE_ADDRESS USER_NAME PASSWORD GROUP_NAME [GROUP_NAME ...]");
                return 1;
            }

            try
            {
                using (var client = new WebApiClient(args[0], "api", args[1], args[2]))
                {
                    // A false result leaves the raw response body in ResponseHtml, which is
                    // printed instead; a refused password surfaces as an exception caught below.
                    if (!client.GetSecurityToken())
                    {
                        Console.WriteLine(client.ResponseHtml);
                        return 1;
                    }
                    Console.WriteLine("Logged in as {0}, token expires {1}", client.Token.Username, client.Token.ExpiresAt);

                    var ids = new List<long>();
                    for (var i = 3; i < args.Length; i++)
                    {
                        Grupe saved;
                        client.CallPostApiMethod("Grupe", new Grupe { Naziv = args[i], DateFrom = DateTime.Today }, out saved);
                        ids.Add(saved.Id);
                        Console.WriteLine("Saved group {0}: {1}", saved.Id, saved.Naziv);
                    }

                    List<Grupe> groups;
                    client.CallGetApiMethod<List<Grupe>>("Grupe", out groups);
                    Console.WriteLine("Groups:");
                    foreach (var grupa in groups)
                        Console.WriteLine("  {0}  {1}", grupa.Id, grupa.Naziv);

                    Grupe first;
                    // The id goes in as an extra path segment, so this reads one group rather than
                    // the list.
                    client.CallGetApiMethod<Grupe>("Grupe", out first, ids[0].ToString());
                    Console.WriteLine("Group {0} read back: {1}, from {2:d}", first.Id, first.Naziv, first.DateFrom);
                }
                return 0;
            }
            catch (Exception ex)
            {
                // A failed post arrives wrapped, with the HTTP error as its inner exception, so
                // both messages are printed.
                Console.WriteLine(ex.InnerException == null ? ex.Message : ex.Message + ": " + ex.InnerException.Message);
                return 1;
            }
        }

        #endregion
    }
}
