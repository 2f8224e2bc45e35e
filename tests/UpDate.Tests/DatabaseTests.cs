using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace UpDate.Tests
{
    // Needs the SQL Server stand-in (stubs/sqlserver), as tests/run starts it; its port, login and
    // data folder come from SQLSERVER_PORT, SQLSERVER_USER, SQLSERVER_PASSWORD and SQLSERVER_DATA.
    public class DatabaseTests : WorkingFolder
    {
        static readonly string server = "localhost," + Environment.GetEnvironmentVariable("SQLSERVER_PORT");
        static readonly string user = Environment.GetEnvironmentVariable("SQLSERVER_USER");
        static readonly string password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD");
        readonly string database = NewName();
        readonly MySQl sql = new MySQl();

        static string NewName()
        {
            return "db" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public DatabaseTests()
        {
            File.WriteAllText("update.ini", "ServerName=" + server + "=" + database + "=" + user + "=" + password + "\r\n");
            Assert.True(sql.initialize());
            Assert.True(sql.ConnectM());
            sql.DoCommand("CREATE DATABASE [" + database + "]");
            sql.Disconnect();
            sql.DoCommand("create table item (id integer primary key, name text, picture blob)");
        }

        void Insert(MySQl db, string name)
        {
            db.Cmd.Parameters.Clear();
            db.Cmd.Parameters.AddWithValue("@name", name);
            db.DoCommand("insert into item (name) values (@name)");
            db.Cmd.Parameters.Clear();
        }

        int Count(MySQl db)
        {
            return int.Parse(db.DoCommand2("select count(*) from item"));
        }

        [Fact]
        public void Connect_opens_the_ini_database_and_ConnectM_opens_master()
        {
            Assert.True(sql.Connect());
            Assert.Equal(database, sql.Con.Database);
            sql.Disconnect();
            Assert.True(sql.ConnectM());
            Assert.Equal("master", sql.Con.Database);
        }

        [Fact]
        public void Connect_takes_server_database_user_and_password_or_a_connection_string()
        {
            Assert.True(sql.Connect(server, database, user, password));
            Assert.Equal(database, sql.Con.Database);
            sql.Disconnect();
            Assert.True(new MySQl().Connect(MySQl.ConnectionString_));
        }

        [Fact]
        public void Connect_returns_false_for_a_wrong_password_or_a_missing_database()
        {
            Assert.False(new MySQl().Connect(server, database, user, password + "x"));
            Assert.False(new MySQl().Connect(server, NewName(), user, password));
        }

        [Fact]
        public void Select_Select_DataSet_and_DoCommand2_read_the_rows()
        {
            Insert(sql, "first");
            Insert(sql, "second");
            DataTable table = sql.Select("select id, name from item order by id");
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("second", table.Rows[1]["name"]);
            Assert.Equal(2, sql.Select_DataSet("select name from item").Tables["DataSet_"].Rows.Count);
            Assert.Equal("first", sql.DoCommand2("select name from item order by id"));
        }

        [Fact]
        public void Bad_sql_throws_SqlException()
        {
            Assert.Throws<SqlException>(() => sql.Select("select * from nowhere"));
        }

        [Fact]
        public void DoCommand_and_intDoCommand_change_rows_and_count_them()
        {
            Insert(sql, "first");
            Insert(sql, "second");
            sql.Cmd.Parameters.AddWithValue("@name", "renamed");
            Assert.Equal(2, sql.intDoCommand("update item set name = @name"));
            sql.Cmd.Parameters.Clear();
            sql.DoCommand("delete from item");
            Assert.Equal(0, Count(sql));
        }

        [Fact]
        public void CommandStoreImage_stores_bytes_that_read_back_whole()
        {
            byte[] image = new byte[20000];
            new Random(1).NextBytes(image);
            sql.CommandStoreImage("insert into item (picture) values (@picture)", "@picture", image);
            Assert.Equal(image, (byte[])sql.Select("select picture from item").Rows[0]["picture"]);
        }

        [Fact]
        public void DoJob_runs_the_jobs_sql_in_the_database()
        {
            string job = NewName();
            string jobs = Path.Combine(Environment.GetEnvironmentVariable("SQLSERVER_DATA"), "jobs");
            Directory.CreateDirectory(jobs);
            File.WriteAllText(Path.Combine(jobs, job + ".sql"), "delete from item;");
            Insert(sql, "first");
            sql.DoJob(job);
            Assert.Equal(0, Count(new MySQl()));
            Assert.Equal(0, Count(sql));
        }

        [Fact]
        public void Restore_brings_back_what_was_changed_after_the_backup()
        {
            Insert(sql, "first");
            string backup = Path.Combine(folder, "backup.bak");
            Assert.True(sql.Backup(backup));
            sql.DoCommand("delete from item");
            Assert.True(sql.Restore(backup));
            Assert.Equal(1, Count(sql));
        }

        [Fact]
        public void Attach_serves_a_database_from_its_mdf_in_the_data_folder()
        {
            Insert(sql, "first");
            string copy = NewName();
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            Assert.True(sql.Backup(Path.Combine(folder, "data", copy + ".sqlstore.mdf")));
            MySQl.DataBase = copy;
            Assert.True(sql.attach());
            MySQl attached = new MySQl();
            Assert.True(attached.Connect(server, copy, user, password));
            Assert.Equal(1, Count(attached));
        }
    }
}
