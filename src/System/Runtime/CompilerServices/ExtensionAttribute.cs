/*
 * Supplies the attribute that C# extension methods need, so Copy compiles on frameworks that lack
 * it.
 */
namespace System.Runtime.CompilerServices
{
   public class ExtensionAttribute : Attribute
   {
      public ExtensionAttribute()
      {
      }
   }
}
