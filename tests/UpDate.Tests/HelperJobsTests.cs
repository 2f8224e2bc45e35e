using System;
using System.IO;
using UpDate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpDate.Tests
{
    public class HelperJobsTests
    {
        [Fact]
        public void Base64_encodes_utf8_and_decodes_it_back()
        {
            Assert.Equal("2LPZhNin2YU=", frmLoading.Base64Encode("سلام"));
            Assert.Equal("سلام", frmLoading.Base64Decode("2LPZhNin2YU="));
        }

        [Fact]
        public void Shift_cipher_moves_each_char_by_the_key_and_back()
        {
            Assert.Equal("bcd", MySQl.Encrypt("abc", 1));
            Assert.Equal("abc", MySQl.Decrypt("bcd", 1));
        }

        [Fact]
        public void Time_converts_between_hh_mm_and_minutes()
        {
            Assert.Equal(150, MySQl.time_2_min("02:30"));
            Assert.Equal(-150, MySQl.time_2_min("-02:30"));
            Assert.Equal("002:30", MySQl.min_2_time(150));
            Assert.Equal(":45-", MySQl.min_2_time(-45));
            Assert.Equal("--", MySQl.min_2_time(0));
            Assert.Equal(90, MySQl.time_mul("01:00", "02:30"));
            Assert.Equal(-45, MySQl.time_2_min(MySQl.min_2_time(-45)));
            Assert.Equal(0, MySQl.time_2_min(MySQl.min_2_time(0)));
            Assert.Equal(0, MySQl.time_2_min("__:__"));
        }

        [Fact]
        public void Dates_convert_between_gregorian_and_persian()
        {
            Assert.Equal("1403/01/02", MySQl.En2Fa_Date("21/03/2024"));
            Assert.Equal("1403/01/01", MySQl.En2Fa_Date(2024, 3, 20));
            Assert.Equal("", MySQl.En2Fa_Date("bad"));
            Assert.Equal("20/03/2024", MySQl.Fa2En_Date("01/01/1403"));
            Assert.Equal("05/04/2024", MySQl.Fa2En_Date("17/01/1403"));
        }

        [Fact]
        public void CheckDate_accepts_a_persian_date_and_refuses_a_day_the_month_lacks()
        {
            Assert.True(MySQl.CheckDate("30/12/1403"));
            Assert.False(MySQl.CheckDate("30/12/1402"));
        }
    }

    public class InitializeTests : WorkingFolder
    {
        [Fact]
        public void Reads_server_database_user_and_password_from_update_ini()
        {
            File.WriteAllText(Path.Combine(folder, "update.ini"), "ServerName=srv=db=usr=pwd\r\n");
            Assert.True(new MySQl().initialize());
            Assert.Equal("user id=usr;password=pwd;Initial Catalog = db;Data Source=srv;Trusted_Connection=False", MySQl.ConnectionString_);
        }

        [Fact]
        public void Writes_update_ini_when_it_is_missing()
        {
            Assert.True(new MySQl().initialize());
            Assert.Equal("ServerName=" + Environment.MachineName + "\\SQLEXPRESS", File.ReadAllText(Path.Combine(folder, "update.ini")).TrimEnd());
            Assert.Contains("Data Source=" + Environment.MachineName + "\\SQLEXPRESS;", MySQl.ConnectionString_);
        }

        [Fact]
        public void Refuses_a_line_without_equals()
        {
            File.WriteAllText(Path.Combine(folder, "update.ini"), "nothing here\r\n");
            Assert.False(new MySQl().initialize());
        }
    }
}
