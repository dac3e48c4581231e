/*
 * Each test works under its own random temp folder, written and read through the Write and Read
 * helpers. xUnit makes a new instance per test and calls Dispose afterwards, which removes that
 * folder.
 */
using System;
using System.IO;
using DDDProject.Guidance.Utils.ExtensionMethods;
using Xunit;

namespace DDDProject.Tests
{
   public class JobTests : IDisposable
   {
      private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

      [Fact]
      public void CreatingASolutionCopiesExternalLibsAndAddsFilledConfigFiles()
      {
         string solution = Path.Combine(_root, "Shop");
         string template = Write("guidance/Templates/Solutions/Ddd.vstemplate", "<VSTemplate />");
         Write("guidance/ExternalLibs/Enterprise/Lib.dll", "lib");
         Write("guidance/Config/App.config", "ns $safeprojectname$");
         Write("guidance/Config/Web.config", "at $destinationdirectory$");
         StringWriter output = new StringWriter();
         // Redirects the console so that the lines printed by the project mocks and the closing
         // window count from Main end up in output.
         Console.SetOut(output);

         // The arguments are the template, the solution folder "Shop" and two mocked projects. The
         // assertions expect only Config to receive files.
         Example.Program.Main(new string[] { template, solution, "Domain", "Config" });

         Assert.Equal("lib", Read("Shop/ExternalLibs/Enterprise/Lib.dll"));
         Assert.Equal("ns Shop", Read("Shop/Config/App.config"));
         Assert.Equal("at " + solution, Read("Shop/Config/Web.config"));
         // Expects three lines: the two AddFromFile lines in either order, then the count, which
         // Main prints last after RunFinished.
         string[] lines = output.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
         Assert.Equal(3, lines.Length);
         Assert.Contains("Config: " + Path.Combine(solution, "Config/App.config"), lines);
         Assert.Contains("Config: " + Path.Combine(solution, "Config/Web.config"), lines);
         Assert.Equal("2 windows closed", lines[2]);
      }

      [Fact]
      public void CopyIsRecursiveOverwritesAndKeepsFilesOnlyInDest()
      {
         Write("source/nested/deeper/a.txt", "nested");
         Write("source/b.txt", "new");
         Write("dest/b.txt", "old");
         Write("dest/only.txt", "mine");

         // The copy merges into an existing destination rather than replacing it.
         new DirectoryInfo(Path.Combine(_root, "source")).Copy(new DirectoryInfo(Path.Combine(_root, "dest")));

         Assert.Equal("nested", Read("dest/nested/deeper/a.txt"));
         Assert.Equal("new", Read("dest/b.txt"));
         Assert.Equal("mine", Read("dest/only.txt"));
      }

      public void Dispose()
      {
         // Recursive, since both tests leave nested folders under the root.
         Directory.Delete(_root, true);
      }

      private string Write(string path, string text)
      {
         string fullPath = Path.Combine(_root, path);
         Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
         File.WriteAllText(fullPath, text);
         return fullPath;
      }

      private string Read(string path)
      {
         return File.ReadAllText(Path.Combine(_root, path));
      }
   }
}
