/*
 * Runs one analysis-link plug-in from the command line and prints the model it leaves behind. It
 * checks that there are at least three arguments and has ExampleModel fill the model from the
 * given folder, with the merge flag. It then sets two environment defaults and builds the named
 * plug-in with a TaskData that carries the task and ExampleModel's analysis model name. The
 * plug-in runs on its own DefineInput result, and then Print lists loads, parts, analysis nodes
 * and bar releases. The exit code is 2 for too few arguments, 0 when Run returns true and 1
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using TS_ANALYSIS_LINK_PLUGIN.Data;

namespace Example
{
    /// <summary>
    /// Does Tekla Structures' part for the plug-in: Example.exe APPLICATION TASK MODELFOLDER [merge]
    /// (e.g. TS_MIDAS_PLUGIN 1 /tmp/model): fills the model, runs the plug-in's task, prints the model.
    /// "merge" turns on the analysis model's merge option.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example.exe TS_MIDAS_PLUGIN|TS_MODEST_PLUGIN TASK MODELFOLDER [merge]");
                return 2;
            }
            // Only a fourth argument exactly equal to "merge" turns merging on; any other spelling
            // or case leaves it off, and arguments after the fourth are never read.
            ExampleModel.Fill(args[2], args.Length > 3 && args[3] == "merge");
            // Each variable is set only when it is absent, so a value that is already in the
            // environment is kept as it is.
            if (Environment.GetEnvironmentVariable("XS_AD_ENVIRONMENT") == null) Environment.SetEnvironmentVariable("XS_AD_ENVIRONMENT", "europe");
            if (Environment.GetEnvironmentVariable("XS_LANGUAGE") == null) Environment.SetEnvironmentVariable("XS_LANGUAGE", "ENGLISH");

            TaskData taskData = new TaskData { Task = args[1], AnalysisModelName = ExampleModel.AnalysisModelName };
            PluginBase plugin = CreatePlugin(args[0], taskData);
            // The plug-in's own DefineInput result goes straight into Run, so nothing on the host
            // side chooses or filters the input in between.
            bool result = plugin.Run(plugin.DefineInput());
            Console.WriteLine("Run: " + result);
            Print();
            return result ? 0 : 1;
        }

        public static PluginBase CreatePlugin(string applicationName, TaskData taskData)
        {
            // Names are matched exactly and case-sensitively; any other name throws, and Main does
            // not catch the exception.
            switch (applicationName)
            {
                case "TS_MIDAS_PLUGIN":
                    return new TS_MIDAS_PLUGIN.MidasPlugin(taskData);
                case "TS_MODEST_PLUGIN":
                    return new TS_MODEST_PLUGIN.ModestPlugin(taskData);
                default:
                    throw new ArgumentException("unknown plug-in " + applicationName);
            }
        }

        private static void Print()
        {
            // Each object is tested as LoadPoint, LoadLine and Part in turn, so objects of any
            // other kind, such as load groups, print nothing.
            ModelObjectEnumerator parts = new Model().GetModelObjectSelector().GetAllObjects();
            while (parts.MoveNext())
            {
                LoadPoint loadPoint = parts.Current as LoadPoint;
                LoadLine loadLine = parts.Current as LoadLine;
                if (loadPoint != null) Console.WriteLine("load point " + loadPoint.Group.GroupName + " " + loadPoint.Position + " force " + loadPoint.P);
                if (loadLine != null) Console.WriteLine("load line " + loadLine.Group.GroupName + " " + loadLine.Position1 + " " + loadLine.Position2 + " force " + loadLine.P1 + " " + loadLine.P2);
                Part part = parts.Current as Part;
                if (part == null) continue;
                string properties = string.Empty;
                // Each user property is appended as a space and key=value, so a part without user
                // properties prints only its ID, class name, profile and material.
                foreach (KeyValuePair<string, object> property in part.GetAllUserProperties()) properties += " " + property.Key + "=" + property.Value;
                Console.WriteLine("part " + part.Identifier.ID + " " + part.GetType().Name + " " + part.Profile.ProfileString + " " + part.Material.MaterialString + properties);
            }
            // Only the name is set before Select, and the two loops below read whatever nodes and
            // parts the model holds after that call.
            AnalysisModel analysisModel = new AnalysisModel { AnalysisModelName = ExampleModel.AnalysisModelName };
            analysisModel.Select();
            foreach (AnalysisNode node in analysisModel.AnalysisNodes)
                Console.WriteLine("node " + node.Label.Number + " " + node.Position + " supports " + string.Join(",", node.Support.Support));
            foreach (AnalysisPart part in analysisModel.AnalysisParts)
            {
                AnalysisPartBarAttributes bar = part.AnalysisPartBarAttributes;
                // Analysis parts without bars print no release line, and the start and end
                // connectivity arrays are each joined with commas.
                if (part.AnalysisBars.Count > 0)
                    Console.WriteLine("analysis part of " + part.PartID.ID + " releases start " + string.Join(",", bar.BarStartCondition.Connectivity.Connectivity)
                        + " end " + string.Join(",", bar.BarEndCondition.Connectivity.Connectivity));
            }
        }
    }
}
