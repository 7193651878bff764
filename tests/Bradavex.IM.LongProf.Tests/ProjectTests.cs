/*
 * Checks how Project records edits. Property changes are recorded in Changes from the start, but
 * IsDirty only becomes true after MonitorOn. A setting that has no change flag of its own still
 * marks the project dirty.
 */
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void ChangesCollectWhileOnlyMonitoredChangesMakeDirty()
        {
            var project = new Project();
            project.Situation = "a.dgn";
            project.ProjectType = ProjectType.Water;
            Assert.False(project.IsDirty);
            Assert.Equal(ProjectChanges.Situation | ProjectChanges.ProjectType, project.Changes);

            project.MonitorOn();
            // Assigning the value that is already held does not count as an edit, so the project
            // stays clean.
            project.Situation = "a.dgn";
            Assert.False(project.IsDirty);
            project.DestinationFolder = "profily";
            Assert.True(project.IsDirty);
            // After monitoring starts, the asserted Changes holds only File, not the Situation and
            // ProjectType flags that were set earlier.
            Assert.Equal(ProjectChanges.File, project.Changes);
            Assert.Equal("vxml", project.LongProfFileExtension);
        }

        [Fact]
        public void SettingsWithoutChangeFlagStillMakeDirty()
        {
            var project = new Project();
            project.MonitorOn();
            project.TemplateFile = "sablona.sxml";
            Assert.True(project.IsDirty);
            Assert.Equal(ProjectChanges.None, project.Changes);
        }
    }
}
