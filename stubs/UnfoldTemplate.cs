// Stand-in for the Guidance Automation Extensions' template wizard base class, part of the host
// and not served by NuGet: the two methods SolutionWizard overrides and calls, doing nothing.
using System.Collections.Generic;
using Microsoft.VisualStudio.TemplateWizard;

namespace Microsoft.Practices.RecipeFramework.VisualStudio.Templates
{
   public class UnfoldTemplate
   {
      public virtual void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
      {
      }

      public virtual void RunFinished()
      {
      }
   }
}
