using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UpDate.Tests
{
    // Needs the update-server stand-in (stubs/update-server/serve), as tests/run starts it.
    public class UpdateCheckTests : WorkingFolder
    {
        const string served = "[Setting]\r\nserver=http://update-server.example/\r\n";

        [Fact]
        public void GetUpdateini_saves_the_servers_config_ini_in_the_program_folder()
        {
            string saved = Path.Combine(Application.StartupPath, "config.ini");
            using (frmLoading form = new frmLoading())
            {
                form.sDefaultServer = "http://update-server.example/";
                form.GetUpdateini();
                Assert.Equal("Update finished", form.TextBoxValue);
                Assert.Equal("http://update-server.example/", form.defaultServer());
            }
            Assert.Equal(served, File.ReadAllText(saved));
            File.Delete(saved);
        }

        [Fact]
        public void DownloadData_writes_the_file_under_its_own_name_in_the_working_folder()
        {
            using (frmLoading form = new frmLoading())
            {
                form.DownloadData("http://update-server.example/config.ini");
            }
            Assert.Equal(served, File.ReadAllText(Path.Combine(folder, "config.ini")));
        }
    }
}
