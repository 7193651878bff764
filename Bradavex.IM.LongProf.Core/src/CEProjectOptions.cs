/*
 * Carries a project's output directory, project type and default elevation, plus a flag saying
 * whether to use that elevation, as four plain read/write properties. Nothing here checks values
 * or ties the flag to the elevation, so readers must test UseDefaultElevation themselves.
 */
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    public class CEProjectOptions
    {
        private string outputDirectory;
        public string OutputDirectory
        {
            get { return outputDirectory; }
            set { outputDirectory = value; }
        }

        private ProjectType projectType;
        public ProjectType ProjectType
        {
            get { return projectType; }
            set { projectType = value; }
        }

        private double defaultElevation;
        public double DefaultElevation
        {
            get { return defaultElevation; }
            set { defaultElevation = value; }
        }

        private bool useDefaultElevation;
        public bool UseDefaultElevation
        {
            get { return useDefaultElevation; }
            set { useDefaultElevation = value; }
        }
        
    }
}
