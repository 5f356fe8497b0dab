/*
 * Checks that the root frame is the app's root visual and that each menu tile opens its page, from
 * which GoBack returns to the MainPage menu.
 */
using Microsoft.Phone.Controls;
using Xunit;

namespace BuscaMinas.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void TheMenuOpensEachPageAndBackComesToIt()
        {
            App app = Player.Start();
            Assert.Same(app.RootFrame, app.RootVisual);

            Player.Open<Game>(app, 0);
            // Open first requires the menu to be the frame's content, so each GoBack must have
            // returned to it.
            app.RootFrame.GoBack();
            Player.Open<HighScore>(app, 1);
            app.RootFrame.GoBack();
            Player.Open<Contact>(app, 2);
            app.RootFrame.GoBack();
            Assert.IsType<MainPage>(app.RootFrame.Content);
        }
    }
}
