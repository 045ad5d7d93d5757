/*
 * Checks which icon sources a ManagedApplication takes from its type. An Undefined entry shows the
 * 404 placeholder pack URI as both image and web icon, while an Application entry uses its program
 * path as the image source and has no web icon.
 */
using RalneTec.model;
using Xunit;

namespace RalneTec.Tests
{
    public class ManagedApplicationTests
    {
        [Fact]
        public void AnEntryOfUnknownTypeShowsThePlaceholderImage()
        {
            var entry = new ManagedApplication(ApplicationType.Undefined, "Alt", @"c:\alt");

            Assert.Equal("pack://application:,,,/images/other/404.png", entry.ImageIconSource);
            Assert.Equal("pack://application:,,,/images/other/404.png", entry.WebIconSource);
        }

        [Fact]
        public void AnApplicationShowsTheIconOfItsProgram()
        {
            var entry = new ManagedApplication(ApplicationType.Application, "Editor", @"c:\tools\editor.exe");

            Assert.Equal(@"c:\tools\editor.exe", entry.ImageIconSource);
            Assert.Null(entry.WebIconSource);
        }
    }
}
