/*
 * Keeps one shared MySQL connection in static fields and lends it to callers that pass in SQL
 * text. Both open methods build a connection string from fixed settings and reuse the existing
 * connection while its state is Open. They pick a remote host when a debugger is attached and
 * localhost otherwise. The read and execute helpers call an open method first, then return an
 * empty string or nothing when the connection is null. mysql_close closes the shared connection,
 * and the next helper call reopens it on demand.
 */
using System;
using System.Diagnostics;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;

namespace EvreTro.ConnectDataBase
{
    public class MySqlClass
    {
        /// <summary>
        /// Holds the last connection string built by either open method; it is rebuilt on every
        /// reconnect attempt.
        /// </summary>
        public static string str_Conn;
        /// <summary>
        /// The single connection shared by all helpers; it is null after a failed open, which is
        /// what the helpers test rather than the return value.
        /// </summary>
        public static MySqlConnection MySql;

        /// <summary>
        /// 连接mysql数据库
        /// </summary>
        public static MySqlConnection MysqlOpenMsg()
        {
            //如果已经连接上，就不运行
            //连接失败，或在连接过程中都往下执行
            if (MySql == null || !MySql.State.Equals(ConnectionState.Open))
            {
                string host = "";
                string Database = "";
                string User_ID = "";
                string Password = "";
                string Port = "";

                // The choice is made at runtime from Debugger.IsAttached, not from the build
                // configuration, so a release build run under a debugger still targets the remote
                // host.
                if (Debugger.IsAttached) //调试模式
                {
                    host = "203.0.113.10";
                    Database = "epdu_xc";
                    User_ID = "root";
                    Password = "YOUR_PASSWORD";
                    Port = "3306";
                }
                else //正式模式
                {
                    host = "localhost";
                    Database = "epdu_xc";
                    User_ID = "root";
                    Password = "YOUR_PASSWORD";
                    Port = "3306";
                }

                // Every value is wrapped in single quotes, including the port; an empty Port falls
                // back to 3306, though both branches set it.
                str_Conn = "Database='" + Database +
                           "';Data Source='" + host +
                           "';User ID='" + User_ID +
                           "';Password='" + Password +
                           "';Port='" + (Port=="" ? "3306":Port) + "';";
                try
                {
                    // Any existing connection object that is not Open (never opened, broken or
                    // closed) is replaced here rather than reopened.
                    MySql = new MySqlConnection(str_Conn);

                    MySql.Open();
                }
                catch (Exception ex)
                {
                    // Unlike MysqlOpenNoMsg, this shows why the open failed.
                    Console.Error.WriteLine(ex.Message);
                    // Resetting the field to null is how get_data and get_excute learn that the
                    // open failed.
                    MySql = null;
                    return null;
                }
            }

            return MySql;
        }

        /// <summary>
        /// 连接mysql数据库
        /// </summary>
        public static MySqlConnection MysqlOpenNoMsg()
        {
            //如果已经连接上，就不运行
            //连接失败，或在连接过程中都往下执行
            if (MySql == null || !MySql.State.Equals(ConnectionState.Open))
            {
                string host = "";
                string Database = "";
                string User_ID = "";
                string Password = "";
                string Port = "";

                if (Debugger.IsAttached)  //调试模式
                {
                host = "203.0.113.10";
                Database = "epdu_xc";
                User_ID = "root";
                Password = "YOUR_PASSWORD";
                Port = "3306";
                }
                else //正式模式
                {
                    host = "localhost";
                    Database = "epdu_xc";
                    User_ID = "root";
                    Password = "YOUR_PASSWORD";
                    Port = "3306";
                }

                // This string matches the one in MysqlOpenMsg except that the port value is not
                // quoted.
                str_Conn = "Database='" + Database +
                           "';Data Source='" + host +
                           "';User ID='" + User_ID +
                           "';Password='" + Password +
                           "';Port=" + (Port == "" ? "3306" : Port) + ";";
                try
                {
                    MySql = new MySqlConnection(str_Conn);

                    MySql.Open();
                }
                catch
                {
                    // The exception is dropped without any message; the null field and the null
                    // return are the only failure signals.
                    MySql = null;
                    return null;
                }
            }

            return MySql;
        }

        /// <summary>
        /// 关闭mysql数据库
        /// </summary>
        public static void mysql_close()
        {
            // If MySql is null, reading State throws and the catch turns that into a silent
            // return, so calling this before any open does nothing.
            try
            {
                //判断连接是否关闭，否则关闭连接
                if (MySql.State == ConnectionState.Closed)
                {
                    return;
                }
                else
                {
                    //关闭mysql数据库
                    MySql.Close();
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public static string get_data(string strsql, string strsub)
        {
            //先判断是否连接上
            MysqlOpenMsg();
            // The open method's return value is ignored; the shared field is checked instead and
            // carries the same result.
            if (MySql == null)
            {
                return "";
            }

            MySqlCommand Mysql_Command = new MySqlCommand(strsql, MySql);
            // ExecuteReader runs before the try, so a SQL error here reaches the caller with no
            // reader to close.
            MySqlDataReader MyReader = Mysql_Command.ExecuteReader();
            string str_data = "";
            // Each row overwrites str_data, so only the named column of the last row is returned;
            // with no rows the result stays "". The reader is closed even when a read throws, so the
            // shared connection stays usable.
            try
            {
                while (MyReader.Read())
                {
                    // GetString looks the column up by name, so a strsub that is not in the result
                    // throws, and the finally still closes the reader.
                    str_data = MyReader.GetString(strsub);
                }
            }
            finally
            {
                MyReader.Close();
            }
            return str_data;
        }

        /// <summary>
        /// 不弹窗获取数据
        /// </summary>
        public static string getDataNoMsg(string strsql, string strsub)
        {
            //先判断是否连接上
            MysqlOpenNoMsg();
            // Because this uses the silent open, a failed connection yields "" with nothing
            // written to the error stream.
            if (MySql == null)
            {
                return "";
            }

            MySqlCommand Mysql_Command = new MySqlCommand(strsql, MySql);
            MySqlDataReader MyReader = Mysql_Command.ExecuteReader();
            string str_data = "";
            // Each row overwrites str_data, so only the named column of the last row is returned;
            // with no rows the result stays "". The reader is closed even when a read throws, so the
            // shared connection stays usable.
            try
            {
                while (MyReader.Read())
                {
                    str_data = MyReader.GetString(strsub);
                }
            }
            finally
            {
                MyReader.Close();
            }
            return str_data;
        }

        /// <summary>
        /// 执行sql语句
        /// </summary>
        public static void get_excute(string strsql)
        {
            //先判断是否连接上
            MysqlOpenMsg();
            // When the connection cannot be opened, the statement is skipped without notice, and
            // the caller cannot tell this from success.
            if (MySql == null)
            {
                return;
            }

            MySqlCommand Mysql_Command = new MySqlCommand(strsql, MySql);

            // The affected-row count from ExecuteNonQuery is discarded, and any SQL error
            // propagates to the caller.
            Mysql_Command.ExecuteNonQuery();
        }
    }
}
