/*
 * Recursively copies a directory tree into dest, creating folders as needed and overwriting
 * same-named files. Files already in dest that are not in the source stay in place.
 */
using System.IO;

namespace DDDProject.Guidance.Utils.ExtensionMethods
{
   public static class DirectoryInfoExtensions
   {
      public static void Copy(this DirectoryInfo source, DirectoryInfo dest)
      {
         if (!dest.Exists) dest.Create();

         FileSystemInfo[] infos = source.GetFileSystemInfos();

         foreach (FileSystemInfo info in infos)
         {
            // Ensures exactly one trailing separator. For example, C:\Sol\Config becomes
            // C:\Sol\Config\, and C:\Sol\Config\ stays unchanged.
            string path = dest.FullName.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dest.FullName : dest.FullName + Path.DirectorySeparatorChar;

            if (info is DirectoryInfo)
            {
               Copy(info as DirectoryInfo, new DirectoryInfo(path + info.Name));
            }
            else
            {
               File.Copy(info.FullName, path + info.Name, true);
            }
         }
      }
   }
}
