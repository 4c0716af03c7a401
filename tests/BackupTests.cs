using System;
using System.IO;
using Xunit;

namespace FileSketcheR.Tests
{
    public class BackupTests : Ui
    {
        [Fact]
        public void NormalCopiesNewFiles()
        {
            Write(Win("src", "a.txt"), "a");
            Write(Win("src", "sub", "b.txt"), "b");
            Run(Item("通常", Win("src"), Win("dst")));
            Assert.Equal("a", File.ReadAllText(Unix(Win("dst", "a.txt"))));
            Assert.Equal("b", File.ReadAllText(Unix(Win("dst", "sub", "b.txt"))));
        }
    }
}
