// Stands in for Visual Studio creating a solution from the guidance's solution template: it hands
// SolutionWizard a DTE made with Moq over the real EnvDTE interfaces, calls RunStarted, then, as
// Visual Studio does once the template's projects exist, RunFinished.
using System;
using System.Collections.Generic;
using System.IO;
using DDDProject.Guidance.Utils.CustomWizards;
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;
using Moq;

namespace Example
{
   public static class Program
   {
      /// <summary>Arguments: the .vstemplate path, the solution's folder, the projects' names.</summary>
      public static void Main(string[] args)
      {
         List<Project> projects = new List<Project>();
         for (int i = 2; i < args.Length; i++)
         {
            string projectName = args[i];
            Mock<Project> project = new Mock<Project>();
            project.Setup(p => p.Name).Returns(projectName);
            project.Setup(p => p.ProjectItems.AddFromFile(It.IsAny<string>()))
               .Callback((string file) => Console.WriteLine(projectName + ": " + file));
            projects.Add(project.Object);
         }
         int windowsClosed = 0;
         Mock<DTE> dte = new Mock<DTE>();
         dte.Setup(d => d.Solution.Projects.GetEnumerator()).Returns(() => projects.GetEnumerator());
         dte.Setup(d => d.ActiveWindow.Close(vsSaveChanges.vsSaveChangesNo)).Callback(() => windowsClosed++);

         string solutionName = new DirectoryInfo(args[1]).Name;
         Dictionary<string, string> parameters = new Dictionary<string, string>();
         parameters.Add("$destinationdirectory$", args[1]);
         parameters.Add("$safeprojectname$", solutionName);
         parameters.Add("$projectname$", solutionName);

         SolutionWizard wizard = new SolutionWizard();
         wizard.RunStarted(dte.Object, parameters, WizardRunKind.AsMultiProject, new object[] { args[0] });
         wizard.RunFinished();
         Console.WriteLine(windowsClosed + " windows closed");
      }
   }
}
