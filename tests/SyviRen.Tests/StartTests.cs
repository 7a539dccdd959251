/*
 * Opens the main form once and checks its title, visibility, icon and the Get list button's
 * caption, so a failing start-up shows up here.
 */
using System.Windows.Forms;
using Xunit;

namespace SyviRen.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowOpensWithItsControls()
        {
            using (FormDriver driver = new FormDriver())
            {
                Assert.Equal("Zensavio PC report", driver.Form.Text);
                Assert.True(driver.Form.Visible);
                Assert.NotNull(driver.Form.Icon);
                Assert.Equal("Get list", driver.Get<Button>("buttonGetData").Text);
            }
        }
    }
}
