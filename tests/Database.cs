/*
 * Reads back what the site stored. Rows runs one SQL statement on a new connection and returns
 * each result row as an array. Mails returns the saved mail files that mention a given text.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace Leave_request.Tests
{
    // What the site wrote: the database through the SQL Server stand-in, and the mails the mail stand-in kept.
    public static class Written
    {
        public static List<object[]> Rows(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var conn = new SqlConnection("Data Source=localhost,1433;User ID=test;Password=test;Encrypt=false"))
            using (var cmd = new SqlCommand(sql, conn))
            {
                // Values bind by position to @p0, @p1 and so on. A statement without results, such
                // as an insert, gives an empty list.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        public static List<string> Mails(string reason)
        {
            string folder = System.Environment.GetEnvironmentVariable("MAIL_DIR");
            // Files come in name order, and only those containing reason are kept, so a unique
            // reason picks out one test's mails.
            return Directory.GetFiles(folder).OrderBy(f => f).Select(File.ReadAllText).Where(m => m.Contains(reason)).ToList();
        }
    }
}
