using MySql.Data.MySqlClient;

namespace SoltaNia.Tests
{
    /// <summary>Plain SQL for what the tests set up and remove.</summary>
    public static class Db
    {
        public static void execute(string sql)
        {
            // Each call opens and disposes its own connection. The SQL runs exactly as given, with
            // no parameters.
            using (MySqlConnection conn = new MySqlConnection(DBUtils.getConnString()))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
