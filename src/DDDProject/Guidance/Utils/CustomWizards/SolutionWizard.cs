/*
 * Runs a solution template and copies the shared ExternalLibs and Config folders from the guidance
 * install directory into the new solution. RunStarted stores the DTE, the replacement dictionary
 * and both directories in fields. It copies ExternalLibs before the base run starts. RunFinished
 * needs those fields. It copies Config, substitutes the template parameters in each top-level
 * file, and adds those files to the solution's project named Config.
 */
using EnvDTE;
using Microsoft.Practices.RecipeFramework.VisualStudio.Templates;
using Microsoft.VisualStudio.TemplateWizard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using DDDProject.Guidance.Utils.ExtensionMethods;

namespace DDDProject.Guidance.Utils.CustomWizards
{
   public class SolutionWizard : UnfoldTemplate
   {
        /// <summary>
        /// Set in RunStarted and used by RunFinished to find the Config project and close windows.
        /// </summary>
        private DTE _dte;
        private DirectoryInfo _guidanceInstallDir;
        private string _solutionDir;
        /// <summary>
        /// Template parameters such as $destinationdirectory$, mapped to their values; they are
        /// later substituted into the Config files.
        /// </summary>
        private Dictionary<string, string> _replacementsDictionary;
        #region Constructor
      public SolutionWizard()
      {

      }
      #endregion
      #region Methods
      public override void RunStarted(
         object automationObject,
         Dictionary<string, string> replacementsDictionary,
         WizardRunKind runKind,
         object[] customParams)
      {
         _dte = (DTE)automationObject;
         _replacementsDictionary = replacementsDictionary;
         //Obtengo el directorio de instalación del guidance
         _guidanceInstallDir = new FileInfo(customParams[0].ToString()).Directory.Parent.Parent;
         //Obtengo el directorio en el cual se guardará la solución
         _solutionDir = replacementsDictionary["$destinationdirectory$"];
         // Runs before base.RunStarted, so ExternalLibs is in place before the base unfolding
         // begins.
         CopyExternalLibsFiles();
         base.RunStarted(automationObject, replacementsDictionary, runKind, customParams);
      }

      public override void RunFinished()
      {
         // Runs at the end of the run, when the solution's projects can be searched for Config.
         CopyConfigFiles();
         base.RunFinished();
      }

      private void CopyExternalLibsFiles()
      {
         DirectoryInfo externalLibsDir = new DirectoryInfo(_guidanceInstallDir.FullName + "\\ExternalLibs\\");
         DirectoryInfo externalLibsDest = new DirectoryInfo(_solutionDir + "\\ExternalLibs\\");
         externalLibsDir.Copy(externalLibsDest);
      }

      private void CopyConfigFiles()
      {
         DirectoryInfo configDir = new DirectoryInfo(_guidanceInstallDir.FullName + "\\Config\\");
         DirectoryInfo configDest = new DirectoryInfo(_solutionDir + "\\Config\\");
         configDir.Copy(configDest);

         // GetFiles lists only top-level files, so files in copied subfolders are neither
         // rewritten nor added.
         foreach (FileInfo file in configDest.GetFiles())
         {
            ReplaceParameters(file.FullName);
         }

         Project configProject = null;
         // Takes the first project named exactly Config among the solution's top-level projects.
         foreach (Project project in _dte.Solution.Projects)
         {
            if (project.Name == "Config")
            {
               configProject = project;
               break;
            }
         }

         foreach (FileInfo file in configDest.GetFiles())
         {
            AddItem(file.FullName, configProject);
         }
      }

      /// <summary>
      /// Substitutes each key literally in dictionary order, so a value containing a later key is
      /// replaced again.
      /// </summary>
      private void ReplaceParameters(string filePath)
      {
         string fileContent = string.Empty;
         using (StreamReader sr = new StreamReader(filePath))
         {
            fileContent = sr.ReadToEnd();
         }

         foreach (string key in _replacementsDictionary.Keys)
         {
            fileContent = fileContent.Replace(key, _replacementsDictionary[key]);
         }

         // The false argument makes the writer overwrite the file instead of appending to it.
         using (StreamWriter sw = new StreamWriter(filePath, false))
         {
            sw.Write(fileContent);
         }
      }

      private void AddItem(string filePath, Project project)
      {
         project.ProjectItems.AddFromFile(filePath);
         // Closes whatever window is active after each add, discarding unsaved changes.
         _dte.ActiveWindow.Close(vsSaveChanges.vsSaveChangesNo);
      }
      #endregion
   }
}
