/*
 * Tests MySqlClass's shared static connection against a live server: that a read gives the last
 * row's column, or an empty string when there are no rows, that a closed connection reopens, that
 * the open methods return one object, and that failed reads and statements throw without breaking
 * later calls.
 */
using System.Data;
using System.Data.SqlTypes;
using EvreTro.ConnectDataBase;
using Xunit;

namespace EvreTro.Tests
{
    /// <summary>
    /// Runs against the MariaDB server that epdu_xc.sql prepares; one class, since the connection is shared.
    /// </summary>
    public class MySqlClassTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty t_test.
        /// </summary>
        public MySqlClassTests()
        {
            MySqlClass.get_excute("DROP TABLE IF EXISTS t_test");
            MySqlClass.get_excute("CREATE TABLE t_test (id INT, name VARCHAR(20))");
        }

        [Fact]
        public void WritesReadsClosesAndOpensAgain()
        {
            MySqlClass.get_excute("INSERT INTO t_test VALUES (1, 'first'), (2, 'second')");

            // With two rows ordered by id, the result "second" shows the last row is the one read.
            Assert.Equal("second", MySqlClass.get_data("SELECT name FROM t_test ORDER BY id", "name"));
            Assert.Equal("2", MySqlClass.getDataNoMsg("SELECT count(*) AS n FROM t_test", "n"));

            MySqlClass.mysql_close();
            Assert.Equal(ConnectionState.Closed, MySqlClass.MySql.State);
            // The query after mysql_close reopens the shared connection by itself.
            Assert.Equal("first", MySqlClass.getDataNoMsg("SELECT name FROM t_test WHERE id = 1", "name"));
            Assert.Equal(ConnectionState.Open, MySqlClass.MySql.State);
        }

        [Fact]
        public void OpenConnectionIsReused()
        {
            var open = MySqlClass.MysqlOpenMsg();

            Assert.NotNull(open);
            Assert.Same(open, MySqlClass.MysqlOpenNoMsg());
            Assert.Same(open, MySqlClass.MysqlOpenMsg());
        }

        [Fact]
        public void QueryWithNoRowsGivesEmpty()
        {
            // The constructor leaves t_test empty, so no row is read and the result is an empty
            // string.
            Assert.Equal("", MySqlClass.get_data("SELECT name FROM t_test", "name"));
        }

        [Fact]
        public void FailedColumnReadLeavesConnectionUsable()
        {
            MySqlClass.get_excute("INSERT INTO t_test VALUES (1, NULL)");

            // The NULL name makes the read throw; the id reads that follow show that the
            // connection still works after a throw from either method.
            Assert.Throws<SqlNullValueException>(() => MySqlClass.get_data("SELECT name FROM t_test", "name"));
            Assert.Equal("1", MySqlClass.getDataNoMsg("SELECT id FROM t_test", "id"));
            Assert.Throws<SqlNullValueException>(() => MySqlClass.getDataNoMsg("SELECT name FROM t_test", "name"));
            Assert.Equal("1", MySqlClass.get_data("SELECT id FROM t_test", "id"));
        }

        [Fact]
        public void FaultyStatementThrows()
        {
            Assert.Throws<MySql.Data.MySqlClient.MySqlException>(() => MySqlClass.get_excute("INSERT INTO no_such_table VALUES (1)"));
        }
    }
}
