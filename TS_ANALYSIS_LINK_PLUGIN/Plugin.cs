/*
 * Turns TaskData into one pass of AnalysisEngine. Run validates the task number and model name and
 * acts only on the Run and Import tasks. It then sets up the environment on a fresh ModelHandler,
 * copies design codes and the export format into the handler, and reads the user's options from
 * ChoiceForm. The task runs with the global work plane active. Once execution starts, the saved
 * work plane is restored and the operation log flushed and closed, even if the task throws.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Model;
using TS_ANALYSIS_LINK_PLUGIN.Model;
using TS_ANALYSIS_LINK_PLUGIN.View;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using TS_ANALYSIS_LINK_PLUGIN.Data;
using TS_ANALYSIS_LINK_PLUGIN.Util;



namespace TS_ANALYSIS_LINK_PLUGIN
{
    public class Plugin
    {
        private readonly TaskData taskData = new TaskData();
        private readonly Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
        private ModelHandler modelHandler;
        private string analysisApplicationName;

        /// <summary>
        /// CreateModel is 0 and Run is 1, and the rest follow in order, so Import is 6 and Task
        /// text 6 selects it.
        /// </summary>
        public enum TaskEnum
        {
            CreateModel=0,
            Run = 1,
            OpenApplication,
            CloseApplication,
            GetResults,
            GetResultsForSelected,
            Import
        }

        public Plugin(TaskData taskData)
        {
            this.taskData = taskData;
        }


        /// <summary>
        /// Returns false for an unparsable Task, an empty AnalysisModelName, a SystemException
        /// during setup or an exception during execution. It returns true after a completed task,
        /// and also, without doing anything, for any valid task number other than Run and Import.
        /// </summary>
        public bool Run()
        {
            this.analysisApplicationName = this.taskData.AnalysisApplicationName;
            int task;
            bool taskValidity = Int32.TryParse(this.taskData.Task, out task);
            // Captured before any check so the finally block below can put it back.
            TransformationPlane currentTransformationPlane = model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            //task not valid
            if (!taskValidity || this.taskData.AnalysisModelName.Equals(string.Empty)) return false;

            //task not supported
            if (task != (int)TaskEnum.Run && task != (int)TaskEnum.Import) return true;

            //main code
            AnalysisEngine analysisEngine = new AnalysisEngine();
            // A new handler is created on every call, from the application and model names in
            // TaskData.
            this.modelHandler = new ModelHandler(this.taskData.AnalysisApplicationName, this.taskData.AnalysisModelName);

            try
            {
                // SetupEnvironment already swallows a SystemException from SetEnvironment, so one
                // caught here comes from its later steps; other exception types are not caught and
                // leave Run.
                analysisEngine.SetupEnvironment(this.analysisApplicationName, this.modelHandler);
            }
            catch (ApplicationException.SystemException ex)
            {
                String exceptionMessage = String.Empty,
                       exceptionMessageCaption = String.Empty;
                // Italian text is chosen only for the code ita; every other value, including
                // empty, gives English.
                String localization = this.modelHandler != null ? this.modelHandler.Language : String.Empty;
                switch (ex.getCode())
                { 
                     case "ex.MATERIAL_FILE_NOT_FOUND":
                        if (localization == "ita")
                        {
                            exceptionMessage = "File di mapping dei materiali non trovato. Chiusura applicazione";
                            exceptionMessageCaption = "Errore";
                        }
                        else
                        {
                            exceptionMessage = "Material mapping file not found. Aborting";
                            exceptionMessageCaption = "Error";
                        }
                        break;
                    case "ex.PROFILE_FILE_NOT_FOUND":
                        if (localization == "ita")
                        {
                            exceptionMessage = "File di mapping dei profili non trovato. Chiusura applicazione";
                            exceptionMessageCaption = "Errore";
                        }
                        else
                        {
                            exceptionMessage = "Section mapping file not found. Aborting";
                            exceptionMessageCaption = "Error";
                        }
                        break;
                    default:
                        if (localization == "ita")
                        {
                            exceptionMessage = "Errore generico. Chiusura applicazione";
                            exceptionMessageCaption = "Errore";
                        }
                        else
                        {
                            exceptionMessage = "Generic error. Aborting";
                            exceptionMessageCaption = "Error";
                        }
                        break;
               }
                MessageBox.Show(exceptionMessage,
                                exceptionMessageCaption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                return false;
            }

            // Read from EnvironmentManager after setup, so the handler gets the same codes that
            // were handed to the material and profile managers.
            this.modelHandler.SteelMaterialCode = EnvironmentManager.SteelCode;
            this.modelHandler.ConcreteMaterialCode = EnvironmentManager.ConcreteCode;
            this.modelHandler.SectionCode = EnvironmentManager.SectionCode;
            this.modelHandler.ExportFormat = ExportFormatHandler.ManageExportFormat(this.analysisApplicationName);

            // True only for Import; ChoiceForm receives it.
            bool IsMerge = task == (int)TaskEnum.Import;

            ChoiceForm choiceForm = new ChoiceForm(this.analysisApplicationName, IsMerge);
            // The dialog result is not checked; its check boxes are read however it was closed.
            choiceForm.ShowDialog();

            this.modelHandler.ManageLoads = choiceForm.LoadChecked;
            this.modelHandler.ManageOffset = choiceForm.OffsetChecked;
            this.modelHandler.ManagePlates = choiceForm.PlateChecked;
            // Comes from the handler's own UseNeutralAxis, not from the dialog.
            this.modelHandler.ManageSectionOffset = !this.modelHandler.UseNeutralAxis;
            this.modelHandler.ManageRigidLink = choiceForm.RigidLinkChecked;
            choiceForm.Dispose();

            OperationLog operationLog = OperationLog.GetInstance();
            // The log goes under the same Analysis path that AnalysisEngine uses for its export
            // and import file.
            OperationLog.SetBasePathAndName(System.IO.Path.Combine(this.modelHandler.ModelPath, "Analysis", this.modelHandler.AnalysisModelName), this.analysisApplicationName);

            //Task execution
            try
            {
                // A default TransformationPlane means global coordinates for the whole task; the
                // finally block restores the plane captured at the start.
                model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                // The previous log is removed before the first entry of this run is written.
                operationLog.DeleteLog();
                operationLog.Info("Start application");
                switch ((TaskEnum)task)
                {
                    case TaskEnum.Run:
                        
                        analysisEngine.Run(this.taskData.AnalysisModelName);
                        break;

                    case TaskEnum.CreateModel:
                        analysisEngine.CreateModel(this.taskData.AnalysisModelName, this.taskData.Filename);
                        break;
                    case TaskEnum.OpenApplication:
                        analysisEngine.OpenApplication(this.taskData.AnalysisModelName);
                        break;
                    case TaskEnum.CloseApplication:
                        analysisEngine.CloseApplication(this.taskData.AnalysisModelName, this.taskData.Filename);
                        break;
                    case TaskEnum.GetResults:
                        analysisEngine.GetResults(this.taskData.AnalysisModelName);
                        break;
                    case TaskEnum.GetResultsForSelected:
                        analysisEngine.GetResultsForSelected(this.taskData.AnalysisModelName);
                        break;
                    case TaskEnum.Import:
                        analysisEngine.Import(this.analysisApplicationName, this.taskData.AnalysisModelName);
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the task is written out through LoggingHandler and turned
                // into a false result instead of propagating.
                LoggingHandler.WriteToLog(ex.ToString(), LoggingHandler.LogLevel.Error);
                return false;
            }
            finally
            {
                model.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);

                // Flush comes before Close so buffered entries are written before the log is
                // closed.
                operationLog.Flush();
                operationLog.Close();
            }

            
        }
    }
}
