// Stand-in for Visual Studio's template wizard assembly (not served by NuGet): only the enum value
// that a caller uses.
namespace Microsoft.VisualStudio.TemplateWizard
{
   public enum WizardRunKind
   {
      AsMultiProject
   }
}
